// Stand-in for UnityEngine.Event: the IMGUI event being processed; with no window there is no
// input, so Event.current is an empty event that equals no keyboard event, unless the host sets
// s_Current (a key pressed: Event.KeyboardEvent(name)).
namespace UnityEngine
{
    public class Event
    {
        internal static Event s_Current = new Event();

        string _key;

        public static Event current { get { return s_Current; } }

        /// <summary>The key-down event for a key name such as "return".</summary>
        public static Event KeyboardEvent(string key)
        {
            Event e = new Event();
            e._key = key;
            return e;
        }

        public override bool Equals(object obj)
        {
            Event other = obj as Event;
            return other != null && other._key == _key;
        }

        public override int GetHashCode() { return _key == null ? 0 : _key.GetHashCode(); }
    }
}
