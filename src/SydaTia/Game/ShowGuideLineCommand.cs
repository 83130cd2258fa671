/*
 * Shows a guide line keyed by a text parameter and waits for an AddWord event that carries the
 * same text. On a match it hides the line, unregisters and finishes the step, and OnFinish also
 * unregisters the handler.
 */
using UnityEngine;
using System;
using Ixberex;

namespace SydaTia.Game
{
    public class ShowGuideLineCommand : AbstractGuideCommand
    {
        private bool m_NeedClose = true;
        private string m_Params;

        public override void SetParam(object[] pv) {
            if (pv.Length == 0) {
                Log.w("ShowGuideLineCommand Init With Invalid Param.");
                return;
            }
            try {
                // m_NeedClose and m_Params are both read from the first parameter, one as a bool
                // and one as text.
                m_NeedClose = Helper.String2Bool(pv[0].ToString());
                if (pv.Length != 0) {
                    m_Params = pv[0].ToString();
                }
            } catch (Exception e) {
                Log.e(e);
            }
        }
        
        protected override void OnStart() {
            EventSystem.S.Send(EventID.ShowGuideLine, true, m_Params);
            EventSystem.S.Register(EventID.AddWord,OnFinishStep);
        }

        protected override void OnFinish(bool forceClean) {
            EventSystem.S.UnRegister(EventID.AddWord,OnFinishStep);
        }

        private void OnFinishStep(int key, params object[] para)
        {
            // The values are compared as strings: an AddWord event whose first argument prints the
            // same as m_Params ends the step, and any other event is ignored.
            if (para != null && para.Length > 0 && para[0].ToString() == m_Params)
            {
                EventSystem.S.Send(EventID.ShowGuideLine, false);
                EventSystem.S.UnRegister(EventID.AddWord,OnFinishStep);
                FinishStep();
            }
        }
    }
}
