/*
 * Shows a shared loading indicator under the "Camera" object. Open creates it once from the
 * prefab, shows it, finds "duqutiao" to spin, and hides it after closetime seconds; Close hides it
 * at once. All state is static, so every caller shares one indicator and the latest Open's timer.
 */
using UnityEngine;

public class LittleLoading : MonoBehaviour
{
    private static GameObject go = null;
    private static GameObject duqu = null;
    private static GameObject camera = null;
    public static GameObject prefab = (GameObject) Resources.Load("PrefabN/UI/LittleLoading/LittleLoading");
    public static int LoadDepth = -550;
    private Vector3 angle = new Vector3(0, 0, 400);
    public static float tick_time = 3;
    private static bool disappear = false;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 400 degrees per second about z; when the countdown reaches zero the indicator is
        // hidden and the countdown stops.
        duqu.transform.Rotate(angle*Time.deltaTime);

        if (disappear)
        {
            tick_time -= Time.deltaTime;
            if (tick_time <= 0)
            {
                go.SetActiveRecursively(false);
                disappear = false;
            }
        }
    }

    public static void Open(float closetime = 3)
    {
        tick_time = closetime;
        camera = GameObject.Find("Camera");
        if (go == null)
        {
            go = NGUITools.AddChild(camera, prefab);
            go.transform.localPosition = new Vector3(0, 0, LoadDepth);
        }
        if (go != null)
        {
            go.SetActiveRecursively(true);
            duqu = GameObject.Find("duqutiao");
            disappear = true;
        }
    }

    public static void Close()
    {
        if (go != null)
        {
            go.SetActiveRecursively(false);
        }
    }
}
