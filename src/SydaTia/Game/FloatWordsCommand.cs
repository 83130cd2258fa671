/*
 * Shows the localized text for a word key as a floating message, then finishes the step at once.
 */
using UnityEngine;
using System;
using Ixberex;

namespace SydaTia.Game
{
    public class FloatWordsCommand : AbstractGuideCommand
    {
        private string m_Word;

        public override void SetParam(object[] pv) {
            // An empty array logs a warning and leaves m_Word null, so OnStart then looks up a
            // null key.
            if (pv.Length == 0) {
                Log.w("Init With Invalid Param.");
                return;
            }
            try {
                m_Word = pv[0].ToString();
            } catch (Exception e) {
                Log.e(e);
            }
        }
        
        protected override void OnStart() {
            FloatMessage.S.ShowMsg(TDLanguageTable.Get(m_Word));
            
            FinishStep();
        }
    }
}
