// Stand-in for the Upsight "more games" plugin's start-up (UpsightInitManager): never initialized, no badge.
public static class UpsightInitManager
{
	public static bool upsiteIntialized = false;
	public static int iBadgeCount = 0;
}
