/// <summary>
/// Whether a mission runs; nothing moves or fights until the start sets it.
/// </summary>
public static class Mission
{
	public static bool active = false;
}
