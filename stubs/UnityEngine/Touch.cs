// Stand-in for UnityEngine.Touch: one finger on the screen, in pixels from the bottom left.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }
}
