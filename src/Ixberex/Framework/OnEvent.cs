namespace Ixberex
{
    /// <summary>
    /// Event handler: key is the enum value as int, param the values given to Send.
    /// </summary>
    public delegate void OnEvent(int key, params object[] param);
}
