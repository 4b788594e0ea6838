// Stand-in for DOTween's LogBehaviour (DG.Tweening), passed to DOTween.Init.
namespace DG.Tweening
{
    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly,
    }
}
