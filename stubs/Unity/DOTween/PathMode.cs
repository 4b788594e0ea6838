// Stand-in for DOTween's PathMode (DG.Tweening): only the 3D mode the project uses (it only matters for look-at).
namespace DG.Tweening
{
    public enum PathMode
    {
        Full3D,
    }
}
