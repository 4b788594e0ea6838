// Stand-in for DOTween's DOGetter (DG.Tweening.Core): reads the current value for DOTween.To.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
}
