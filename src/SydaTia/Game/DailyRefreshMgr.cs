/*
 * Resets daily game data when the local day of the year changes, checking at start-up and every 10
 * s, and flags a local clock that differs from the server time by more than five minutes.
 */
using System;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class DailyRefreshMgr : TSingleton<DailyRefreshMgr>
    {
        private string m_LastDayKey = "DailyRefresh_LastDayKey";
        /// <summary>
        /// Holds the day of the year seen last, or -1 when none is stored, so the first check
        /// always resets.
        /// </summary>
        private int m_LastDay = -1;

        private bool enviromentError=false;
        
        public void Init()
        {
            Load();
            StartDateChecker();
        }

        public void Update()
        {
            
        }

        private void Load()
        {
            m_LastDay = PlayerPrefs.GetInt(m_LastDayKey, -1);
        }
        private void Save()
        {
            PlayerPrefs.SetInt(m_LastDayKey, m_LastDay);
        }

        private void StartDateChecker()
        {
            OnPassDayEvent(0);
            Timer.S.Post2Really(OnPassDayEvent, 10, -1);
            // The clock check is posted with a count of 1, and once it flags an error it is
            // skipped.
            Timer.S.Post2Really(LocalTimeChecker, 10, 1);
        }
        private void LocalTimeChecker(int count)
        {
            if (enviromentError)
            {
                return;
            }
            var localTime = DateTime.Now;
            var serverTime = CustomExtensions.GetTimeFromTimestamp(CreditServerMgr.S.ServerTimestamp + "000");
            // The server time is shifted by eight hours before the comparison; for example, a
            // local clock 6 minutes off gives 360 s, which is over 300 and flags the error.
            var deltaTime = localTime - serverTime.AddHours(8);
            deltaTime = deltaTime.Duration();
            if (deltaTime.TotalSeconds > 5 * 60)
            {
                enviromentError = true;
                FloatMessage.S.ShowMsg("游戏环境异常，请检查网络以及本机时间");
            }
        }
        
        /// <summary>
        /// Runs the same comparison without side effects and passes at 300 s or less.
        /// </summary>
        public bool LocaltimeNormal()
        {
            var localTime = DateTime.Now;
            var serverTime = CustomExtensions.GetTimeFromTimestamp(CreditServerMgr.S.ServerTimestamp + "000");
            var deltaTime = localTime - serverTime.AddHours(8);
            deltaTime = deltaTime.Duration();
            return deltaTime.TotalSeconds <= 5 * 60;
        }
        
        private void OnPassDayEvent(int count)
        {
            // Compares only the day of the year, so going from day 365 to day 1 counts as a new
            // day.
            var nowDay = DateTime.Today.DayOfYear;
            if (m_LastDay != nowDay)
            {
                m_LastDay = nowDay;
                Save();
                DataClassHandler<GameData>.data.ResetDailyParams();
                DataClassHandler<GameData>.Save();
            }
        }
    }
}
