using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Toast messages: each is logged and shown as a Text on top of the UI for 2 seconds.
    /// </summary>
    public class FloatMessage : TSingleton<FloatMessage>
    {
        public void ShowMsg(string msg)
        {
            Log.i("FloatMessage: {0}", msg);
            GameObject go = new GameObject("FloatMessage");
            go.AddComponent<RectTransform>();
            go.AddComponent<Text>().text = msg;
            go.transform.SetParent(UIMgr.S.uiRoot.rootCanvas.transform, false);
            Timer.S.Post2Really(i => Object.Destroy(go), 2f);
        }
    }
}
