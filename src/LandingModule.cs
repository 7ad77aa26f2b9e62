/*
 * Ability module that plays a front roll after a hard landing. IsApplicable fires when the
 * character touches ground after being airborne with a previous speed above 25. CanEnd then keeps
 * the roll going for time seconds while moving the character sideways in the direction it was
 * falling.
 */
using UnityEngine;
public class LandingModule : GroundedAnimatedAbilityModule
{
    public Vector3 vNow, vPrevious, vLate;
    public float speed = 0.05f;
    public float moveDirection;

    public float time;
    public float timeStarted;
    public float timeStartMoving;
    public bool wasGrounded;
    public float direction;
    // Use this for initialization
    void Start()
    {
        wasGrounded = true;
        // Roll length and the delay before sideways movement are set here, overriding any
        // inspector values.
        time = 0.54f ;
        timeStartMoving = 0.05f;
	}
	

    public override bool IsApplicable()
    {
        vPrevious = m_ControlledCollider.GetPreviousVelocity();
        vNow = m_ControlledCollider.GetVelocity();
        // When the roll starts, wasGrounded is not updated, because the method returns before that
        // line.
        if (!m_IsActive &&m_ControlledCollider.IsGrounded() && !wasGrounded)
        {
            Debug.Log(vPrevious.magnitude);
            if (vPrevious.magnitude > 25)
            {
                timeStarted = Time.time;
                // direction is -1 or 1 from the horizontal fall velocity; Mathf.Sign(0) gives 1.
                direction = Mathf.Sign(vPrevious.x);
                return true;
            }
        }
        wasGrounded = m_ControlledCollider.IsGrounded();
        return false;
    }
    public override void FixedUpdateModule()
    { }

    public override bool CanEnd()
    {
        // Each pass returns, so the loop acts as an if: the roll ends once Time.time reaches
        // timeStarted + time, which is 0.54 s after landing.
        while (Time.time < timeStarted + time)
        {
            // After the first 0.05 s, each call moves the character with an x velocity of 2.2
            // times direction, aligning with the ground before and after the move.
            if(Time.time > timeStarted+timeStartMoving)
            {
                m_CharacterController.TryAligningWithGround();
                m_ControlledCollider.UpdateWithVelocity(new Vector3(direction*2.2f, 0, 0));
                m_CharacterController.TryAligningWithGround();

            }
            

            return false;
        }
        
        return true;
        
    }
    public override string GetSpriteState()
    {
        return "FrontRoll";
    }

    public Vector3 landingVelocity()
    {
        return Vector3.zero;
    }
}
