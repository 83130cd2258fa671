// Stand-in for the UniClipboard plug-in: an in-memory clipboard.
public static class UniClipboard
{
    private static string s_Text = "";

    public static void SetText(string text)
    {
        s_Text = text;
    }
}
