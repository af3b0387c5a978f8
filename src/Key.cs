/*
 * Exposes, read-only, the ZoneControler assigned to this object in the inspector.
 */
using UnityEngine;

public class Key : MonoBehaviour
{
    [SerializeField] private ZoneControler zone;
    public ZoneControler Zone { get { return zone; } }
}
