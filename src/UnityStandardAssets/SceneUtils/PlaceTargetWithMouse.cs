/*
 * On each left-click, casts a ray from the main camera through the cursor, moves this object to
 * the hit surface, and passes its transform to setTargetOn through SetTarget.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public float surfaceOffset = 1.5f;
        public GameObject setTargetOn;

        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
                return;

            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
                return;

            // Moving along the surface normal lifts it off the surface, so a floor hit with offset
            // 1.5 puts it 1.5 units above.
            transform.position = hit.point + hit.normal*surfaceOffset;

            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
