/*
 * Replaces this object's UILabel text, also in the editor, with the text table entry at index,
 * then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class AutoText : MonoBehaviour
{
    public int index = 0;

	// Use this for initialization
	void Awake () 
    {
        UILabel _label = GetComponent<UILabel>();
        if (_label != null)
        {
            _label.text = ExlDataMgr.GetText(index);
        }
        
        DestroyObject(this);
	}

	
}
