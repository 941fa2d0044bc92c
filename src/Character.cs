/*
 * Runs a hammer-swinging climber made of two physics objects, the body and the hammer, held apart
 * by a DistanceJoint2D, with the state field deciding which one moves. StartCharge places the
 * hammer and Charge, called repeatedly, pumps the joint length back and forth. Hit makes Update
 * swing the hammer around the still body until the hammer's HitGround event reaches
 * HammerHitsGround, which pins the hammer and lets the body swing around it until BodyLands
 * returns everything to the idle grip. HandleDie drops the body under gravity, and Revive puts it
 * back at the pose saved at the last grip. A coroutine started in Start ticks once a second for
 * the collect bar and the inactivity video.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public partial class Character : MonoBehaviour
{
    public delegate void ParticlesHandler();
    public event ParticlesHandler CastParticles;
    

    void Start()
    {
        // The chosen character's model, from the resource names the selector's wheels use.
        model = ((GameObject)Instantiate(Resources.Load("CharModel" + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("currentCharacter")), body.transform)).GetComponent<CharacterModel>();
        armLeft = model.armLeft;
        armRight =model.armRight;
        handle = model.handle;
        // Parenting the axe under the hammer with zeroed offset and rotation makes it follow the
        // hammer's rigidbody.
        model.axe.transform.parent = hammer.transform;
        model.axe.transform.localPosition = Vector3.zero;
        model.axe.transform.rotation = Quaternion.identity;
        lastActivityTime = DateTime.Now;
        // Both objects raise the same Hammer.HitGround event; the hammer's contact ends a swing
        // and the body's contact ends a flight.
        hammer.GetComponent<Hammer>().HitGround += HammerHitsGround;
        body.GetComponent<Hammer>().HitGround += BodyLands;
        joint = body.GetComponent<DistanceJoint2D>();
        ToDefState();

        StartCoroutine("OneSecondRoutine");
    }

    void Update()
    {
        if (state == State.Dead) {
            return;
        }

        // In Hit the hammer circles the body, in Fly the body circles the hammer. The velocity is
        // dir turned a quarter turn, at constant hammerSpeed: with dir (1,0) the velocity is (0,
        // hammerSpeed).
        if (state == State.Hit || state == State.Fly) {
            GameObject orbiting = state == State.Hit ? hammer : body;
            GameObject pivot = state == State.Hit ? body : hammer;
            Vector2 dir = pivot.GetComponent<Rigidbody2D>().position - orbiting.GetComponent<Rigidbody2D>().position;
            Vector2 velocityDirection = new Vector2(-dir.y, dir.x).normalized;
            orbiting.GetComponent<Rigidbody2D>().velocity = velocityDirection * hammerSpeed;
            // The orbiting collider stays off while its trigger still overlaps anything, so it
            // does not switch on inside terrain.
            if (!orbiting.GetComponent<Hammer>().trigger.IsTouchingLayers() && state != State.CaveTransition)
                orbiting.GetComponent<CircleCollider2D>().enabled = true;
        }
        else {

            trace.draw = false;
        }

        if (state != State.Idle && state != State.Won) {
            // Both arms get the heading from their midpoint to the hammer plus 90 degrees; a
            // hammer straight to the right gives atan2 0, so z = 90.
            Vector3 dir = (hammer.transform.position - (armLeft.transform.position + armRight.transform.position) / 2).normalized;
            armRight.transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI + 90);
            armLeft.transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI + 90);
        }

        if (state == State.Hit || state == State.Charge) {
            Vector3 dir = (hammer.transform.position - body.transform.position).normalized;

            // Turns the hammer to point along the line from the body outward.
            hammer.transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI);
        }

        if (state == State.Fly) {
            Vector2 dir = body.GetComponent<Rigidbody2D>().velocity;
            float angle = Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI + 90;
            // Eases the body toward its flight heading by 1/20 of the shorter way round each frame.
            body.transform.eulerAngles = new Vector3(0, 0, body.transform.eulerAngles.z + Mathf.DeltaAngle(body.transform.eulerAngles.z, angle) / 20);
        }
    }

	IEnumerator OneSecondRoutine()
    {
        while (true) {
            // The bar grows one unit a second; because of the <= test it stops at soundTimerMax +
            // 1, e.g. 101 with the default 100.
            if (soundTimer <= soundTimerMax)
            {
                soundTimer += 1;
                if (CollectBar != null)
                {
                    currentCollectBar = CollectBar.GetComponent<RectTransform>();
                    currentCollectBar.sizeDelta = new Vector2(soundTimer, 20f);
                }
            }

            DateTime now = DateTime.Now;

            // Each tick after 30 s since lastActivityTime fades the main camera out and calls Play
            // again; the camera needs both a VideoPlayer and a FadeObject.
            if (now - lastActivityTime >= new TimeSpan(0, 0, INACTIVITY_SECS)) {
                GameObject camera = Camera.main.gameObject;
                VideoPlayer videoPlayer = camera.GetComponent<VideoPlayer>();
                FadeObject fadeOut = camera.GetComponent<FadeObject>();
                fadeOut.FadeOut();
                videoPlayer.Play();

                if (videoPlayer.isPlaying) {
                    // Removed first, so the handler is added once however many ticks pass.
                    videoPlayer.loopPointReached -= PauseAtLoopEnd;
                    videoPlayer.loopPointReached += PauseAtLoopEnd;
                }
            }

            yield return new WaitForSeconds(1);
        }
    }

    void PauseAtLoopEnd(VideoPlayer player)
    {
        // Pausing and rewinding at the loop point stops the clip after one pass, until a later
        // tick's Play call starts it again.
        player.Pause();
        player.time = 0;
    }

    void LateUpdate() {
        if (state != State.Fly && state != State.Charge && state != State.Hit)
            return;
        // Scales the stretch visuals to the hammer-handle gap after Update has moved things. At
        // distance 1 the hammer child scale is 0.5, the handle child's y scale is -4.4 + 10.2 =
        // 5.8, and Expand gets 0.7.
        float scale = Vector2.Distance(hammer.transform.position, handle.transform.position);
        hammer.transform.GetChild(0).localScale = Vector3.one * scale * 0.5f;

        handle.transform.GetChild(0).localScale = new Vector3(handle.transform.GetChild(0).localScale.x,
            -4.4f + scale * 10.2f,
            handle.transform.GetChild(0).localScale.z);
        handle.transform.LookAt(hammer.transform.position);
        handle.GetComponent<Handle>().Expand(scale * 0.7f);
    }

    public void StartCharge()
    {
        // The transform is snapped to the rest point, then the rigidbody is placed at
        // jointMinLength from the body along the body's angle in radians plus deltaAngle.
        hammer.transform.position = body.transform.TransformPoint(hammerLocalPos);
        if (aShake.isPlaying)
        {
            aShake.Stop();
        }
        state = State.Charge;
        // The collider is off during charging; only Update's Hit/Fly branch turns it back on, once
        // the trigger is clear.
        hammer.GetComponent<CircleCollider2D>().enabled = false;
        hammer.GetComponent<Rigidbody2D>().drag = 0.4f;
        body.GetComponentInChildren<Animator>().SetTrigger("default");
        handle.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
        hammer.transform.GetChild(0).gameObject.SetActive(true);

        // -Vector3.right*20 is (-20,0,0) and -Vector3.left*20 is (20,0,0), so the two arm children
        // tilt opposite ways.
        armRight.transform.GetChild(0).localEulerAngles = -Vector3.right * 20;
        armLeft.transform.GetChild(0).localEulerAngles = -Vector3.left * 20;
        trace.GetComponent<MeshRenderer>().enabled = false;
        float deltaAngle = -1.4279966f;
        Vector2 resultPosition = body.GetComponent<Rigidbody2D>().position - new Vector2(Mathf.Cos(body.transform.eulerAngles.z / 180 * Mathf.PI + deltaAngle), Mathf.Sin(body.transform.eulerAngles.z / 180 * Mathf.PI + deltaAngle)) * jointMinLength;
        hammer.GetComponent<Rigidbody2D>().position = resultPosition;
    }

    public void Charge()
    {
        hammer.GetComponent<CircleCollider2D>().enabled = false ;

        // Ping-pongs joint.distance between the limits by jointGrowSpeed per call. Both tests run
        // in the same call, so at the top a speed of 0.05 flips to -0.05 and the second block
        // steps down at once; the distance can overshoot a limit by up to one step.
        if (jointGrowSpeed > 0) {
            if (joint.distance < jointMaxLength)
                joint.distance += jointGrowSpeed;
            else jointGrowSpeed = -jointGrowSpeed;
        }
        if (jointGrowSpeed < 0){
            if (joint.distance > jointMinLength)
                joint.distance += jointGrowSpeed;
            else jointGrowSpeed = -jointGrowSpeed;
        }

        // The angle offset grows by distance/8, so a longer reach places the hammer further round
        // the body.
        float deltaAngle = -1.4279966f + joint.distance/8;
        var targetPosition = body.transform.position - new Vector3(Mathf.Cos(body.transform.eulerAngles.z / 180 * Mathf.PI + deltaAngle), 
            Mathf.Sin(body.transform.eulerAngles.z / 180 * Mathf.PI + deltaAngle), hammer.transform.position.z) * joint.distance;

        // Only x and y are applied, and the hammer closes a fifth of the remaining gap per call
        // instead of jumping.
        hammer.transform.position +=new Vector3(targetPosition.x - hammer.transform.position.x,
           targetPosition.y - hammer.transform.position.y, 0) / 5;
    }

    public void Hit()
    {
        Debug.Log("CHAR HIT!______________________________");
        // Setting Hit hands the hammer to Update's orbit code and makes HammerHitsGround accept
        // the next contact.
        state = State.Hit;
        hammerStartTime = DateTime.Now;
        Debug.Log("HIT " + DateTime.Now.Millisecond);
        trace.enabled = true;
        trace.Start();
    }


    public float CountRotationDiff(float rotation1, float rotation2)
    {
        float diff;
        // Both branches compute rotation1 - rotation2, then one wrap brings it into [-180, 180]:
        // 170 and -170 give 340, returned as -20. Inputs more than 540 apart stay outside the
        // range.
        if (rotation2 < 0) diff = rotation1 + Mathf.Abs(rotation2);
        else diff = rotation1 - Mathf.Abs(rotation2);

        if (diff > 180) diff = -360 + diff;
        else if (diff < -180) diff = 360 + diff;

        return diff;
    }

    public void ToDefState()
    {
        armRight.transform.GetChild(0).localEulerAngles = Vector3.zero;
        armLeft.transform.GetChild(0).localEulerAngles = Vector3.zero;

        hammer.SetActive(true);
        // Idle grip: the hammer is dynamic, while the body is kinematic, unrotating and stopped.
        hammer.GetComponent<Rigidbody2D>().isKinematic = false;

        body.GetComponent<Rigidbody2D>().isKinematic = true;
        body.GetComponent<Rigidbody2D>().freezeRotation = true;
        body.GetComponent<DistanceJoint2D>().enabled = true;
        body.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        state = State.Idle;

        // The joint returns to its shortest length, the stretch visuals are hidden and the hammer
        // goes back to its rest point at zero velocity.
        joint.distance = jointMinLength;
        handle.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        hammer.transform.GetChild(0).gameObject.SetActive(false);
        hammer.transform.GetChild(0).gameObject.SetActive(false);
        hammer.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        hammer.transform.position = body.transform.TransformPoint(hammerLocalPos);
        handle.SetActive(true);
        trace.draw = false;
    }

  

    public void HandleDie() {
        body.GetComponentInChildren<Animator>().SetTrigger("fall");
        // The box collider turns solid so the falling body collides with terrain; Revive makes it
        // a trigger again.
        GetComponentInChildren<BoxCollider2D>().enabled = true;
        GetComponentInChildren<BoxCollider2D>().isTrigger = false;

        deathTime = DateTime.Now;
        trace.circle = null;
        hammer.GetComponent<Rigidbody2D>().isKinematic = false;

        Rigidbody2D bodyRigidbody = body.GetComponent<Rigidbody2D>();
        bodyRigidbody.isKinematic = false;
        // The body becomes dynamic under gravity; the joint, handle and hammer are switched off,
        // and the Dead state makes Update return early.
        bodyRigidbody.gravityScale = 1;
        state = State.Dead;

        joint.enabled = false;
        handle.SetActive(false);
        hammer.SetActive(false);

        bodyRigidbody.freezeRotation = false;
        // A random spin of up to 28 either way, then speed is capped at 6: a velocity of (8,6),
        // magnitude 10, becomes (4.8,3.6).
        bodyRigidbody.AddTorque(UnityEngine.Random.Range(-28f, 28f));

        float maxSpeed = 6f;
        if (bodyRigidbody.velocity.magnitude > maxSpeed) {
            bodyRigidbody.velocity = bodyRigidbody.velocity.normalized * maxSpeed;
        }
    }

    public void Revive()
    {
        // ToDefState restores the grip physics, then the body is put back at the pose saved at the
        // last grip and the camera follows it again.
        GetComponentInChildren<BoxCollider2D>().isTrigger = true;
        ToDefState();
        body.transform.position = lastPosition;
        body.transform.rotation = lastRotation;

        body.GetComponentInChildren<Animator>().SetTrigger("default");
        Camera.main.GetComponent<CameraManager>().mainCharacter = body;
    }
}

public partial class Character
{
    public CharacterModel model;
    public GameObject armLeft, armRight, handle, hammer, body;
    public DistanceJoint2D joint;
    public State state;
    public Trace trace;
    public float hammerSpeed = 10;
    /// <summary>
    /// soundTimer sets the collect bar width and is capped near soundTimerMax by OneSecondRoutine.
    /// </summary>
    public float soundTimer, soundTimerMax = 100;
    public GameObject CollectBar;
    public RectTransform currentCollectBar;
    public const int INACTIVITY_SECS = 30;
    public Vector3 hammerLocalPos;
    public AudioSource aShake;
    /// <summary>
    /// Joint lengths are in world units; jointGrowSpeed is the change per Charge call, and its sign
    /// flips at each limit.
    /// </summary>
    public float jointMinLength = 1, jointMaxLength = 3, jointGrowSpeed = 0.05f;
    public DateTime hammerStartTime, deathTime, lastActivityTime;
    /// <summary>
    /// The last grip pose, saved when a swing lifts off and when the body lands; Revive returns the
    /// body there.
    /// </summary>
    public Vector3 lastPosition;
    public Quaternion lastRotation;
}

public partial class Character
{
    /// <summary>
    /// The hammer bit into a piece: its sound, its hazard, then the body swings over the hammer.
    /// </summary>
    public void HammerHitsGround(Collision2D collision)
    {
        // Contacts outside a swing are ignored, so resting or flying contact does not restart a
        // flight.
        if (state != State.Hit)
            return;
        TerrainPiece piece = collision.gameObject.GetComponent<TerrainPiece>();
        bool stone = piece != null && (piece.type == TerrainType.Stone || piece.type == TerrainType.Volcano);
        // The sound key is the character index followed by a name, e.g. 2 on stone gives
        // "2hitStone"; stone and volcano pieces get the stone sound, and everything else,
        // including objects with no TerrainPiece, gets the ice sound.
        GlobalManager.sfx.PlaySound(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("currentCharacter") + (stone ? "hitStone" : "hitIce"));
        if (piece != null && piece.type == TerrainType.Spikes)
            piece.ShakeSpikes();
        if (collision.gameObject.GetComponent<BreakingIce>())
            collision.gameObject.GetComponent<BreakingIce>().Shake();
        if (collision.gameObject.GetComponent<AvalancheTerrain>())
            collision.gameObject.GetComponent<AvalancheTerrain>().RunAvalanche();

        lastPosition = body.transform.position;
        lastRotation = body.transform.rotation;
        // Fly with a kinematic, stopped hammer makes it the pivot that Update swings the free body
        // around.
        state = State.Fly;
        hammer.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        hammer.GetComponent<Rigidbody2D>().isKinematic = true;
        body.GetComponent<Rigidbody2D>().isKinematic = false;
        body.GetComponent<Rigidbody2D>().freezeRotation = false;
    }

    /// <summary>
    /// The flying body touched ground: the climber grips again.
    /// </summary>
    public void BodyLands(Collision2D collision)
    {
        if (state != State.Fly)
            return;
        // ToDefState moves only the hammer, so the pose saved after it is where the body landed.
        ToDefState();
        lastPosition = body.transform.position;
        lastRotation = body.transform.rotation;
    }
}
