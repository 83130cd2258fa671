/*
 * Tracks how many whole minutes have passed since the game started, measured in server time rather
 * than the device clock. Init fetches the start timestamp, and only after that succeeds does a
 * 60-second timer begin re-fetching server time, updating passMin and sending OnCreditTimeTick. A
 * failed fetch shows a network message instead, and a failure in Init means the timer never
 * starts.
 */
namespace Ixberex
{
    public class CreditTickMgr : TSingleton<CreditTickMgr>
    {
        private int m_Timer = 0;
        private long m_StartGameTs = 0;

        private int m_PassMin = 0;
        public int passMin => m_PassMin;

        public void Init()
        {
            m_PassMin = 0;
            // 先获取游戏的开始时间记录(服务器经过时间)
            CreditServerMgr.S.GetServerTime(() =>
            {
                // long.Parse throws if ServerTimestamp is not numeric; the division by 60 later
                // treats the value as seconds.
                m_StartGameTs = long.Parse(CreditServerMgr.S.ServerTimestamp);
                StartTimeRecord();
            },() =>
            {
                FloatMessage.S.ShowMsg("网络连接失败,请检查网络");
            });
        }

        void StartTimeRecord()
        {
            // Runs one tick immediately, so passMin and the tick event are available from the
            // start instead of after the first minute.
            OnGameTimeRecord(0);
            m_Timer = Timer.S.Post2Really(OnGameTimeRecord, 60, -1);
        }

        void OnGameTimeRecord(int count)
        {
            // 通过一个60s的timer 进行检测当前服务器的时间，以获取当前游戏时长
            CreditServerMgr.S.GetServerTime(() =>
            {
                long currentStamp = long.Parse(CreditServerMgr.S.ServerTimestamp);
                // The +5 rounds up elapsed times within five seconds of the next minute; with
                // integer division, 115 s gives (115+5)/60 = 2 and 114 s gives 1.
                m_PassMin = (int)((currentStamp - m_StartGameTs + 5) / 60);  
                // Sent once the minute count is updated, so listeners read this tick's count.
                EventSystem.S.Send(CreditEventID.OnCreditTimeTick);
            },() =>
            {
                FloatMessage.S.ShowMsg("网络连接失败,请检查网络");
                Log.e("gaming network error");
            });    
        }
    }
}
