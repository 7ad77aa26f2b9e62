/*
 * Drives the level's moving pieces (swaying, balancing and bending platforms, arrows, camera zoom
 * zones and the landing roll), one scene object each, on a freshly booted engine. Each test sets
 * the public fields the component reads. It then advances the engine a counted number of steps, or
 * sends a collision message directly. Rotation, position, layer, destruction or sprite state is
 * checked at the step where the behavior must have changed.
 */
using UnityEngine;
using Xunit;

public class LevelObjectTests
{
    static float Z(Component c) { return c.transform.rotation.eulerAngles.z; }

    /// <summary>
    /// The ends sit symmetrically at -20 and 20, and startAtEnd picks whether the platform begins
    /// at an end or at zero; the step counts below are timed against these values.
    /// </summary>
    static AutomaticSwayingPlatform Swaying(bool startAtEnd)
    {
        AutomaticSwayingPlatform platform = Host.Make<AutomaticSwayingPlatform>("Swaying");
        platform.minAngle = -20;
        platform.maxAngle = 20;
        platform.speed = 40;
        platform.startAtEnd = startAtEnd;
        return platform;
    }

    [Fact]
    public void SwayingPlatformSwingsBetweenItsEnds()
    {
        Host.Boot();
        AutomaticSwayingPlatform platform = Swaying(false), fromEnd = Swaying(true);
        // A yaw of 180 on the second platform checks that the sway changes only z and keeps the
        // other axes as set.
        fromEnd.transform.rotation = Quaternion.Euler(0, 180, 0);
        Engine.Step(26);
        // -20 reads back as 340 from eulerAngles. By step 26 the platform that began at zero has
        // reached that end and aimed its target at the other end, 20, while the one started at an
        // end sits at 20 with its yaw kept.
        Assert.Equal(340, Z(platform));
        Assert.Equal(20, platform.targetAngle);
        Assert.Equal(new Vector3(0, 180, 20), fromEnd.transform.rotation.eulerAngles);
        // 51 more steps carry it across the whole 40-degree span to 20, where the target flips
        // back to -20.
        Engine.Step(51);
        Assert.Equal(20, Z(platform));
        Assert.Equal(-20, platform.targetAngle);
    }

    [Fact]
    public void BalancingPlatformTurnsToItsTargetAndStays()
    {
        Host.Boot();
        BalancingPlatform platform = Host.Make<BalancingPlatform>("Balancing");
        platform.targetAngle = 15;
        platform.speed = 30;
        platform.transform.rotation = Quaternion.Euler(0, 180, 0);
        // Checking just below 15 at 24 steps and exactly 15 at 26 pins when the turn arrives; the
        // 10 later steps show it neither overshoots nor disturbs the 180 yaw.
        Engine.Step(24);
        Assert.True(Z(platform) < 15);
        Engine.Step(2);
        Assert.Equal(15, Z(platform));
        Engine.Step(10);
        Assert.Equal(new Vector3(0, 180, 15), platform.transform.rotation.eulerAngles);
    }

    [Fact]
    public void BendingPlatformWaitsForACollisionThenTiltsAndSlides()
    {
        Host.Boot();
        BendingPlatform platform = Host.Make<BendingPlatform>("Bending");
        platform.platform = platform.transform;
        platform.onTriggerAngle = -30;
        platform.speed = 60;
        platform.moveSpeed = 1;
        platform.targetPosition = new GameObject("Target").transform;
        platform.targetPosition.position = new Vector3(0, 2, 0);
        BendingPlatformTriiger trigger = Host.Make<BendingPlatformTriiger>("Trigger");
        trigger.platform = platform;
        // Without a contact the platform neither tilts nor moves.
        Engine.Step(20);
        Assert.Equal(0, Z(platform));
        Assert.Equal(Vector3.zero, platform.transform.position);

        // The message goes to the trigger object, which acts on the platform it references; the
        // -30 tilt then reads back as 330.
        trigger.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Engine.Step(25);
        Assert.Equal(330, Z(platform));
        // After 25 steps at moveSpeed 1 the slide has covered 0.5 of the 2 units, and 100 more
        // steps leave it exactly on the target rather than past it.
        Assert.Equal(0.5f, platform.transform.position.y, 3);
        Engine.Step(100);
        Assert.Equal(new Vector3(0, 2, 0), platform.transform.position);
    }

    static Arrow Shoot()
    {
        Arrow arrow = Host.Make<Arrow>("Arrow");
        arrow.gameObject.AddComponent<Rigidbody>();
        arrow.velocity = new Vector3(10, 0, 0);
        arrow.destructionTime = 2;
        return arrow;
    }

    [Fact]
    public void ArrowFliesIgnoresEarlyContactsAndGoes()
    {
        Host.Boot();
        // The second arrow is never touched, so its timed destruction can be checked on its own.
        Arrow arrow = Shoot(), untouched = Shoot();
        Collider player = Host.Make<Collider>("Player");
        Engine.Step(2);
        Assert.Equal(new Vector3(10, 0, 0), arrow.GetComponent<Rigidbody>().velocity);
        // A contact two steps after launch is ignored and the arrow survives; the same contact
        // five steps later moves it to IgnorePlayer and destroys it.
        arrow.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(arrow);
        Engine.Step(5);
        arrow.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Equal(LayerMask.NameToLayer("IgnorePlayer"), arrow.gameObject.layer);
        Assert.False(arrow);
        // With destructionTime 2 the untouched arrow is still alive after 99 steps and gone after
        // 101.
        Engine.Step(92);
        Assert.True(untouched);
        Engine.Step(2);
        Assert.False(untouched);
    }

    [Fact]
    public void CameraZoneZoomsTheTrackedCamera()
    {
        Host.Boot();
        BasicCameraTracker tracker = Host.Make<BasicCameraTracker>("Main Camera");
        Camera cam = tracker.gameObject.AddComponent<Camera>();
        CameraChange zone = Host.Make<CameraChange>("Zoom");
        zone.distance = 8;
        zone.distanceStep = 0.5f;
        // The first step lets the tracker and zone start before the player enters.
        Engine.Step();
        zone.gameObject.SendMessage("OnTriggerEnter", Host.Make<Collider>("Player"));
        // Entering copies the zone's distance and distanceStep into the tracker, which then grows
        // the camera's size by 0.5 a step: 5.5 after one step, and 8 after six more, where it
        // stops.
        Assert.Equal(new[] { 8, 0.5f }, new[] { tracker.size, tracker.sizeStep });
        Engine.Step();
        Assert.Equal(5.5f, cam.orthographicSize);
        Engine.Step(6);
        Assert.Equal(8, cam.orthographicSize);
    }

    [Fact]
    public void FastLandingRollsTheWayOfTheFallSlowOneDoesNot()
    {
        Host.Boot();
        GameObject player = new GameObject("Player");
        ControlledCollider body = player.AddComponent<ControlledCollider>();
        GroundedCharacterController controller = player.AddComponent<GroundedCharacterController>();
        player.AddComponent<LandingModule>();
        Engine.Step();
        // The landing step reads previousVelocity: y -30 counts as a fast fall and x -5 sets the
        // roll's direction.
        body.previousVelocity = new Vector3(-5, -30, 0);
        body.grounded = true;
        Engine.Step();
        Assert.Equal("FrontRoll", controller.spriteState);
        // The roll holds position for two steps, then moves the player toward negative x; the
        // FrontRoll state ends between 26 and 29 steps after landing.
        Engine.Step(2);
        Assert.Equal(0, player.transform.position.x);
        Engine.Step(23);
        Assert.True(player.transform.position.x < 0);
        Assert.Equal("FrontRoll", controller.spriteState);
        Engine.Step(3);
        Assert.Equal("", controller.spriteState);

        // A step in the air makes the next grounded step a new landing, and at y -10 it is too
        // slow to roll.
        body.grounded = false;
        Engine.Step();
        body.previousVelocity = new Vector3(0, -10, 0);
        body.grounded = true;
        Engine.Step();
        Assert.Equal("", controller.spriteState);
    }
}
