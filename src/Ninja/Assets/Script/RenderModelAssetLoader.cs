/*
 * Loads the render mode settings asset from Resources on first request and caches it; a null
 * result is retried on the next call.
 */
using UnityEngine;

public class RenderModelAssetLoader_bw {
    private static SpriteRenderModeStruct_bw _asset;

    public static SpriteRenderModeStruct_bw GetRenderModeAsset_bw()
    {
        if (_asset == null) {
            _asset = Resources.Load("RenderModeSetting/RenderMode") as SpriteRenderModeStruct_bw;
        }
        return _asset;
    }
}
