// Stand-in for UnityEngine.Animation (legacy): the animation clips are engine art that is not
// present, so there is nothing to play: Play answers false and isPlaying stays false.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get { return false; } }

        public bool Play() { return false; }
        public bool Play(string animation) { return false; }
        public void Stop() { }
    }
}
