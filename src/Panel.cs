/*
 * Registers its game object as the interface manager's open menu while enabled and clears it when
 * disabled.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    protected virtual void OnEnable()
    {
        InterfaceManager.Instance.OpenMenu = gameObject;
    }
    protected virtual void OnDisable()
    {
        InterfaceManager.Instance.OpenMenu = null;
    }
}
