/*
 * Contract for a controller that receives a chosen level by integer index.
 */
using UnityEngine;

public interface ILevelSelectionControler
{
    void SelectLevel(int levelIndex);
}
