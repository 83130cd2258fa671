// Stand-in for Unity's UnityEngine.HideInInspector: an inspector hint, no effect.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
