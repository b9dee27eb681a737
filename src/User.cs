/// <summary>
/// The user's credits and progress.
/// </summary>
public static class User
{
	public class Details
	{
		public int credits = 0;
	}



	public class Progress
	{
		public int score = 0;
	}



	public static Details details = new Details ();
	public static Progress progress = new Progress ();
}
