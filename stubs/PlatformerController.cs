// Stand-in for the platformer character controller package: its ability modules, the collider
// that moves the character and the camera tracker's zoom, with no physics.
using System.Linq;
using UnityEngine;

public abstract class GroundedAnimatedAbilityModule : MonoBehaviour
{
    protected ControlledCollider m_ControlledCollider;
    protected GroundedCharacterController m_CharacterController;
    protected internal bool m_IsActive;

    void Awake()
    {
        m_ControlledCollider = GetComponent<ControlledCollider>();
        m_CharacterController = GetComponent<GroundedCharacterController>();
    }

    public virtual bool IsApplicable() { return false; }
    public virtual void FixedUpdateModule() { }
    public virtual bool CanEnd() { return true; }
    public virtual string GetSpriteState() { return ""; }
}

public class ControlledCollider : MonoBehaviour
{
    // Set by the host, as the physics would.
    public Vector3 velocity, previousVelocity;
    public bool grounded;

    public Vector3 GetVelocity() { return velocity; }
    public Vector3 GetPreviousVelocity() { return previousVelocity; }
    public bool IsGrounded() { return grounded; }

    public void UpdateWithVelocity(Vector3 v) { transform.position = transform.position + v * Time.fixedDeltaTime; }
}

public class GroundedCharacterController : MonoBehaviour
{
    public string spriteState = "";

    void FixedUpdate()
    {
        GroundedAnimatedAbilityModule active = null;
        foreach (GroundedAnimatedAbilityModule module in gameObject.components.OfType<GroundedAnimatedAbilityModule>().ToList())
        {
            if (module.m_IsActive)
            {
                module.FixedUpdateModule();
                module.m_IsActive = !module.CanEnd();
            }
            else module.m_IsActive = module.IsApplicable();
            if (module.m_IsActive) active = module;
        }
        spriteState = active != null ? active.GetSpriteState() : "";
    }

    public void TryAligningWithGround() { transform.rotation = Quaternion.identity; }
}

public class BasicCameraTracker : MonoBehaviour
{
    public float size = 5, sizeStep;

    void FixedUpdate()
    {
        Camera cam = GetComponent<Camera>();
        cam.orthographicSize = Mathf.MoveTowards(cam.orthographicSize, size, sizeStep);
    }
}
