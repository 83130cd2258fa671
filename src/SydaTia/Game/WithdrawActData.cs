/*
 * Dirty-tracked holder for an activeDays count. Its OnDataLoadFinish hook does nothing.
 */
namespace SydaTia.Game
{
    public   class WithdrawActData : Ixberex.DataDirtyHandler
    {
        public int activeDays;//活跃日期
        public void OnDataLoadFinish()
        {
        }
    }
}
