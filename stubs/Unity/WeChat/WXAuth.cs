// Stand-in for the WeChat sign-in service: a login succeeds at once with an auth code made from the device id.
using System;

namespace WeChat
{
    public static class WXAuth
    {
        // onResult(ok, codeOrError).
        public static void Login(string deviceId, Action<bool, string> onResult)
        {
            onResult(true, "wxcode_" + deviceId);
        }
    }
}
