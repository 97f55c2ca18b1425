// Stand-in for UnityEngine.GUIUtility: pivot scaling/rotation of GUI.matrix.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
            AroundPivot(Quaternion.identity, new Vector3(scale.x, scale.y, 1f), pivotPoint);
        }

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            AroundPivot(Quaternion.Euler(0f, 0f, angle), Vector3.one, pivotPoint);
        }

        static void AroundPivot(Quaternion rotation, Vector3 scale, Vector2 pivot)
        {
            Matrix4x4 m = Matrix4x4.TRS(pivot, rotation, scale) * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one);
            GUI.matrix = m * GUI.matrix;
        }
    }
}
