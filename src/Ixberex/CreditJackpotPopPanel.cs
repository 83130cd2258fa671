using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Shows a jackpot reward. args: (int rwdId), or (int rwdId, string portId, string value) for
    /// coins, whose amount comes from the server.
    /// </summary>
    public class CreditJackpotPopPanel : AbstractPanel
    {
        [SerializeField] private Image m_ImgIcon;
        [SerializeField] private Text m_TxtDes;
        [SerializeField] private Text m_TxtAmount;
        [SerializeField] private Button m_BtnOK;

        protected override void OnUIInit()
        {
            m_BtnOK.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            var conf = TDCreditJackpotItemTable.GetData((int)args[0]);
            m_ImgIcon.sprite = FindSprite(conf.rwdIcon);
            m_TxtDes.text = conf.des;
            m_TxtAmount.text = args.Length > 2 ? args[2].ToString() : conf.amount.ToString();
        }
    }
}
