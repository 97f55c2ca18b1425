/*
 * Singleton cache holding one Unlit/Transparent Colored material per name. Its texture is loaded
 * from Resources either by full path or under Textures/UI/Icon/, and the remove methods unload the
 * cached textures and drop the entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialRenderMgr_bw : Singleton<MaterialRenderMgr_bw>
{
    private Dictionary<string, Material> _TexMaterialList = new Dictionary<string, Material>();

    public void RemoveAll_bw()
    {
        foreach (Material m in _TexMaterialList.Values)
        {
            if ((m != null) && (m.mainTexture != null) )
                Resources.UnloadAsset(m.mainTexture);
        }
        _TexMaterialList.Clear();
        // After the cache is cleared, a managed garbage collection is forced.
        System.GC.Collect();
    }

    public void RemoveTextureMaterial_bw(string name)
    {
        Material m;
        if (_TexMaterialList.TryGetValue(name, out m))
        {
            Resources.UnloadAsset(m.mainTexture);
            _TexMaterialList.Remove(name);
        }
    }

    public Material ObtainTextureMaterial_bw(string name, UITexture text, bool isFullPath = false)
    {
        // The key is the name alone, so a cached entry is returned whatever isFullPath is on later
        // calls.
        if (_TexMaterialList.ContainsKey(name))
        {
            Material mat;
            _TexMaterialList.TryGetValue(name, out mat);
            return mat;
        }
        
        Shader tmpShader = Shader.Find("Unlit/Transparent Colored");
        Material tmpMaterial = new Material(tmpShader);
        if(isFullPath)
            tmpMaterial.mainTexture = Resources.Load(name) as Texture;
        else
            tmpMaterial.mainTexture = Resources.Load("Textures/UI/Icon/" + name) as Texture;
        _TexMaterialList.Add(name, tmpMaterial);
        return tmpMaterial;
    }
}
