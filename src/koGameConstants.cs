/// <summary>
/// The training challenge being played.
/// </summary>
public class koGameConstants {

	public static int ChallangeNumber = 1;
}
