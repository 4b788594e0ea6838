// Stand-in for the engine's RawImage (UnityEngine.UI): shows a texture; only its colour is used.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
    }
}
