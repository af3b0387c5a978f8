/*
 * Inspector-editable record pairing an InteractableObject array with an integer family index.
 */
using UnityEngine;

[System.Serializable]
public struct PairObject
{
    public InteractableObject[] pair;
    public int famillyIndex;
}
