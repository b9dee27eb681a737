/// <summary>
/// The player's settings.
/// </summary>
public static class Settings
{
	public class GameSpecifics
	{
		public bool gore = true;
	}



	public static GameSpecifics gameSpecifics = new GameSpecifics ();
}
