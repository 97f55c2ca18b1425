/*
 * Colour pair for one tween segment; both ends default to white.
 */
using UnityEngine;
using System;

[Serializable]
public class PaintRange_bw
{
    public Color _StartColor = Color.white;
    public Color _EndColor = Color.white;
}
