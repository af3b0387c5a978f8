/*
 * Unity component with a static instance field and an empty Start method.
 */
using UnityEngine;
using TMPro;

public class DB_Manager : MonoBehaviour
{
    public static DB_Manager instance;

    void Start()
    {
        
    }
}
