// Stand-in for the Jacovone plug-in's namespace, which BuildTeamScript imports and does not use.
// A namespace is seen from another assembly only through a type in it.
namespace Jacovone
{
	internal static class Namespace
	{
	}
}
