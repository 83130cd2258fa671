/*
 * Locks every active Button until an item is recycled, which finishes the guide step. OnStart
 * stores each button's interactable flag and turns the button off. OnFinish unregisters from
 * OnItemRecycle and writes the stored flags back to the buttons it finds again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class RecycleCommand : AbstractGuideCommand
    {
        private Dictionary<Button, bool> m_DicButtonState = new Dictionary<Button, bool>();
        
        protected override void OnStart() {
            EventSystem.S.Register(EventID.OnItemRecycle, OnItemRecycle);
            // Inactive objects are skipped by FindObjectsOfType, so buttons hidden now keep their
            // flag untouched.
            var allButtons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < allButtons.Length; i++) {
                // Add throws when a button is already stored, so the map has to be empty when
                // OnStart runs.
                m_DicButtonState.Add(allButtons[i], allButtons[i].interactable);
                allButtons[i].interactable = false;
            }
        }

        private void OnItemRecycle(int key, params object[] para) {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean) {
            EventSystem.S.UnRegister(EventID.OnItemRecycle, OnItemRecycle);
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
