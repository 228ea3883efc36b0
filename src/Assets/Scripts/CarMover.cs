/*
 * Drives a 2D car by setting the motor on every child wheel joint each frame, using the vertical
 * input axis plus an acceleration value ramped by Accelerate. It also sets the engine sound pitch
 * from the first wheel's speed. Start must run first, because it finds the object tagged "Motor"
 * and collects the wheel joints.
 */
using UnityEngine;

public class CarMover : MonoBehaviour
{
    public float speed = 500f, torque = 1000f, decelerationRate = 0.05f;
    private float acceleration, accelerationRate;
    private GameObject motor;
    private AudioSource motorSound;
    private WheelJoint2D[] wheeljoints;
    private JointMotor2D jointMotor;

    private void Start()
    {
        motor = GameObject.FindWithTag("Motor");
        motorSound = motor.GetComponent<AudioSource>();
        motorSound.Play();
        wheeljoints = GetComponentsInChildren<WheelJoint2D>();
    }

    private void Update()
    {
        // With no rate set, acceleration decays toward zero and snaps to zero inside one step:
        // 0.12 with rate 0.05 goes to 0.07, then 0.02, then 0.
        if (accelerationRate == 0)
        {
            if (acceleration > 0.0f)
            {
                acceleration -= decelerationRate;
            }
            if (acceleration < 0.0f)
            {
                acceleration += decelerationRate;
            }
            if (acceleration > -decelerationRate && acceleration < decelerationRate)
            {
                acceleration = 0.0f;
            }
        }

        acceleration += accelerationRate;
        acceleration = Mathf.Clamp(acceleration, -1.0f, 1.0f);

        float OverrideInput = Input.GetAxis("Vertical");

        // Scaling by the motor object's x scale means a negative scale reverses the wheel
        // direction.
        jointMotor.motorSpeed = (OverrideInput + acceleration) * -speed * motor.transform.localScale.x;

        jointMotor.maxMotorTorque = torque * motor.transform.localScale.y;

        foreach (WheelJoint2D wheeljoint in wheeljoints)
        {
            if (wheeljoint)
            {
                // JointMotor2D is a struct, so each joint gets its own copy and has to be
                // reassigned every frame.
                wheeljoint.motor = jointMotor;
            }
        }
        // The pitch is 0.8 when the wheel is at rest; a jointSpeed of -250 gives 1.3.
        motorSound.pitch = 0.8f + (Mathf.Abs(wheeljoints[0].jointSpeed) / 500.0f); 
    }

    public void Accelerate(float newAccelerationRate)
    {
        accelerationRate = newAccelerationRate;
    }
}
