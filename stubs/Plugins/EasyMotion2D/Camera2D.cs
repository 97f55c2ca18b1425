// Stand-in for EasyMotion2D.Camera2D: the 2D scene camera; its view size in world units
// (the screen's size unless the scene sets it).
using UnityEngine;

namespace EasyMotion2D
{
    public class Camera2D : MonoBehaviour
    {
        public float screenWidth;
        public float screenHeight;

        void Awake()
        {
            if (screenWidth <= 0f) screenWidth = Screen.width;
            if (screenHeight <= 0f) screenHeight = Screen.height;
        }
    }
}
