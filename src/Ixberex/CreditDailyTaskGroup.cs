/*
 * Clones one row per entry of the daily task map into the scroll content and hands each row its
 * entry and position. Rows are redrawn whenever a task reward is verified or a task is checked.
 */
using UnityEngine;

namespace Ixberex
{
    public class CreditDailyTaskGroup : CreditTaskGroupBase
    {
        public override void InitItems(AbstractPanel panel)
        {
            panel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditTaskRewardVerified, UpdateItems);
            panel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditTaskChecked, UpdateItems);
            var _itemIndex = 0;
            foreach (var kvp in DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap())
            {
                var _creditTaskItemGo = GameObject.Instantiate(m_ItemBase.gameObject);
                _creditTaskItemGo.transform.parent = m_Scroll.content;
                _creditTaskItemGo.transform.ResetTrans();
                m_ObjItems.Add(_creditTaskItemGo);

                var _creditTaskItem = _creditTaskItemGo.GetComponent<CreditTaskItemBase>();
                _creditTaskItem.UpdateItem(panel, kvp.Value, _itemIndex);
                _itemIndex++;
            }
            // This runs after the cloning. It stores the panel that UpdateItems later passes to
            // the rows, and it hides the template row.
            base.InitItems(panel);
        }
    }
}
