/*
 * Guide command whose parameter, start and finish hooks all do nothing.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class FasterBoxCommand : Ixberex.AbstractGuideCommand
    {
        public override void SetParam(object[] pv)
        {
        }

        protected override void OnStart()
        {
        }
        protected override void OnFinish(bool forceClean)
        {
        }
    }
}
