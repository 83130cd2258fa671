/*
 * Shows a coin button that, once clicked, hides itself, submits
 * CreditDefine.MISSION_DAILY_DROPCOIN and reports itself to DropCoinMgr.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// A dropped coin on screen; a click collects it.
    /// </summary>
    public class WorldUI_PopCoin : MonoBehaviour
    {
        [SerializeField] Button m_BtnCoin;

        void Awake()
        {
            m_BtnCoin.onClick.AddListener(OnClickCoin);
        }

        void OnClickCoin()
        {
            // Hiding first deactivates the object, so its button receives no further clicks.
            Hide();
            CreditServerMgr.S.MissionSubmit(CreditDefine.MISSION_DAILY_DROPCOIN);
            DropCoinMgr.S.AddDropGetCount(this);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
