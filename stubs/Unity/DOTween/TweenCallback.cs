// Stand-in for DOTween's TweenCallback (DG.Tweening): the OnComplete/OnUpdate callback type.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
