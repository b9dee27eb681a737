/// <summary>
/// The state of the running game.
/// </summary>
public static class Game
{
	public class State
	{
		public bool paused = false;
	}



	public static State state = new State ();
}
