/*
 * Members get implicit values counting from 0 in this order, so inserting or moving one renumbers
 * every later event. CreditWheelPanel, for example, registers OnAddDrawTimes to refresh its chance
 * text.
 */
namespace SydaTia.Game
{
    /// <summary>
    /// Game events sent through the shared EventSystem.
    /// </summary>
    public enum EventID
    {
        OnShowGuideHand,
        OnShowBallFlyAnim,
        OnShowTargetBallAnim,
        OnBallFlyAnimFinish,
        OnLevelTarUpdate,
        OnAddLevel,
        OnLevelFinish,
        OnGasAdd,
        OnAddDrawTimes,
        OnWheelTaskTimeChange,
        OnGuidePropertyComplete,
        ShowGuideLine,
        AddWord,
        OnDropMax,
        OnItemRecycle,
        OnNewMaxLvl,
        LoadShootTowerGuide,
    }
}
