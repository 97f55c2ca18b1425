// Stand-in for UnityEngine.Texture: an image asset; only its size is known (no pixels are loaded).
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
