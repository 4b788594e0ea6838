/*
 * Execute node that sets up the resource manager, app config and random seed, then marks itself
 * finished at once.
 */
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class InitEnvironmentNode : ExecuteNode
    {
        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + this.GetType().Name);
            //初始化一些环境
            TMonoSingleton<ResMgr>.S.InitResMgr();
            AppConfig.S.InitAppConfig();
            //取当前时间的所有数为种子
            RandomHelper.seed = (int)DateTime.Now.Ticks;
            this.isFinish = true;
        }
    }
}
