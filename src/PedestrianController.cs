/*
 * Drives an animated pedestrian from traffic AI output. Start hands two callbacks to the
 * TSTrafficAI on the same object. The AI writes speed and direction through OnAIUpdate and reads
 * the body's velocity through UpdateSpeed. Each frame, Update passes the stored values to
 * Locomotion.
 */
using TrafficSystem;
using UnityEngine;

/// <summary>
/// Example how to use TSTrafficAI and adapt third party controller
/// </summary>
public class PedestrianController : MonoBehaviour
{
    //place this on the neutral pedestrian
    protected Animator animator;
    float speed = 0;
    public float direction;
    Locomotion locomotion;
    Rigidbody body;

	void Start()
	{
        body = GetComponent<Rigidbody>();
        animator = GetComponent< Animator >();
		locomotion = new Locomotion(animator);
        TSTrafficAI ai = GetComponent<TSTrafficAI>();
        ai.OnUpdateAI = OnAIUpdate;
        ai.UpdateCarSpeed = UpdateSpeed;
    }

    /// <summary>
    /// The AI reads only the world-space z component of the rigidbody velocity, not its full
    /// magnitude.
    /// </summary>
    void UpdateSpeed(out float carSpeed)
    {
        carSpeed = body.velocity.z;
    }

    void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown)
    {
        // Brake is subtracted from throttle and the result is clamped, so throttle 0.3 with brake
        // 0.8 gives 0 rather than a negative speed.
        speed = Mathf.Clamp01(throttle - brake);
        direction = steering;
    }

	void Update()
	{

        if (animator)
        {

            // Rotation is locked every frame in case something else changes the constraints, so
            // physics cannot tip the character over.
            if (body.constraints != RigidbodyConstraints.FreezeRotation)
                body.constraints = RigidbodyConstraints.FreezeRotation;

            locomotion.Do(speed, 45.0f * direction);

        }

    }

}
