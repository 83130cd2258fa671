// Stand-in for the WeChat sign-in service: a login succeeds at once with an auth code made from the device id.
using System;
using UnityEngine;

namespace WeChat
{
    public static class WXAuth
    {
        // onResult(ok, codeOrError).
        public static void Login(string deviceId, Action<bool, string> onResult)
        {
            string code = "wxcode_" + deviceId;
            Debug.Log("[WeChat] login ok");
            onResult?.Invoke(true, code);
        }
    }
}
