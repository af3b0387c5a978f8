/*
 * Moves this object to the mouse's screen position every frame.
 */
using UnityEngine;

public class FollowCursor : MonoBehaviour
{
    void Update()
    {
        transform.position = Input.mousePosition;
    }
}
