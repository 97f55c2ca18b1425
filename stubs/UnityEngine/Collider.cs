// Stand-in for UnityEngine.Collider: no physics; its enabled flag is what NGUI's hit test reads.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }
}
