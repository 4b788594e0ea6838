namespace SydaTia.Game
{
    // A reward handler created by class name (TDWheel.handlerName) through HandlerMgr.
    public interface IBaseHandler
    {
        void handler(int amount, params object[] param);
    }
}
