// Stand-in for Unity's UnityEngine.RuntimePlatform (the console player reports Android).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }
}
