// Small working replacement for Simple Waypoint System's splineMove: moves its object along the waypoints
// at speed; Pause(seconds) stops it for that long (0: until Resume), Resume() lets it go on.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints = new Vector3[0];
        public float speed = 5;
        int next;
        bool paused;
        float pausedFor;

        public void Pause(float seconds = 0)
        {
            paused = true;
            pausedFor = seconds;
        }

        public void Resume() => paused = false;

        void Update()
        {
            if (paused)
            {
                if (pausedFor > 0 && (pausedFor -= Time.deltaTime) <= 0) paused = false;
                return;
            }
            if (next >= waypoints.Length) return;
            var gap = waypoints[next] - transform.position;
            float length = Mathf.Sqrt(gap.x * gap.x + gap.y * gap.y + gap.z * gap.z), step = speed * Time.deltaTime;
            if (length <= step) transform.position = waypoints[next++];
            else transform.position = transform.position + gap * (step / length);
        }
    }
}
