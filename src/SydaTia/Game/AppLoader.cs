/*
 * Reads the ApplicationMgr singleton in Awake so that it is created, then destroys this loader
 * object in Start.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    //启动类，只起启动作用
    public class AppLoader : MonoBehaviour
    {
        //游戏启动加载
        private void Awake()
        {
            Log.i("Init[{0}]", TMonoSingleton<ApplicationMgr>.S.GetType().Name);
        }

        private void Start()
        {
            GameObject.Destroy(gameObject);
        }
    }
}
