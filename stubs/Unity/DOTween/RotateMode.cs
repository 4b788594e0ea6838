// Stand-in for DOTween's RotateMode (DG.Tweening): Fast takes the shortest way to the end angles,
// FastBeyond360 turns by the full difference of the euler angles, LocalAxisAdd adds the angles on the local axes.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        LocalAxisAdd,
    }
}
