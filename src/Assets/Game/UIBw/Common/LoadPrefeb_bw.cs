/*
 * Loads the prefab named _PrefabName through the bundle manager and adds it as a child of this
 * object.
 */
using UnityEngine;

public class LoadPrefeb_bw : MonoBehaviour {

    public string _PrefabName;

	// Use this for initialization
	void Start () {
        GameObject obj = Global.Instance.BundleManagerN.LoadBundleResource(_PrefabName, string.Empty, true, typeof(Object), true) as GameObject;

        NGUITools.AddChild(gameObject, obj);
	}
}
