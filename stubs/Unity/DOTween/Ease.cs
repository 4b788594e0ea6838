// Stand-in for DOTween's Ease (DG.Tweening): the ease types the project uses; the curves are in EaseManager.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        InOutSine,
        InOutQuad,
        InOutCubic,
        InBack,
        OutBack,
        InOutBounce,
    }
}
