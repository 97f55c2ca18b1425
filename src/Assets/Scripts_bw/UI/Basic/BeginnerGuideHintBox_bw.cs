/*
 * Shows one beginner guide hint box from a prefab. It removes the box tagged GuideHintBox, adds a
 * new one under the parent at y 0 and the given z, fills it with title, content, icon, link button
 * name and data, then fades it in. The shorter overloads use data 0 and depth -10.
 */
using UnityEngine;

public class BeginnerGuideHintBox_bw
{
    public static readonly int _UIDepthDefault = -10; 

    void ClearOhterHintBox_bw()
    { 
        // FindWithTag returns a single object, so each call removes at most one earlier box.
        GameObject obj = GameObject.FindWithTag("GuideHintBox");     
        if (obj != null)      
        {          
            Object.Destroy(obj);     
        }
    }
     
    /// <summary>      
    /// 开始引导时的提示框   
    /// </summary>    
    public void Show(string hintContent, string hintTitle, string hintIcon, string hintLinkBtnName ,int hintData,GameObject parentGO, GameObject cbgo, int UIDepth)   
    {      
        ClearOhterHintBox_bw();       
        GameObject temp = (GameObject)Resources.Load("PrefabN/UI/BeginnerGuideHintBox_bw", typeof(GameObject));        
        GameObject go = NGUITools.AddChild(parentGO, temp);       
        Vector3 p = go.transform.localPosition;       
        p.z = UIDepth;       
        // y is forced to 0 while x keeps the prefab's value.
        p.y = 0;
        go.transform.localPosition = p;        
        UIBeginnerGuideHint_bw guidehint = go.GetComponent<UIBeginnerGuideHint_bw>();        
        // The data is pushed before ShowUI, so the box is already filled when the fade begins.
        guidehint.PushInfoData_bw(hintTitle, hintContent, hintIcon, hintLinkBtnName, hintData);        
        UIFade _fade = go.GetComponent<UIFade>();        
        _fade.ShowUI();        
    }

    public void Show(string hintContent, string hintTitle, string hintIcon, string hintLinkBtnName, GameObject parentGO, GameObject cbgo)    
    {        
        Show(hintContent, hintTitle, hintIcon, hintLinkBtnName, 0, parentGO, cbgo, _UIDepthDefault);    
    }

    public void Show(string hintContent, string hintTitle, string hintIcon, string hintLinkBtnName, GameObject parentGO)    
    {        
        Show(hintContent, hintTitle, hintIcon, hintLinkBtnName, 0, parentGO, null, _UIDepthDefault);    
    }

    public void Show(string hintContent, string hintTitle, string hintIcon, string hintLinkBtnName, int hintData, GameObject parentGO, GameObject cbgo)    
    {        
        Show(hintContent, hintTitle, hintIcon, hintLinkBtnName, hintData, parentGO, null, _UIDepthDefault);    
    }
}
