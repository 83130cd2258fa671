namespace SydaTia.Game
{
    /// <summary>
    /// Level-object prefabs placed by level files; the value is the JSON type, the name the prefab.
    /// </summary>
    public enum LevelObjType
    {
        LockAndRing = 1,
        WaterColumn = 2,
    }
}
