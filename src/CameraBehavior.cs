using UnityEngine;

public class CameraBehavior : MonoBehaviour
{
    public Transform target;
    public float height = 4f;
    // Update is called once per frame
    void Update()
    {
        // Update posiiton
        transform.position = target.position + Vector3.up * height;

        // The rotation is copied as well, so the view turns with the target.
        transform.rotation = target.rotation;
    }
}
