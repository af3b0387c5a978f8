/*
 * Enumerates four kinds: Retire, Ajoute, Integre and Melange.
 */
using UnityEngine;

public enum KIMType
{
    Retire, Ajoute, Integre, Melange
}
