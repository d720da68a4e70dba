/// <summary>
/// Static state shared across scene loads: first-run flag and chosen video index.
/// </summary>
public static class ManagerControl
{
	public static bool isFirstPlay = true;
	public static int videoIndex = 0;
}
