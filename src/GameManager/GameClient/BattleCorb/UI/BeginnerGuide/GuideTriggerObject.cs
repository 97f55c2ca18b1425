/*
 * Trigger record whose CompareTo is reversed, so sorting puts higher _TriggerPriority first:
 * priorities 1, 5, 3 sort to 5, 3, 1.
 */
using System;

/// <summary>
/// 新手引导触发事件: 优先级高的排在前面
/// </summary>
public class GuideTriggerObject : IComparable<GuideTriggerObject>
{
    public ENum_Guide_Trigger _TriggerType;
    public string _Attr1;
    public string _Attr2;
    public int _TriggerPriority;

    public int CompareTo(GuideTriggerObject other)
    {
        return other._TriggerPriority.CompareTo(_TriggerPriority);
    }
}
