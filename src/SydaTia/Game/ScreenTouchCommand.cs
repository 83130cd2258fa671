/*
 * Finishes a guide step on the first EasyTouch touch start after OnStart subscribes, and OnFinish
 * removes the handler.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using Ixberex;

namespace SydaTia.Game
{
    public class ScreenTouchCommand : AbstractGuideCommand
    {
        public override void SetParam(object[] pv) {

        }
        
        protected override void OnStart() {
            EasyTouch.On_TouchStart += OnTouchStart;
        }

        protected override void OnFinish(bool forceClean) {
            EasyTouch.On_TouchStart -= OnTouchStart;
        }

        /// <summary>
        /// Any touch ends the step, and the gesture's position and target are not checked.
        /// </summary>
        private void OnTouchStart(Gesture ges) {
            
            FinishStep();
        }
    }
}
