using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// A short win message that hides itself one second after it is shown.
    /// </summary>
    public class CreditWheelPopMsg : MonoBehaviour
    {
        [SerializeField]
        private Text m_ShowMsg;

        private int m_CancleID;


        public void ShowMsg( string color,string msg)
        {
            this.gameObject.SetActive(true);
            // The last message's timer is cancelled, so each message shows for its full second.
            Timer.S.Cancel(m_CancleID);
            m_CancleID = Timer.S.Post2Scale((v) =>
            {
                this.gameObject.SetActive(false);
            }, 1.0f,1);
            // The color argument is ignored; the highlight color is fixed in the format string.
            m_ShowMsg.text=string.Format("获得<color=#FFAF29>{0}</color>", msg);
        }
    }
}
