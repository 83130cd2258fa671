/*
 * Shows one guide step: a localized text box placed at a UI node, plus an optional hand that
 * points at one node and, given a second node, slides there repeatedly. OnPanelOpen switches on
 * each feature by how many arguments it receives, and the panel closes itself once its hide
 * animation ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class GuideWordItem : MonoBehaviour
    {
        public Button buttonOk;

        public void OnShow()
        {

        }
    }

    public class GuideWordsPanel : AbstractAnimPanel
    {
        [SerializeField] GameObject m_ObjGuide;
        [SerializeField] Image m_ImgGuideHand;

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Both parts are hidden first, and the hand's loop killed, so a reopen does not keep
            // the previous text or hand.
            m_ObjGuide.SetActive(false);
            m_ImgGuideHand.gameObject.SetActive(false);
            m_ImgGuideHand.transform.DOKill();
            if (args == null || args.Length == 0)
                return;
            //[1] = 文本
            //[2] = 文本位置
            //[3] = 偏移
            //[4] = 手指位置
            //[5] = 手指移动终点

            if (args.Length > 1)
            {
                // args[1] is a language-table key, not the text itself. Index 0 is not read here.
                m_ObjGuide.SetActive(true);
                m_ObjGuide.GetComponentInChildren<Text>().text = TDLanguageTable.Get(args[1].ToString());
            }

            if (args.Length > 2)
            {
                // args[2], args[4] and args[5] must be IUINodeFinder instances whose node is a
                // RectTransform; anything else leaves pos null and reading its position throws.
                var pos = (args[2] as IUINodeFinder).FindNode() as RectTransform;
                m_ObjGuide.transform.position = pos.position;
            }

            if (args.Length > 3)
            {
                // The parsed offset is added after the node position is applied, so it shifts the
                // box relative to that node.
                m_ObjGuide.transform.localPosition += Helper.String2Vector3(args[3].ToString());
            }

            if (args.Length > 4)
            {
                //显示手指
                m_ImgGuideHand.gameObject.SetActive(true);
                var pos = (args[4] as IUINodeFinder).FindNode() as RectTransform;
                m_ImgGuideHand.transform.position = pos.position;

                if (args.Length > 5)
                {
                    var finalPos = (args[5] as IUINodeFinder).FindNode() as RectTransform;
                    // The hand moves to the second node in 1 s and, on each loop, starts over from
                    // the first node.
                    m_ImgGuideHand.transform.DOMove(finalPos.position, 1).SetEase(Ease.Linear).SetLoops(-1);
                }
            }
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }

}
