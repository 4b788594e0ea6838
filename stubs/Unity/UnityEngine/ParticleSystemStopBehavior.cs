// Stand-in for the engine's ParticleSystemStopBehavior (UnityEngine).
namespace UnityEngine
{
    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1,
    }
}
