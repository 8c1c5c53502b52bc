/*
 * Groups the four side sensors Char checks; GravSettings has no members.
 */
using UnityEngine;
using System;

[Serializable]
public class Triggers
{
    public TriggerPoint Bottom;
    public TriggerPoint Right;
    public TriggerPoint Top;
    public TriggerPoint Left;		
}

[Serializable]
public class GravSettings
{
   
}
