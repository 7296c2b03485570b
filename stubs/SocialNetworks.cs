// Stand-in for the phone's share sheet, which can't be had here: it records what was shared.
public static class SocialNetworks
{
	public static string sharedText, sharedUrl;

	public static void ShareURL(string text, string url)
	{
		sharedText = text;
		sharedUrl = url;
	}
}
