using System.Collections;

/// <summary>
/// The players taking part, copied from a range of the roster.
/// </summary>
public class wcTournament {

	public ArrayList listPlayers = new ArrayList();

	/// <summary>
	/// Takes entries first to last, both included, as a copy, so later roster changes do not
	/// disturb it.
	/// </summary>
	public void initialized(ArrayList players, int first, int last) {
		listPlayers = new ArrayList(players.GetRange(first, last - first + 1));
	}
}
