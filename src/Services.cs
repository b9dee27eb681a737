/// <summary>
/// The outside services the game uses.
/// </summary>
public static class Services
{
	public static bool advertisement = true;
}
