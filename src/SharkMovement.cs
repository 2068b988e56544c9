/*
 * Moves a shark around a boat, taking the boat as the parent of the Player-tagged object. Move
 * swims it to the boat's x, then loops through a right and a left four-point LeanTween curve, with
 * OnUpdateCallback pulling it toward the boat each frame and diving it under through MoveAround
 * when too close. Random rolls after each pair of curves leave Move for Hit or Circle; Circle can
 * lead to JumpAndAttack and then FallOffJumpAttack, and Hit and the fall both end by restarting
 * Move. A trigger hit on the object named Boat stops everything and restarts Move in the flipped
 * direction.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives a shark through coroutines. It approaches along x, swims alternating curves, then either
/// makes a hit run or circles until a jump attack. Coroutines are started by name so they can be
/// stopped by name.
/// </summary>
public class SharkMovement : MonoBehaviour
{
    #region varibles
    private Vector3[]                   CurvePoints;
    public float                        Speed = 50.0f;
    public Transform                    FocalObject;
    public float                        SpiralFactor = 50.0f;
    public float                        MinimumSpiralRadius = 5;
    public bool                         SpiralFlag;
    /// <summary>
    /// Its integer value multiplies curvature and end distance in both curve methods.
    /// </summary>
    private SinusoidalDirectionMovement SinusoidalMovementDirection = SinusoidalDirectionMovement.FORWARD;
    private Ray                         SharkRay;
    /// <summary>
    /// Previous and current positions; their difference serves as the facing direction in several
    /// coroutines and the tween callback.
    /// </summary>
    private Vector3                     SampleForRotation1;
    private Vector3                     SampleForRotation2;
    public float                        JumpAttackOuttaCircleProbability = 0.01f;
    public float                        CircleMovementOuttaMoveProbability = 0.1f;
    public float                        HitOuttaMoveProbability = 0.01f;
    public float                        RiseFrequency = 0.5f;
    public float                        WaitFactorInJumpAttack = 4.0f;
    /// <summary>
    /// Each probability is multiplied by this and compared with an integer roll from 0 to
    /// ProbabilityScale - 1.
    /// </summary>
    public int                          ProbabilityScale = 100;
    /// <summary>
    /// Static, so changing it rescales distances for every shark at once.
    /// </summary>
    public static float                  XZScale = 4.0f;
    public float                        SharkJumpHeight = 5f;
    public float                        SharkStopDistance = 5f;
    #endregion

    // Use this for initialization
    void Start()
    {
        // The code reads FocalObject.parent as the boat, so the Player-tagged object must have a
        // parent.
        FocalObject                             = GameObject.FindGameObjectWithTag("Player").transform;
        SampleForRotation1                      = new Vector3();
        SampleForRotation2                      = new Vector3();

        CurvePoints                             = new Vector3[4];
        SharkRay                                = new Ray(transform.position, transform.forward);
        StartCoroutine("Move");
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Move()
    {
        // Every pass through Move, including restarts after Hit and the jump, first snaps y to
        // -1.5, the height the circling and rising checks compare against.
        transform.position                  = new Vector3(transform.position.x, -1.5f, transform.position.z);
        // At XZScale 4, curve lengths and end distances range from 20 to 80 and the bend is 18
        // units.
        float MinCurveLength                = 5*XZScale, MaxCurveLength = 20*XZScale;
        float CurvaturePoint                = 4.5f * XZScale;
        float DistanceRangeMin              = 5*XZScale, DistanceRangeMax = 20*XZScale;
        float initialLength,finalLength,distance;

        distance = Mathf.Abs(FocalObject.parent.position.x - transform.position.x);
        // Travel time is distance over Speed: 100 units at Speed 50 takes 2 seconds, and the wait
        // matches it.
        LeanTween.moveX(gameObject, FocalObject.parent.position.x, (1.0f / Speed) * distance);
        yield return new WaitForSeconds((1.0f / Speed) * distance);
        while (true)
        {

            initialLength = Random.Range(MinCurveLength, MaxCurveLength);
            finalLength = Random.Range(MinCurveLength, MaxCurveLength);
            // The final length is set equal to the initial one, so both bend points share the same
            // x offset.
            finalLength = initialLength;
            RightCurve(CurvaturePoint, Random.Range(DistanceRangeMin, DistanceRangeMax), initialLength, finalLength);
            yield return new WaitForSeconds((1.0f / Speed) * (initialLength + finalLength));

            initialLength = Random.Range(MinCurveLength, MaxCurveLength);
            finalLength = Random.Range(MinCurveLength, MaxCurveLength);
            finalLength = initialLength;
            LeftCurve(CurvaturePoint, Random.Range(DistanceRangeMin, DistanceRangeMax), initialLength, finalLength);
            yield return new WaitForSeconds((1.0f / Speed) * (initialLength + finalLength));

            // Past z 400 or -400 the direction flips so later curves head back along z.
            if (transform.position.z > 400)
            {
                SinusoidalMovementDirection = SinusoidalDirectionMovement.BACKWARD;
            }
            else if (transform.position.z < -400)
            {
                SinusoidalMovementDirection = SinusoidalDirectionMovement.FORWARD;
            }

            // With the defaults the threshold is 1, so only a roll of 0 passes (1 in 100), and
            // only more than 120 units from the player at XZScale 4.
            if (    Random.Range(0, ProbabilityScale) < HitOuttaMoveProbability * ProbabilityScale
                    && Vector3.Distance(transform.position, FocalObject.position) > 30*XZScale)
            {
                // Cancelling the curve tween first stops it from moving the shark while the new
                // coroutine moves it directly.
                LeanTween.cancel(gameObject);
                StartCoroutine("Hit");
                break;
            }
            // With the defaults, rolls 0 to 9 (10 in 100) start circling, but only when the shark
            // is at or above its swimming height, y -1.5.
            if (Random.Range(0, ProbabilityScale) < CircleMovementOuttaMoveProbability*ProbabilityScale)
            {
                if (transform.position.y >= -1.5f)
                {
                    LeanTween.cancel(gameObject);
                    SpiralFlag = true;
                    StartCoroutine("Circle");
                    break;
                }
            }

        }
    }


    /// <summary>
    /// Both bend points sit initialLength and finalLength toward +x and curvature along z, and the
    /// end point returns to the start x at startEndDistance along z. Duration is the summed lengths
    /// over Speed, e.g. (40 + 40) / 50 = 1.6 seconds.
    /// </summary>
    void RightCurve(float curvature, float startEndDistance, float initialLength, float finalLength){
        curvature                       *=  (int)SinusoidalMovementDirection;
        startEndDistance                *=  (int)SinusoidalMovementDirection;
        CurvePoints[0]                  = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        CurvePoints[1]                  = new Vector3(transform.position.x + initialLength, transform.position.y, transform.position.z + curvature);
        CurvePoints[2]                  = new Vector3(transform.position.x + finalLength, transform.position.y, transform.position.z + curvature);
        CurvePoints[3]                  = new Vector3(transform.position.x, transform.position.y, transform.position.z + startEndDistance);
        LeanTween.move(gameObject, CurvePoints, (1.0f / Speed) * (initialLength + finalLength)).setOnUpdate(OnUpdateCallback);
    }
    void LeftCurve(float curvature, float startEndDistance, float initialLength, float finalLength){
        curvature                       *=  (int)SinusoidalMovementDirection;
        startEndDistance                *=  (int)SinusoidalMovementDirection;
        CurvePoints[0]                  = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        CurvePoints[1]                  = new Vector3(transform.position.x + -1 * initialLength, transform.position.y, transform.position.z + curvature);
        CurvePoints[2]                  = new Vector3(transform.position.x + -1 * finalLength, transform.position.y, transform.position.z + curvature);
        CurvePoints[3]                  = new Vector3(transform.position.x, transform.position.y, transform.position.z + startEndDistance);
        LeanTween.move(gameObject, CurvePoints, (1.0f / Speed) * (initialLength + finalLength)).setOnUpdate(OnUpdateCallback);
    }
    /// <summary>
    /// Each frame faces the direction moved since the last frame, orbits the player by Speed
    /// degrees per second (about 7.2 seconds per lap at 50), and rolls for a jump attack, leaving
    /// the loop when the roll passes.
    /// </summary>
    IEnumerator Circle()
    {
        int random = 0;
        while (transform.rotation.y < 1000.0f)
        {
            SampleForRotation1 = SampleForRotation2;
            SampleForRotation2 = transform.position;
            transform.rotation = Quaternion.LookRotation(SampleForRotation2 - SampleForRotation1, Vector3.up);
            transform.RotateAround(FocalObject.position, Vector3.up, Speed * Time.deltaTime);

            if (SpiralFlag)
            {
                // The threshold is the larger of the shark collider's x and z sizes; beyond it the
                // shark drifts along its right axis at SpiralFactor units per second.
                if (Vector3.Distance(FocalObject.parent.position, transform.position) > (collider.bounds.size.x > collider.bounds.size.z ? collider.bounds.size.x : collider.bounds.size.z))
                {
                    transform.Translate(transform.right * SpiralFactor * Time.deltaTime, Space.World);
                }
            }
            random = Random.Range(0, ProbabilityScale);

            if (random < JumpAttackOuttaCircleProbability*ProbabilityScale)
            {
                StartCoroutine("JumpAndAttack");
                break;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Dives while within boatLength of the boat, then climbs while farther than that and still
    /// below -1.5. Translate uses self space, so down and up follow the shark's rotation.
    /// </summary>
    IEnumerator MoveAround(float boatLength)
    {
        while(Vector3.Distance(transform.position, FocalObject.parent.position) < boatLength)
        {
            transform.Translate(Vector3.down * Time.deltaTime * Speed);
            yield return null;
        }
        while (  Vector3.Distance(transform.position, FocalObject.parent.position) > boatLength
                && transform.position.y < -1.5f)
        {
            transform.Translate(Vector3.up * Time.deltaTime * Speed);
            yield return null;
        }
        yield return null;
    }
    public void OnUpdateCallback(float f)
    {
        SampleForRotation1 = SampleForRotation2;
        SampleForRotation2 = transform.position;
        Vector3 temp = FocalObject.parent.position;
        temp.Set(temp.x, transform.position.y, temp.z);
        // Pulls the shark toward the boat's x and z at its own height, on top of the tween's
        // movement, so the curves drift toward the boat.
        transform.position = Vector3.MoveTowards(transform.position, temp, Speed * Time.deltaTime);
        transform.rotation = Quaternion.LookRotation(SampleForRotation2 - SampleForRotation1, Vector3.up);

        RaycastHit hit;
        Bounds boatBounds = FocalObject.parent.renderer.bounds;
        // Expand adds to the size, so a 30 by 10 boat becomes 50 by 30 at XZScale 4, giving a
        // length of 50.
        boatBounds.Expand(5 * SharkMovement.XZScale);
        float BoatLength = boatBounds.size.x > boatBounds.size.z ? boatBounds.size.x : boatBounds.size.z;
        if (Vector3.Distance(transform.position, FocalObject.parent.position) < BoatLength)
        {
            // Stopping by name before starting keeps only one MoveAround running, since this
            // callback fires every frame while the shark is close.
            StopCoroutine("MoveAround");
            StartCoroutine("MoveAround", BoatLength);
        }
    }
    IEnumerator Hit()
    {
        transform.LookAt(FocalObject);
        yield return new WaitForSeconds(3.0f);

        Vector3 targetPosition = new Vector3(FocalObject.parent.position.x,transform.position.y, FocalObject.parent.position.z);
        while (Vector3.Distance(transform.position, FocalObject.parent.position) > 5*XZScale)
        {
            // Each frame covers Speed / 10 * deltaTime of the remaining gap toward a fixed
            // snapshot of the boat, until within 20 units at XZScale 4.
            transform.position = Vector3.Lerp(transform.position, targetPosition, (Speed / 10) * Time.deltaTime);
            yield return null;
        }
        float seaLevel = transform.position.y;

        // Drops to y -20 at XZScale 4 and swims forward in world space until 120 units from the
        // boat, then rises back to the remembered height.
        transform.position = new Vector3(transform.position.x, -5 * XZScale, transform.position.z);
        while (Vector3.Distance(transform.position, FocalObject.parent.position) < 30*XZScale)
        {
            transform.Translate(transform.forward * Speed * Time.deltaTime, Space.World);
            yield return null;
        }
        while (transform.position.y < seaLevel)
        {
            transform.Translate(transform.up * Speed * Time.deltaTime, Space.World);
            yield return null;
        }
        StartCoroutine("Move");
    }
    IEnumerator JumpAndAttack()
    {
        // The target is sampled once, so the shark does not follow later player movement.
        Vector3 returnPoint = FocalObject.position;
        returnPoint.Set(returnPoint.x, SharkJumpHeight, returnPoint.z);
        while (Vector3.Distance(transform.position, returnPoint) > SharkStopDistance*XZScale)
        {
            // Each frame closes 0.9 percent of the remaining distance, so the approach depends on
            // frame rate and slows near the target.
            transform.position = Vector3.Lerp(transform.position, returnPoint, 0.009f);
            SampleForRotation1 = SampleForRotation2;
            SampleForRotation2 = transform.position;
            // LookAt runs first so that the following LookRotation uses the up axis it produces.
            transform.LookAt(FocalObject.position);
            transform.rotation = Quaternion.LookRotation(SampleForRotation2 - SampleForRotation1, transform.up);
            yield return null;
        }
        yield return new WaitForSeconds(WaitFactorInJumpAttack);
        StartCoroutine("FallOffJumpAttack");
    }
    IEnumerator FallOffJumpAttack()
    {
        // Sinks 40 units at XZScale 4, closing 5 percent of the gap each frame until within 0.1.
        Vector3 returnPoint = transform.position + new Vector3(0, -10*XZScale, 0);
        while (Vector3.Distance(transform.position, returnPoint) > 0.1f)
        {
            transform.position = Vector3.Lerp(transform.position, returnPoint, 0.05f);
            yield return null;
        }
        StartCoroutine("Move");
    }
    void OnTriggerEnter(Collider collider){
        if (collider.name == "Boat")
        {
            StopAllCoroutines();
            LeanTween.cancel(gameObject);
            // This sets the world position 50 units from the origin along the shark's facing, not
            // from where it was.
            transform.position = transform.forward * 50.0f;
           SinusoidalMovementDirection = (SinusoidalMovementDirection == SinusoidalDirectionMovement.BACKWARD ? SinusoidalDirectionMovement.FORWARD : SinusoidalDirectionMovement.BACKWARD);
            StartCoroutine("Move");
        }
    }
}
