// Plain stand-ins for the traffic-system package (TSTrafficAI, TSSimpleCar_Wheel) and its
// locomotion sample: no lane following or wheel physics; the scene sets their inputs.
using UnityEngine;

namespace TrafficSystem
{
    public class TSTrafficAI : MonoBehaviour
    {
        public delegate void OnUpdateAIDelegate(float steering, float brake, float throttle, bool isUpSideDown);
        public delegate void UpdateCarSpeedDelegate(out float carSpeed);
        public OnUpdateAIDelegate OnUpdateAI;
        public UpdateCarSpeedDelegate UpdateCarSpeed;
        public float steering, brake, throttle, speed;

        void FixedUpdate()
        {
            UpdateCarSpeed(out speed);
            OnUpdateAI(steering, brake, throttle, false);
        }
    }
}

public class TSSimpleCar_Wheel : MonoBehaviour
{
    public float compression;
    public float AntiRollBarForce;
}

public class Locomotion
{
    Animator animator;

    public Locomotion(Animator animator) { this.animator = animator; }

    public void Do(float speed, float direction)
    {
        animator.SetFloat("Speed", speed);
        animator.SetFloat("Direction", direction);
    }
}
