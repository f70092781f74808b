/*
 * Drives the player character. The Move, Jump and Crouch methods set a horizontal and vertical
 * direction, Animator bools and the clip on the shared AudioSource, and FixedUpdate turns the
 * directions into a position step. Collision and trigger callbacks count ground contacts for
 * isGrounded, reparent the player onto carrying ground, and pass stage events to
 * GameplayController and to scripts on the touched object. Die disables the collider and clears
 * isAlive, which stops movement. It then plays one of two death effects and schedules Respawn or
 * GameOver with Invoke, depending on what GameplayController.Dead returns.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PlayerBehaviour : MonoBehaviour {
    /// <summary>
    /// Chooses the death effect in Die. It is set when a LightTrigger is entered and nothing here
    /// clears it, so every later death uses the limb-and-blood version.
    /// </summary>
    public bool newDeathEffect;

    public float speed = 2.0f;
    public directionX xDir;
    public directionY yDir;
    public bool isGrounded;
    /// <summary>
    /// Number of ground colliders being touched. Each enter adds one and each exit subtracts one,
    /// so isGrounded stays true until the last contact ends.
    /// </summary>
    private int groundContacts;
    public bool isAlive = true;
    public bool isCrouching;
    /// <summary>
    /// Parent captured in Start. It is restored when the player leaves carrying ground, it parents
    /// spawned limbs, and Respawn returns the player to it.
    /// </summary>
    public Transform realParent;

    public AudioClip jumpSfx;
    public AudioClip walkSfx;
    public AudioClip deadSfx;
    public AudioClip newDeadSfx;

    public List<GameObject> limbs;
    public List<SpriteMask> playerMasks;
    public ParticleSystem blood;

    private SpriteRenderer thisSR;
    private Rigidbody2D thisRigidBody;

    private AudioSource thisSource;

    private Animator thisAnim;
    /// <summary>
    /// Caches the components and clears both directions, so the player starts standing still.
    /// </summary>
    void Awake() {
        xDir = directionX.none;
        yDir = directionY.none;
        thisSR = GetComponent<SpriteRenderer>();
        thisRigidBody = GetComponent<Rigidbody2D>();
        thisSource = GetComponent<AudioSource>();
        thisAnim = GetComponent<Animator>();
        isAlive = true;
    }

    // Use this for initialization
    void Start() {
        isAlive = true;
        GameplayController.instance.InitLightTrigger(this);
        GameplayController.instance.InitSoundPanObjects(transform);
        realParent = transform.parent;
    }

    // Update is called once per frame
    void Update() {
        if (!isAlive) {
            return;
        }

    }
    void FixedUpdate() {
        if (isAlive == true) {
            // Moves the transform directly instead of through velocity. Each axis steps by
            // (int)direction * Time.deltaTime * speed, and inside FixedUpdate deltaTime is the
            // fixed step. For example, with speed 2, a 0.02 s step and a direction whose int value
            // is 1, the player moves 0.04 units. Vertical velocity from Jump still acts through
            // the Rigidbody2D alongside this.
            transform.position = new Vector3(transform.position.x + (int)xDir * (Time.deltaTime * speed), transform.position.y + (int)yDir * (Time.deltaTime * speed), transform.position.z);
        }
    }

    public void SignStageAttribute(float angle) {
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
    public void SignStageAttribute(float mass, float gravityScale) {

    }
    public void MoveRight() {

        // Starts the looping walk clip only when nothing is playing, so a jump or death clip is
        // not cut off. It also needs ground contact, life and a standing pose.
        if (!thisSource.isPlaying && isGrounded & isAlive && !isCrouching) {
            thisSource.loop = true;
            thisSource.clip = walkSfx;
            thisSource.Play();
        }
        // While crouched, the whole call is ignored, so the direction stays none as Crouch left
        // it.
        if (isCrouching == false) {
            if (isGrounded == true) {
                thisAnim.SetBool("IsWalking", true);
                thisAnim.SetBool("IsCrouching", false);
            }
            xDir = directionX.right;
            // Facing right means flipX true, so the unflipped sprite faces left; MoveLeft sets it
            // back to false.
            thisSR.flipX = true;
        }
    }
    public void MoveLeft() {
        if (!thisSource.isPlaying && isGrounded && isAlive && !isCrouching) {
            thisSource.loop = true;
            thisSource.clip = walkSfx;
            thisSource.Play();
        }
        if (isCrouching == false) {
            if (isGrounded == true) {
                thisAnim.SetBool("IsWalking", true);
                thisAnim.SetBool("IsCrouching", false);
            }
            thisSR.flipX = false;
            xDir = directionX.left;
        }
    }
    public void Jump(float howHigh) {

        // Needs ground contact. OnCollisionEnter2D sets isGrounded again on landing and clears
        // IsJumping there.
        if (isGrounded == true && isAlive && !isCrouching) {
            thisSource.Stop();
            thisSource.loop = false;
            thisSource.clip = jumpSfx;
            thisSource.Play();
            thisAnim.SetBool("IsWalking", false);
            thisAnim.SetBool("IsJumping", true);
            thisAnim.SetBool("IsCrouching", false);
            // Keeps the current x velocity and replaces y with howHigh. Horizontal motion comes
            // from FixedUpdate in any case.
            thisRigidBody.velocity = new Vector2(thisRigidBody.velocity.x, howHigh);

        }
    }
    public void Crouch() {

        if (isGrounded == true && isAlive) {
            // Stopping first clears the walk clip, IsWalking and the direction before the crouch
            // pose is set.
            HorizontalStopMove();
            thisAnim.SetBool("IsWalking", false);
            thisAnim.SetBool("IsCrouching", true);
            isCrouching = true;
        }
    }
    public void HorizontalStopMove() {

        // The sound is stopped only on the ground, so a jump clip playing in the air keeps going.
        // The walk animation and direction are cleared either way.
        if (isGrounded) {
            thisSource.loop = false;
            thisSource.Stop();
        }
        thisAnim.SetBool("IsWalking", false);
        xDir = directionX.none;
    }
    public void UnCrouch() {
        // Standing up also leaves the player still until the next Move call.
        HorizontalStopMove();
        thisAnim.SetBool("IsCrouching", false);
        isCrouching = false;
    }
    void OnCollisionEnter2D(Collision2D Col) {
        // Ground is recognised by tag or by name containing "Ground", so untagged platforms still
        // count.
        if (Col.gameObject.CompareTag("Ground") || Col.gameObject.name.Contains("Ground")) {
            groundContacts++;
            isGrounded = true;

            thisAnim.SetBool("IsJumping", false);
            if (xDir == directionX.left || xDir == directionX.right) {
                thisAnim.SetBool("IsWalking", true);
            }
            if (Col.gameObject.name.Contains("parent")) {
                // On ground whose name contains "parent", the player becomes a child of that
                // object's first child and is carried along. That child has to exist for
                // GetChild(0) to work.
                transform.parent = Col.gameObject.transform.GetChild(0);
            }
            // Looping is turned on only while moving. The walk clip restarts on every living
            // landing, so landing still after a jump, which set loop to false, plays the clip
            // once.
            if ((int)xDir != 0 && isGrounded == true) {
                thisSource.loop = true;
            }
            if (isAlive) {
                thisSource.clip = walkSfx;
                thisSource.Play();
            }
        }
        if (Col.gameObject.CompareTag("NextScene")) {
            GameplayController.instance.GoToNextScene();
        }
        // Stops any sound the killing object plays before the death clip starts.
        if (Col.gameObject.CompareTag("Killing")) {
            if (Col.gameObject.GetComponent<AudioSource>()) {
                Col.gameObject.GetComponent<AudioSource>().Stop();
            }

            Die();
            if (Col.gameObject.CompareTag("TLTNBoulder")) {
                Col.gameObject.GetComponent<TLTNBoulder>().falseDestroy();
            }

            // A killing object whose name contains "ghost" needs a GhostSound component, which
            // plays its scare after the death.
            if (Col.gameObject.name.Contains("ghost")) {
                Col.gameObject.GetComponent<GhostSound>().PlayScare();
            }
        }

        // Objects tagged TLTNBoulder kill on contact and are then removed through their
        // falseDestroy.
        if (Col.gameObject.CompareTag("TLTNBoulder")) {
            if (Col.gameObject.GetComponent<AudioSource>()) {
                Col.gameObject.GetComponent<AudioSource>().Stop();
            }
            Die();
            if (Col.gameObject.CompareTag("TLTNBoulder")) {
                Col.gameObject.GetComponent<TLTNBoulder>().falseDestroy();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D Col) {
        // Tags are matched with Contains, so any tag that includes the word fires the call. The
        // object must carry the matching component.
        if (Col.tag.Contains("SuddenTrigger")) {
            Col.GetComponent<SuddenMove>().Launch();
        }
        if (Col.tag.Contains("Trap")) {
            Col.GetComponent<GeneralTrap>().Action();
        }
        if (Col.CompareTag("CreditsTrigger")) {
            GameplayController.instance.NewCreditSequence();
        }
        // From this trigger on, deaths use the limb-and-blood effect, and the lighting is
        // switched.
        if (Col.CompareTag("LightTrigger")) {
            newDeathEffect = true;
            GameplayController.instance.SwitchLight();
            Col.GetComponent<LightTrigger>().TriggerLight();
        }
        // Killing triggers cause death without the boulder and ghost handling of the collision
        // path.
        if (Col.gameObject.CompareTag("Killing")) {
            if (Col.gameObject.GetComponent<AudioSource>()) {
                Col.gameObject.GetComponent<AudioSource>().Stop();
            }
            Die();
        }
    }
    /// <summary>
    /// The two branches repeat enter's two tests, so ground found by tag or by name is released the
    /// same way it was counted.
    /// </summary>
    void OnCollisionExit2D(Collision2D Col) {
        if (Col.gameObject.CompareTag("Ground")) {
            // Still grounded while another ground collider touches, e.g. stepping between two.
            groundContacts--;
            isGrounded = groundContacts > 0;
            // Turns looping off when the last ground is left, so the walk clip finishes its
            // current pass instead of repeating. This line never turns looping on.
            thisSource.loop = thisSource.loop && isGrounded;
            if (Col.gameObject.name.Contains("parent")) {
                // Leaving carrying ground returns the player to its home parent.
                transform.parent = realParent;
            }
        } else if (Col.gameObject.name.Contains("Ground")) {
            groundContacts--;
            isGrounded = groundContacts > 0;
            thisSource.loop = thisSource.loop && isGrounded;
            if (Col.gameObject.name.Contains("parent")) {
                transform.parent = realParent;
            }
        }
    }

    public void SpreadLimbs() {
        // Each limb prefab needs a Rigidbody2D. Copies spawn at the player under realParent and
        // each copy is destroyed after 5 seconds.
        foreach (GameObject item in limbs) {
            GameObject newLimb = Instantiate(item, transform.position, Quaternion.identity, realParent);
            Rigidbody2D newLimbRigid = newLimb.GetComponent<Rigidbody2D>();
            newLimbRigid.velocity = Vector2.zero;
            // Random.Range with int bounds excludes the maximum, so this gives 0 or 1 and each
            // spin direction has even odds.
            if (UnityEngine.Random.Range(0, 2) == 0) {
                newLimbRigid.angularVelocity = Random.Range(-45f, -360f);
            }
            else {
                newLimbRigid.angularVelocity = Random.Range(45f, 360f);
            }
            // The vertical launch speed is between 5 and 8, so limbs always fly upward.
            newLimbRigid.velocity = new Vector2(Random.Range(4f, -4.1f), Random.Range(5f, 8f));

            Destroy(newLimb, 5f);
            
        }

    }
    public void Die() {
        // HorizontalStopMove clears the direction and walk sound, and the disabled BoxCollider2D
        // ends contact with killers and ground. With isAlive false, FixedUpdate stops moving the
        // player.
        HorizontalStopMove();
        GameplayController.instance.DisableEnableFunctioningUI(false);
        GetComponent<BoxCollider2D>().enabled = false;
        isAlive = false;

        // Delay before Respawn or GameOver: 2 seconds for the plain death, 4 for the limb effect.
        float respawnTime = 2f;
        
        if (newDeathEffect) {
            thisSource.loop = false;
            thisSource.clip = newDeadSfx;
            thisSource.Play();
            thisRigidBody.constraints = RigidbodyConstraints2D.None;
            thisRigidBody.velocity = Vector2.zero;
            // Zero velocity and kinematic mode keep the hidden body where the player died while
            // limbs and blood play.
            thisRigidBody.isKinematic = true;
            thisSR.enabled = false;
            SpreadLimbs();
            blood.Play();
            blood.GetComponent<AudioSource>().Play();
            // Rocks the camera up to 45 degrees about z for 2 seconds, even when time is scaled.
            iTween.ShakeRotation(Camera.main.gameObject, iTween.Hash(
                "amount", new Vector3(0, 0, 45),
                "time", 2f,
                "ignoretimescale", true
                ));
            respawnTime = 4f;
        }
        else {
            thisSource.loop = false;
            thisSource.clip = deadSfx;
            thisSource.Play();
            thisRigidBody.constraints = RigidbodyConstraints2D.None;
            thisRigidBody.velocity = Vector2.zero;
            // The plain death unfreezes rotation, applies a force of (-100, 980) and a spin of 45,
            // so the body tumbles up and back.
            thisRigidBody.AddForce(new Vector2(-100, 980));
            thisRigidBody.angularVelocity = 45;
        }
        // Dead's result chooses the path: true schedules Respawn, false schedules GameOver. Invoke
        // finds these methods by name string, so renaming them breaks the call without any compile
        // error.
        if (GameplayController.instance.Dead()) {
            Invoke("Respawn", respawnTime);
        }
        else {
            Invoke("GameOver", respawnTime);
        }





    }
    public void Respawn() {
        isAlive = true;

        // The body stays kinematic while it is reset and moved, and is made dynamic again at the
        // end.
        thisRigidBody.angularVelocity = 0;
        thisRigidBody.velocity = Vector3.zero;
        thisRigidBody.isKinematic = true;
        transform.rotation = Quaternion.identity;
        thisSR.enabled = true;
        thisRigidBody.constraints = RigidbodyConstraints2D.FreezeRotation;
        GetComponent<BoxCollider2D>().enabled = true;
        transform.parent = realParent;
        // After reparenting, the local position is zeroed and then replaced by the world position
        // of GameplayController's current start point, so that point is where the player ends up.
        transform.localPosition = Vector3.zero;
        transform.position = GameplayController.instance.currentStartPosition().position;
        thisRigidBody.isKinematic = false;
        // A player who died while crouching stands up again.
        if (isCrouching) {
            UnCrouch();
        }


        // GameplayController is told last, once the player is back in place.
        GameplayController.instance.Respawn();
    }

    public void GameOver() {
        GameplayController.instance.GameOver();
    }
    public void ShakePlayer() {
        // Shakes the local position up to 0.15 units per axis for 5 seconds. StopShakePlayer ends
        // it early by stopping every iTween on this object.
        iTween.ShakePosition(gameObject, iTween.Hash(
            "amount", new Vector3(0.15f, 0.15f, 0.15f),
            "time", 5f,
            "islocal", true
            ));
    }
    public void StopShakePlayer() {
        iTween.Stop(gameObject);
    }
    public void SleepPlayer() {
    }
}
