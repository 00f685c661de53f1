// Stand-in for the car asset's vehicle physics: speed follows gas and torque, steering follows the car's own AI route.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed;
    public float engineTorque;
    public float brakeTorque;
    public float maxEngineRPM;
    public float gasInput;
    public Rigidbody rigid;
    public WheelCollider FrontLeftWheelCollider;
    public WheelCollider FrontRightWheelCollider;
    public WheelCollider RearLeftWheelCollider;
    public WheelCollider RearRightWheelCollider;
    public bool driftingNow;
    public AudioSource NOSSound;
    public AudioSource engineSoundOn;
    public GameObject Flame1;
    public GameObject Flame2;
    public bool AIController;

    /// <summary>Speed in km/h.</summary>
    public float CurrentSpeed { get; private set; }

    const float TurnRate = 120f;
    const float DriftRate = 30f;

    void Update()
    {
        if (rigid.isKinematic)
        {
            return;
        }
        RCC_AICarController ai = GetComponent<RCC_AICarController>();
        float target = maxspeed * gasInput;
        if (ai.enabled)
        {
            target = Mathf.Min(target, ai.maximumSpeed);
        }
        float rate = (CurrentSpeed < target ? engineTorque : brakeTorque) / 50f;
        CurrentSpeed = Mathf.MoveTowards(CurrentSpeed, target, rate * Time.deltaTime);

        // The asset drives through wheel colliders and the rigidbody. This stub instead moves the
        // transform straight toward the AI's next waypoint at CurrentSpeed and applies no wheel
        // torque or forces.
        Vector3 waypoint = ai.waypointsContainer.waypoints[ai.nextWaypoint].position;
        Vector3 toWaypoint = waypoint - transform.position;
        float step = CurrentSpeed / 3.6f * Time.deltaTime;
        if (toWaypoint.magnitude <= step)
        {
            transform.position = waypoint;
            ai.nextWaypoint = (ai.nextWaypoint + 1) % ai.waypointsContainer.waypoints.Count;
        }
        else
        {
            transform.position = transform.position + toWaypoint.normalized * step;
        }

        Quaternion before = transform.rotation;
        if (toWaypoint.magnitude > 0f)
        {
            transform.rotation = Quaternion.RotateTowards(before, Quaternion.LookRotation(toWaypoint), TurnRate * Time.deltaTime);
        }
        driftingNow = Quaternion.Angle(before, transform.rotation) > DriftRate * Time.deltaTime;

        bool grounded = transform.position.y <= 0.5f;
        FrontLeftWheelCollider.isGrounded = grounded;
        FrontRightWheelCollider.isGrounded = grounded;
        RearLeftWheelCollider.isGrounded = grounded;
        RearRightWheelCollider.isGrounded = grounded;
    }
}
