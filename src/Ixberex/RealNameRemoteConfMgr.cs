/*
 * Fetches the real-name switch once per Init call. Init sends a GET to
 * {url}/v1/kv/{app}/{channel}/realname and sets isOpen from the reply text.
 */
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// Real-name (anti-addiction) switch, fetched from the remote-config KV service before login.
    /// </summary>
    public class RealNameRemoteConfMgr : TSingleton<RealNameRemoteConfMgr>
    {
        public bool isOpen;

        public void Init(string remoteConfUrl, string appName, string sdkChannel)
        {
            var helper = new RequestHelper()
            {
                Uri = string.Format("{0}/v1/kv/{1}/{2}/realname", remoteConfUrl, appName, sdkChannel),
                Method = "GET",
                Timeout = 15,
            };
            RestClient.Get(helper, (err, res) =>
            {
                // isOpen stays false until a good reply arrives. A failed request leaves any
                // earlier value unchanged.
                if (err == null && res != null)
                    isOpen = bool.Parse(res.Text.Trim());
            });
        }
    }
}
