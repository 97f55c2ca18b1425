using UnityEngine;

/// <summary>
/// City UIPanel axis z define for ui queue problem.
/// </summary>
public class CityUIPanelAxisZDefine
{
    // Main panels.
    public static readonly int Ct_UIPanel_MainPanel;

    // Custom window.
    public static readonly int Ct_UIPanel_CommonPanel_Start = -101;
    /// <summary>
    /// The common range runs downward from -101 to -500. Ct_UIPanel_MainPanel has no initializer
    /// and is 0.
    /// </summary>
    public static readonly int Ct_UIPanel_CommonPanel_End = -500;
    public static readonly int Ct_UIPanel_CommonPanel_MaxCount = -9;
    public static readonly int Ct_UIPanel_CommonPanel_Gap = -50;

    /// <summary>
    /// The special range begins one below the common range's end and runs down to -639.
    /// </summary>
    public static readonly int Ct_UIPanel_SpecialPanel_Start = -501;
    public static readonly int Ct_UIPanel_SpecialPanel_End = -639;
}
