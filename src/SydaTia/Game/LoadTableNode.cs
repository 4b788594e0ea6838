/*
 * Startup step that adds TableModule in OnBegin; each OnExecute then copies its isTableLoadFinish
 * flag into isFinish, so the step ends once table loading completes.
 */
using UnityEngine;
using DG.Tweening.Core.Easing;
using Ixberex;

namespace SydaTia.Game
{
    public class LoadTableNode : ExecuteNode
    {
        TableModule m_TableModule;

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);

            m_TableModule = GameMgr.S.AddCom<TableModule>();
        }

        public override void OnExecute()
        {
            isFinish = m_TableModule.isTableLoadFinish;
        }
    }
}
