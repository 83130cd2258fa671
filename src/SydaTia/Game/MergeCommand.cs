/*
 * Locks every active Button during a guide step and ends the step on a new max level. OnStart
 * saves each button's interactable flag and disables the button. The OnNewMaxLvl event calls
 * FinishStep, and OnFinish unregisters the handler, restores the saved flags and clears the map.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class MergeCommand : AbstractGuideCommand
    {
        private Dictionary<Button, bool> m_DicButtonState = new Dictionary<Button, bool>();
        
        protected override void OnStart() {
            EventSystem.S.Register(EventID.OnNewMaxLvl, OnNewMaxLvl);
            var allButtons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < allButtons.Length; i++) {
                // Dictionary.Add throws on a key already present, so the map must be empty before
                // OnStart runs again.
                m_DicButtonState.Add(allButtons[i], allButtons[i].interactable);
                allButtons[i].interactable = false;
            }
        }

        private void OnNewMaxLvl(int key, params object[] para) {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean) {
            EventSystem.S.UnRegister(EventID.OnNewMaxLvl, OnNewMaxLvl);
            var allButtons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < allButtons.Length; i++) {
                if (m_DicButtonState.ContainsKey(allButtons[i])) {
                    allButtons[i].interactable = m_DicButtonState[allButtons[i]];
                }
            }
            m_DicButtonState.Clear();
        }
    }
}
