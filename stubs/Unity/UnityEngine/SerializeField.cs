// Stand-in for Unity's UnityEngine.SerializeField: marks a private field as serialized (prefab data and placeholders use it).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
