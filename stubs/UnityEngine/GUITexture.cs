// Stand-in for UnityEngine.GUITexture: a screen-space image component (not drawn).
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
    }
}
