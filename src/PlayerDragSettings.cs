/*
 * Tuning values for dragging and throwing, read by Char's follow and throw methods.
 */
using System;

[Serializable]
public class PlayerDragSettings
{
    public float MaxDragDis;
    public float MinDragDis;
    public float AddForceSpeed;
    public float AddToDis;
    public float ImgSize;
    public float ThrowPower;
    public float StartPower;
}
