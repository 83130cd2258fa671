using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The start: registers the panels, loads the tables, shows the logo and the splash, and starts
    /// the gameplay when the splash closes.
    /// </summary>
    public class ApplicationMgr : TMonoSingleton<ApplicationMgr>
    {
        public override void OnSingletonInit()
        {
            // Created first so its per-frame callback runs from the start.
            AppLoopMgr.S.GetType();
            foreach (UIID id in System.Enum.GetValues(typeof(UIID)))
            {
                UIDataTable.AddPanelData(id, null, "UI/" + id, true, 0);
            }
            CreditMgr.S.RegisterPanels();
            LoadTables();
            CreditMgr.S.OnTableLoaded();
            // The daily reminders, at noon and at eight in the evening.
            CreditMgr.S.RegisterNotificate(12, 20);
            // Scenes load empty here: the ball scene's camera rig and the shared resources module
            // that the scenes would hold are made here.
            var goCam = new GameObject("GameCamMgr");
            Camera.main.transform.SetParent(goCam.transform, false);
            Camera.main.gameObject.AddComponent<EZCameraShake.CameraShaker>();
            goCam.AddComponent<GameCamMgr>();
            gameObject.AddComponent<CommonResModule>();
            // InitGameplay closes the logo.
            UIMgr.S.OpenPanel(UIID.LogoPanel);
            UIMgr.S.OpenPanel(UIID.SplashPanel, (System.Action)(() => GameplayMgr.S.InitGameplay()));
        }

        /// <summary>
        /// Parses each table from Resources "Table/<name>": the game's tables, then the credit ones.
        /// </summary>
        private void LoadTables()
        {
            TDTableMetaData[] gameTables = new TDTableMetaData[]
            {
                TDCashTable.metaData,
                TDCoinsRewardTable.metaData,
                TDConditionTable.metaData,
                TDWheelTaskTable.metaData,
                TDWheelTable.metaData,
                TDDrawItemTable.metaData,
            };
            foreach (TDTableMetaData meta in CreditMgr.S.CombineMetaData(gameTables))
            {
                meta.onParse(Resources.Load<TextAsset>("Table/" + meta.tableName).bytes);
            }
        }
    }
}
