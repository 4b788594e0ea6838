/*
 * Defines the startup sequence by appending environment, table, module and login steps in that
 * order, then initializes gameplay once the process finishes.
 */
using DG.Tweening.Core.Easing;
using Ixberex;

namespace SydaTia.Game
{
    public class StartProcessModule : AbstractStartProcess
    {
        protected override void InitExechuteContainer()
        {
            Append(new InitEnvironmentNode());
            Append(new LoadTableNode());
            Append(new InitModuleNode());
            Append(new LoginNode());
        }

        protected override void OnProcessFinish()
        {
            GameplayMgr.S.InitGameplay();
        }
    }
}
