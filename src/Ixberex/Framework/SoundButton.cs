namespace Ixberex
{
    /// <summary>
    /// Button click sound setting.
    /// </summary>
    public static class SoundButton
    {
        public static string defaultClickSound;
    }
}
