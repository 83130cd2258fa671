/*
 * A guide step whose parameter, start and finish hooks all do nothing, so it never calls
 * FinishStep itself.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class FasterBoxCommand : AbstractGuideCommand
    {
        public override void SetParam(object[] pv) {

        }
        
        protected override void OnStart() {

        }

        protected override void OnFinish(bool forceClean) {
            
        }
    }
}
