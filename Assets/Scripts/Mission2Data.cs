/*
 * Serializable saved record of one mission's progress, state, id and slot.
 */
using System;

[Serializable]
public class Mission2Data
{
    public float progress;
    public Mission2State state;
    public string id;
    public int slotIndex;
}
