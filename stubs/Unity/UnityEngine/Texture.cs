// Stand-in for the engine's Texture (UnityEngine): a blank image asset.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; } = 100;
        public int height { get; set; } = 100;
    }
}
