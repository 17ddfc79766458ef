// Replacement for the spline-mover package (namespace SWS, an asset-store package): splineMove walks
// its object along its waypoints while enabled; MoveAnimator is only switched off by the scripts.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        int next;

        void Update()
        {
            if (waypoints == null || waypoints.Length == 0)
                return;
            Vector3 target = waypoints[next].position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) < 0.01f)
                next = (next + 1) % waypoints.Length;
        }

        public void Stop()
        {
            enabled = false;
        }
    }

    public class MoveAnimator : MonoBehaviour
    {
    }
}
