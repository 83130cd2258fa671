using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// One remote-config key. Init fetches it from the KV service for a channel; the reply text goes
    /// to OnFetched, a failure to OnFailed, and the defaults stay.
    /// </summary>
    public abstract class CreditRCHandler
    {
        protected string m_Key;

        protected CreditRCHandler(string key)
        {
            m_Key = key;
        }

        public void Init(string channelId)
        {
            RestClient.Get(CreditRemoteConfMgr.S.GetRequestHelper_Get(m_Key, channelId), (err, res) =>
            {
                if (err == null && res != null)
                {
                    OnFetched(res.Text.Trim());
                }
                else
                {
                    Log.e("remote conf {0} failed", m_Key);
                    OnFailed();
                }
            });
        }

        protected virtual void OnFetched(string value)
        {
        }

        protected virtual void OnFailed()
        {
        }
    }
}
