using System;

namespace Ixberex
{
    /// <summary>
    /// What a guide step waits for before its commands run. Start hands in the listener, which the
    /// trigger calls with (isReady, this) each time it checks; true starts the step.
    /// </summary>
    public interface ITrigger
    {
        bool isReady { get; }

        void SetParam(object[] param);

        void Start(Action<bool, ITrigger> l);

        void Stop();
    }
}
