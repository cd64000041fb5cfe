/*
 * Drives the player: jumping, running, shield aiming and grounding. Awake finds the tagged
 * GameManager and InputListener and subscribes its handlers to the listener's events, and
 * OnDestroy removes them again; jumping and running do nothing while the manager reports a pause.
 * Grounding comes from collisions with "Plane"-tagged objects and gates jumping. While the shield
 * is active, each frame turns it around the body toward the mouse, and other scripts can read, add
 * to or replace the body's velocity.
 */
using UnityEngine;


public class Character : MonoBehaviour
{
    private GameObject shield;
    public AudioClip  jumpClip;
    [SerializeField]
    private float maxVelocity = 5;
    private Vector3 deltaBetweenShieldAndSelf;
    private Renderer shieldRenderer;
    private Rigidbody2D rigidBody;
    private SpriteRenderer bodyRenderer;
    private bool isGrounded;
    public float jumpHeight = 200.0f;
    private bool shieldActive;
    private InputListener inputListener;
    private float radian;
    private GameManager gameManager;
    private AudioSource jumpSound;
    private Animator anim;

    private void Awake(){
        gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
        inputListener = GameObject.FindWithTag("InputListener").GetComponent<InputListener>();
        // The shield must be the first child; its starting offset from the body is saved below and
        // later rotated to aim it.
        shield = transform.GetChild(0).gameObject;
        inputListener.onJumpPress += Jump;
        inputListener.onHorizontalPress += HorizontalMovement;
        inputListener.shieldDown += setShieldActive;
        inputListener.shieldUp += setShieldInactive;
        deltaBetweenShieldAndSelf = shield.transform.position - transform.position;
        rigidBody = GetComponent<Rigidbody2D>();
        shieldRenderer = shield.GetComponent<SpriteRenderer>();
        bodyRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        jumpSound = GetComponent<AudioSource>();
        shieldRenderer.enabled = false;
        // The shield starts hidden and inactive until shieldDown fires.
        shieldRenderer.gameObject.SetActive(false);
    }

    private void Jump(){
        // A jump is allowed only while touching a "Plane"-tagged collider, and not while paused.
        if (isGrounded && !gameManager.gameIsPaused()){
            rigidBody.AddForce(new Vector2(0, jumpHeight));
            jumpSound.clip = jumpClip;
            jumpSound.Play();
            anim.SetBool("jump", true);
        }
    }

    /// <summary>
    /// Called every frame with the raw horizontal axis. Speed is set straight to maxVelocity only
    /// while the current horizontal speed is below it, so a faster push from outside is kept: with
    /// maxVelocity 5, a speed of 2 becomes 5 or -5, while 7 is left as is. An axis of 0 leaves
    /// velocity unchanged.
    /// </summary>
    private void HorizontalMovement(float direction){
       if (gameManager.gameIsPaused()){
            return;
       }
       if (direction < 0){
            bodyRenderer.flipX = true;
            if (Mathf.Abs(rigidBody.velocity.x) < maxVelocity){
                rigidBody.velocity = new Vector2(-1 * maxVelocity, rigidBody.velocity.y);
            }
       } else if (direction > 0){
            bodyRenderer.flipX = false;
            if (Mathf.Abs(rigidBody.velocity.x) < maxVelocity) {
                rigidBody.velocity = new Vector2(maxVelocity, rigidBody.velocity.y);
            }
       } 

    }

    void setShieldActive(){
        shieldActive = true;
        shieldRenderer.gameObject.SetActive(true);
        shieldRenderer.enabled = true;
        anim.SetBool("shield", true);
    }
    
    void setShieldInactive(){
        shieldActive = false;
        shieldRenderer.enabled = false;
        shieldRenderer.gameObject.SetActive(false);
        anim.SetBool("shield", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (shieldActive){
            UpdateShieldPosition();
        }
        anim.SetFloat("speed", rigidBody.velocity.magnitude);
    }

    /// <summary>
    /// Rotates the saved shield offset by the angle from the body's screen point to the mouse,
    /// using the standard 2D rotation. With an offset of (1, 0) and the mouse straight above, the
    /// angle is pi/2, so the shield sits at (0, 1) from the body, turned 90 degrees.
    /// </summary>
    private void UpdateShieldPosition(){
        Vector3 mousPos = Input.mousePosition;
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 offset = mousPos - screenPoint;
        radian =  Mathf.Atan2(offset.y, offset.x);
        float angle = radian * 180 / Mathf.PI;
        float shift_x = Mathf.Cos(radian) * (deltaBetweenShieldAndSelf.x) - Mathf.Sin(radian) * (deltaBetweenShieldAndSelf.y);
        float shift_y = Mathf.Sin(radian) * (deltaBetweenShieldAndSelf.x) + Mathf.Cos(radian) * (deltaBetweenShieldAndSelf.y);
        shield.transform.position = new Vector3(transform.position.x + shift_x, transform.position.y + shift_y, transform.position.z);
        shield.transform.eulerAngles = new Vector3(0, 0, angle);
    }

    public void AddWaveVelocity(Vector2 v){
        // Adds to the current velocity, while setVelocity replaces it.
        rigidBody.velocity += v;
    }

    public void setVelocity(Vector2 v){
        rigidBody.velocity = v;
    }

    public Vector2 getVelocity(){
        return rigidBody.velocity;
    }

    void OnCollisionStay2D(Collision2D collision){
        ContactPoint2D[] contactList = collision.contacts;
        float diff1, diff2;
        if (contactList.Length >= 2){
            diff1 = contactList[0].point.y - transform.position.y;
            diff2 = contactList[1].point.y - transform.position.y;
        } else {
            diff1 = 0;
            diff2 = 0; 
        }

        // Only a contact tagged "Plane" grounds the character; other contacts, such as a wall,
        // leave grounding as it is.
        if (collision.gameObject.tag == "Plane"){
            isGrounded = true;
            anim.SetBool("grounded", true);
            anim.SetBool("jump", false);
        }



    }

    void OnCollisionExit2D(Collision2D coll)
    {
        // A plane leaving clears grounding; the next stay on a plane sets it again.
        if (isGrounded && coll.gameObject.tag == "Plane")
        {
            isGrounded = false;
            anim.SetBool("grounded", false);
        }
    }

    /// <summary>
    /// Holds the aim angle in radians from the last frame the shield was active.
    /// </summary>
    public float GetRadian(){
        return radian;
    }

    private void OnDestroy() {
        inputListener.onJumpPress -= Jump;
        inputListener.onHorizontalPress -= HorizontalMovement;
        inputListener.shieldDown -= setShieldActive;
        inputListener.shieldUp -= setShieldInactive;
    }
}
