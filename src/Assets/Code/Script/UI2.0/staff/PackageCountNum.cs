/*
 * Writes a used/total count into the UILabel on this same object inside NGUI color tags, e.g. 12
 * and 40 give "[FFF8E3]12/40[-]".
 */
using UnityEngine;
/// <summary>
/// 包裹物品数量
/// </summary>
public class PackageCountNum_bw : MonoBehaviour
{
    public static readonly string _StrFormat = "[FFF8E3]{0:d}/{1:d}[-]";	

    public void SetCountNum_bw(int current,int total)
    {
        UILabel num=gameObject.GetComponent<UILabel>();
        num.text = string.Format(_StrFormat, current, total);
    }
}
