/*
 * Startup step that loads ad data, adds the UI data, input, common resource and guide modules to
 * GameMgr, initializes the color, sign and security systems, and marks itself finished within
 * OnBegin.
 */
using UnityEngine;
using DG.Tweening.Core.Easing;
using Ixberex;

namespace SydaTia.Game
{
    public class InitModuleNode : ExecuteNode
    {
        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + GetType().Name);

            // 初始化广告参数
            AdsMgr.S.InitAllAdData();

            GameMgr.S.AddCom<UIDataModule>();

            GameMgr.S.AddCom<InputModule>();
            GameMgr.S.AddCom<CommonResModule>();
            GameMgr.S.AddCom<GuideModule>();


            ColorModule.S.Init();
            SignSystem.S.InitSignSystem();
            // 初始化安全模块
            SecurityMgr.S.DoSecurityChecker();
            isFinish = true;
        }
    }
}
