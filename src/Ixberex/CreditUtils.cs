/*
 * Maps mission ids and reward amounts to the coin damping level from remote config, and can end
 * the running process.
 */
using System;
using System.Diagnostics;
using SydaTia.Game;
using Ixberex;

namespace Ixberex
{
    public static class CreditUtils
    {
        public static string GetStagedMissionId(string id)
        {
            int lvl = CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl;
            if (lvl <= 0)
            {
                return id;
            }

            // At level 2, "sign1" becomes "stage3_sign1"; at level 0 or below the id is returned
            // unchanged.
            return $"stage{lvl + 1}_{id}";
        }

        public static string GetOriginMissionId(string id)
        {
            if (id.Contains("stage"))
            {
                // Everything through the first underscore is dropped, so "stage3_sign1" becomes
                // "sign1".
                id = id.Substring(id.IndexOf('_') + 1);
            }

            return id;
        }

        public static int GetStagedRewardAmount(int amount)
        {
            int lvl = CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl;
            float[] ratios = CreditRemoteConfMgr.S.commonHandler.ratioDampings;
            if (lvl >= ratios.Length)
            {
                // Levels past the table reuse the last ratio, and the int cast truncates the
                // product.
                return (int)(amount * ratios[ratios.Length - 1]);
            }

            return (int)(amount * ratios[lvl]);
        }

        public static void ClearUserInfo()
        {
            // Kills the current process at once, so no code after this call runs.
            Process.GetCurrentProcess().Kill();
        }
    }
}
