namespace Ixberex
{
    /// <summary>
    /// Social accounts WeShareMgr can sign in with.
    /// </summary>
    public enum LoginType
    {
        Wechat,
    }
}
