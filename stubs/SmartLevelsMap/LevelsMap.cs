// Stand-in for the Smart Levels Map plug-in (not the plug-in): records the stars won on a level.
using System.Collections.Generic;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public static class LevelsMap
	{
		public static readonly Dictionary<int, int> stars = new Dictionary<int, int>();

		public static void CompleteLevel(int number, int starsCount)
		{
			stars[number] = starsCount;
		}
	}
}
