/*
 * Gives a meteor's Rigidbody2D a random velocity and spin rate, both chosen once in Start. While
 * movement is enabled, FixedUpdate reapplies the stored velocity on every physics step, and
 * rotation is set from the stored rate times elapsed time. Update reverses the stored velocity
 * when the meteor leaves a vertical band.
 */
using UnityEngine;

public class MeteorsMovement : MonoBehaviour
{
    private Rigidbody2D rb;
    private Vector2 DesiredVelocity;
    private float DesiredRotation;

    public float VelCoefMinRange;
    public float VelCoefMaxRange;

    public float RotateCoefMinRange;
    public float RotateCoefMaxRange;

    public bool isMeteorMove;
    public bool isMeteorRotate;

    void SetDesiredVelocity(Vector2 vel)
    {
        DesiredVelocity = vel;
    }

    Vector2 GetDesiredVelocity()
    {
        return DesiredVelocity;
    }

    void SetDesiredRotation(float rotation)
    {
        DesiredRotation = rotation;
    }

    float GetDesiredRotation()
    {
        return DesiredRotation;
    }

    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();

        StartVelocity();
        GenerateRotation();
    }

    void Update()
    {
        ObjectsOutOfBounds();
    }

    void FixedUpdate()
    {
        if (isMeteorMove)
        {
            rb.velocity = GetDesiredVelocity();
        }

        if (isMeteorRotate)
        {
            // The angle grows linearly with Time.time, so DesiredRotation acts as degrees per
            // second.
            rb.MoveRotation(GetDesiredRotation() * Time.time);
        }
    }

    void StartVelocity()
    {
        GenerateVelocity();
    }

    private void GenerateVelocity()
    {
        // The integer overload excludes the max, so the result is 1 to 4 and picks one of four
        // direction quadrants.
        int VelocityInit = Random.Range(1, 5);
        float x = 0f;
        float y = 0f;

        if (VelocityInit == 1)
        {
            x = Random.Range(1f, 4f);
            y = Random.Range(0f, 1f);
        }

        if (VelocityInit == 2)
        {
            x = Random.Range(1f, 4f);
            y = Random.Range(0f, -1f);
        }

        if (VelocityInit == 3)
        {
            // The float overload allows min above max, so x falls between -4 and -1.
            x = Random.Range(-1f, -4f);
            y = Random.Range(0f, -1f);
        }

        if (VelocityInit == 4)
        {
            x = Random.Range(-1f, -4f);
            y = Random.Range(0f, 1f);
        }

        // x and y are swapped, so the larger component becomes vertical. For example, x=3, y=0.5
        // normalizes to about (0.16, 0.99), which moves mostly upward.
        Vector2 vel = new Vector2(y, x);
        vel.Normalize();

        float CoefChangeVelocity = Random.Range(VelCoefMinRange, VelCoefMaxRange);

        SetDesiredVelocity(vel * CoefChangeVelocity);
    }

    private void GenerateRotation()
    {
        float GenerateRot = Random.Range(-100f, 100f);

        float GenerateRotateCoef = Random.Range(RotateCoefMinRange, RotateCoefMaxRange);

        SetDesiredRotation(GenerateRot * GenerateRotateCoef);
    }

    private void ObjectsOutOfBounds()
    {
        // Requiring outward velocity makes the reversal happen once, not every frame while the
        // meteor is outside the band.
        if ((gameObject.transform.position.y > 7.6f && GetDesiredVelocity().y > 0) || (gameObject.transform.position.y < -7.6f && GetDesiredVelocity().y < 0))
        {
            SetDesiredVelocity(-GetDesiredVelocity());
        }
    }
}
