namespace SydaTia.Game
{
    /// <summary>
    /// The game's panels; ApplicationMgr registers each at "UI/<name>".
    /// </summary>
    public enum UIID
    {
        LogoPanel,
        MainPanel,
        LevelTargetPanel,
        CrossStagePanel,
        LevelFinishPanel,
        RulePanel,
        SettingPanel,
        PrivacyPanel,
        OfflinePanel,
        IAPPanel,
        SplashPanel,
        GuideWordsPanel,
        TopPanel,
    }
}
