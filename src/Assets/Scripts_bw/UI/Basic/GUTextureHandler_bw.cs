/*
 * Static helpers draw textures with Unity's immediate-mode GUI and GL, with sizes scaled by
 * CameraSetupMgr_bw._uiRootScale, and turn pixel offsets from a screen edge into normalized screen
 * positions. The scale and rotate draws change GUI.matrix only for their own draw. GetPosition_bw
 * and MatTx2DDraw_bw both use 0..1 coordinates with y growing upward.
 */
using UnityEngine;

public class GUTextureHandler_bw
{
    public static void ScaleTx2DDraw_bw(Texture t, float x, float y,float offx,float offy, float r)
    {
        // ScaleAroundPivot changes GUI.matrix. Restoring it afterwards keeps the scale from
        // leaking into later GUI calls.
        Matrix4x4 storeMatrix = GUI.matrix;
        GUIUtility.ScaleAroundPivot(new Vector2(r, r), new Vector2(x, y));
        // The offset is scaled too, so (x, y) stays at the same point of the texture. For example,
        // offx 10 at scale 2 puts the rect's left edge at x - 20.
        GUI.DrawTexture(new Rect(x - offx * CameraSetupMgr_bw._uiRootScale, y - offy * CameraSetupMgr_bw._uiRootScale, t.width * CameraSetupMgr_bw._uiRootScale, t.height * CameraSetupMgr_bw._uiRootScale), t); 

        GUI.matrix = storeMatrix;
    }

    public static void RotateTx2DDraw_bw(Texture t, int x, int y, int offx, int offy, float ag)
    {
        Matrix4x4 storeMatrix = GUI.matrix;
        // Rotates by ag degrees around (x, y), which is also the anchor the offsets are measured
        // from.
        GUIUtility.RotateAroundPivot(ag, new Vector2(x, y));
        GUI.DrawTexture(new Rect(x - offx * CameraSetupMgr_bw._uiRootScale, y - offy * CameraSetupMgr_bw._uiRootScale, t.width * CameraSetupMgr_bw._uiRootScale, t.height * CameraSetupMgr_bw._uiRootScale), t);
        GUI.matrix = storeMatrix;
    }

    /// <summary>
    /// 根据x,y 坐标显示，x,y为中心位置
    /// </summary>
    public static void Tx2DDraw_bw(float x, float y, Texture tx2d)
    {
        float width = tx2d.width * CameraSetupMgr_bw._uiRootScale;
        float height = tx2d.height * CameraSetupMgr_bw._uiRootScale;

        GUI.DrawTexture(new Rect(x - (width / 2), y - (height / 2), width, height), tx2d);
    }

    public static Vector2 GetPosition(GUITextureDrawType_bw type, int x, int y)
    {
        Vector2 pos = new Vector2(x, y);
        if ((type & GUITextureDrawType_bw.TOP) != 0)
        {
            // Uses raw pixels with no UI scale. RIGHT and BOTTOM count from the far edge, so RIGHT
            // with x = 100 on a 1000-wide screen gives 0.9.
            pos.y = pos.y / Screen.height;
        }
        if ((type & GUITextureDrawType_bw.LEFT) != 0)
        {
            pos.x = pos.x / Screen.width;
        }
        if ((type & GUITextureDrawType_bw.RIGHT) != 0)
        {
            pos.x = (Screen.width - pos.x) / Screen.width;
        }
        if ((type & GUITextureDrawType_bw.BOTTOM) != 0)
        {
            pos.y = (Screen.height - pos.y) / Screen.height;
        }
        return pos;
    }

    public static Vector2 GetPosition_bw(GUITextureDrawType_bw type, int x, int y, int w, int h)
    {
        Vector2 pos = Vector2.zero;
        float scaledX = x * CameraSetupMgr_bw._uiRootScale;
        float scaledY = y * CameraSetupMgr_bw._uiRootScale;
        float scaledW = w * CameraSetupMgr_bw._uiRootScale;
        float scaledH = h * CameraSetupMgr_bw._uiRootScale;
        // NONE returns the screen centre and ignores x, y, w and h.
        if (type == GUITextureDrawType_bw.NONE)
        {
            pos.x = 0.5f;
            pos.y = 0.5f;
            return pos;
        }
        if ((type & GUITextureDrawType_bw.TOP) != 0)
        {
            // Flips a top-down offset to a bottom-up centre. With height 1000, scale 1, y 50 and h
            // 100, this gives 900, which is 0.9.
            pos.y = Screen.height - scaledY - scaledH / 2;
            pos.y = pos.y / Screen.height;
        }
        if ((type & GUITextureDrawType_bw.LEFT) != 0)
        {
            pos.x = scaledX + scaledW / 2;
            pos.x = pos.x / Screen.width;
        }
        if ((type & GUITextureDrawType_bw.RIGHT) != 0)
        {
            pos.x = Screen.width - scaledX - scaledW / 2;
            pos.x = pos.x / Screen.width;
        }
        if ((type & GUITextureDrawType_bw.BOTTOM) != 0)
        {
            pos.y = scaledY + scaledH / 2;
            pos.y = pos.y / Screen.height;
        }
        return pos;
    }

    public static void MatTx2DDraw_bw(Material m, float x, float y, float w, float h, float a)
    {
        // Half-size in normalized units, so x and y must already be 0..1 positions.
        float halfW = w * CameraSetupMgr_bw._uiRootScale / Screen.width / 2;
        float halfH = h * CameraSetupMgr_bw._uiRootScale / Screen.height / 2;
        float left = x - halfW;
        float bottom = y - halfH;
        float right = x + halfW;
        float top = y + halfH;
        // The property is set before SetPass so this pass draws with it.
        m.SetFloat("_CullOff", a);
        m.SetPass(0);
        GL.Begin(GL.QUADS);
        // UV (0,0) maps to the bottom-left corner, so the texture is drawn upright in y-up space.
        GL.TexCoord2(0, 0);
        GL.Vertex3(left, bottom, 0);
        GL.TexCoord2(0, 1);
        GL.Vertex3(left, top, 0);
        GL.TexCoord2(1, 1);
        GL.Vertex3(right, top, 0);
        GL.TexCoord2(1, 0);
        GL.Vertex3(right, bottom, 0);
        GL.End();
    }

}


/// <summary>
/// Bit flags that can be combined, such as TOP | LEFT, to choose which edges x and y are measured
/// from.
/// </summary>
public enum GUITextureDrawType_bw
{
    NONE = 0x0,
    TOP = 0x0001,       //离顶部距离
    LEFT = 0x0002,       //离左部距离
    RIGHT = 0x0004,     //离右部距离
    BOTTOM = 0x0008,    //离底部距离
}
