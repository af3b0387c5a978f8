/*
 * Holds object sprites and names assigned in the Inspector.
 */
using UnityEngine;

public class KIMDataBase : MonoBehaviour
{
    public Sprite[] objectImages;
    public string[] objectNames;
}
