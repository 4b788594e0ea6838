// Stand-in for DOTween's AxisConstraint (DG.Tweening): the project only passes None (no axis locked).
namespace DG.Tweening
{
    public enum AxisConstraint
    {
        None,
    }
}
