/*
 * Locks every active Button while a guide step waits for the LoadShootTowerGuide event, which
 * finishes the step. OnStart records each button's interactable flag before disabling it. OnFinish
 * unregisters the handler and restores the recorded flags to buttons still found in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class MoveCommand : AbstractGuideCommand
    {
        private Dictionary<Button, bool> m_DicButtonState = new Dictionary<Button, bool>();
        
        protected override void OnStart() {
            EventSystem.S.Register(EventID.LoadShootTowerGuide, LoadShootTowerGuide);
            // FindObjectsOfType returns only active objects, so buttons that are inactive at this
            // point are neither saved nor disabled.
            var allButtons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < allButtons.Length; i++) {
                // Dictionary.Add throws if a button is already a key, so this loop expects an
                // empty map.
                m_DicButtonState.Add(allButtons[i], allButtons[i].interactable);
                allButtons[i].interactable = false;
            }
        }

        private void LoadShootTowerGuide(int key, params object[] para) {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean) {
            EventSystem.S.UnRegister(EventID.LoadShootTowerGuide, LoadShootTowerGuide);
            var allButtons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < allButtons.Length; i++) {
                // Puts back the interactable state saved at start; buttons created during the
                // step keep their current state.
                if (m_DicButtonState.ContainsKey(allButtons[i])) {
                    allButtons[i].interactable = m_DicButtonState[allButtons[i]];
                }
            }
        }
    }
}
