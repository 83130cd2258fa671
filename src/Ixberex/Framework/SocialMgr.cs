namespace Ixberex
{
    /// <summary>
    /// Sharing to social apps: logged.
    /// </summary>
    public class SocialMgr : TSingleton<SocialMgr>
    {
        public void ShareTextWithURL(string title, string desc, string url)
        {
            Log.i("[Share] {0} | {1} | {2}", title, desc, url);
        }
    }
}
