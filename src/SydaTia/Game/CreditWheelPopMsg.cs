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
            // The timer id is stored but never cancelled, so a second ShowMsg within the second
            // can be hidden early by the first timer.
            m_CancleID = TMonoSingleton<Ixberex.Timer>.S.Post2Scale((v) =>
            {
                this.gameObject.SetActive(false);
            }, 1.0f,1);
            // The color argument is ignored; the highlight color is fixed in the format string.
            m_ShowMsg.text=string.Format("获得<color=#FFAF29>{0}</color>", msg);
        }
    }
}
