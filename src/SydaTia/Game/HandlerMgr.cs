/*
 * Caches IBaseHandler instances by class name. GetHandlerByName returns the stored instance, or
 * creates one with GameExtensions.CreateHandler and stores it, so repeated calls with one name
 * share one instance.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class HandlerMgr : TSingleton<HandlerMgr>
    {
        Dictionary<string, IBaseHandler> m_DicHandler;

        public override void OnSingletonInit()
        {
            base.OnSingletonInit();

            // Created here, so GetHandlerByName depends on the singleton being initialised first.
            m_DicHandler = new Dictionary<string, IBaseHandler>();
        }

        public IBaseHandler GetHandlerByName(string className)
        {
            IBaseHandler handler = null;

            m_DicHandler.TryGetValue(className, out handler);

            if (handler == null)
            {
                handler = GameExtensions.CreateHandler<IBaseHandler>(className);
                m_DicHandler.Add(className, handler);
            }

            return handler;
        }
    }
}
