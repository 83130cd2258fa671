// Stand-in for Unity's UnityEngine.KeyCode (the keys a phone game checks).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Home = 278,
        Menu = 319
    }
}
