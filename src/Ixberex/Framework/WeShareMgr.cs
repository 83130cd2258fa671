/*
 * Starts a WeChat sign-in through WXAuth with the device id and passes its result string to the
 * static success or failure callback; Login does not use its type argument.
 */
using System;
using WeChat;

namespace Ixberex
{
    /// <summary>
    /// WeChat sign-in. A login answers through OnLoginSuccess (the auth code), OnLoginCancle or OnLoginFailed.
    /// </summary>
    public class WeShareMgr : TSingleton<WeShareMgr>
    {
        public static Action<string> OnLoginSuccess;
        /// <summary>
        /// Login does not raise this one; any result that is not ok goes to OnLoginFailed.
        /// </summary>
        public static Action<string> OnLoginCancle;
        public static Action<string> OnLoginFailed;

        public void Init()
        {
        }

        public void Login(LoginType type)
        {
            WXAuth.Login(DeviceID.Get(), (ok, result) =>
            {
                if (ok)
                {
                    OnLoginSuccess?.Invoke(result);
                }
                else
                {
                    OnLoginFailed?.Invoke(result);
                }
            });
        }
    }
}
