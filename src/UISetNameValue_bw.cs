/*
 * Shows a name/value pair on two optional labels, skipping any label left unassigned. Reading
 * visibility checks only this object's own flag, while setting it changes the whole hierarchy.
 */
using UnityEngine;

public class UISetNameValue : MonoBehaviour
{
    public UILabel m_LabelValue;
    public UILabel m_LabelName;
    public bool SetVisible_bw
    {
        get
        {
            return this.gameObject.active;
        }
        set
        {
            this.gameObject.SetActiveRecursively(value);
        }
    }
    public void UpdateNameInfo_bw(string sname, string svalue)
    {

        if (null != m_LabelName)
        {
            m_LabelName.text = sname;
        }
        if (null != m_LabelValue)
        {
            m_LabelValue.text = svalue;
        }
    }
}
