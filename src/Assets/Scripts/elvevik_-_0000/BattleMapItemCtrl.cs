/*
 * Holds scene flags keyed by int; Full is true once four or more are stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleMapItemCtrl : MonoBehaviour {

    public GameObject mUIGrid;

    public Dictionary<int, SceneFlag> mSceneFlags = new Dictionary<int, SceneFlag>();

    public bool Full
    {
        get { return mSceneFlags.Count >= 4; }
    }

    void Start()
    {
        
    }

    void Update()
    {
    
    }
}
