// Stand-in for DOTween's DOSetter (DG.Tweening.Core): writes the tweened value for DOTween.To.
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}
