namespace SydaTia.Game
{
    /// <summary>
    /// Red-pack sources, mapped to mission ids by GetCoinHelper.
    /// </summary>
    public enum RedPackMissionType
    {
        LevelMission,
        PopMissionNormal,
        PopMissionAD,
    }
}
