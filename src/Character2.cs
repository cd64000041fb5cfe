/*
 * Player variant that polls keys directly instead of using InputListener. Every frame it aims the
 * shield at the side away from the mouse, steers with the left and right keys and jumps on Space.
 * It shows the shield only while the enable key is held.
 */
using UnityEngine;

public class Character2 : MonoBehaviour
{
    public GameObject shield;
    public KeyCode moveToLeft = KeyCode.A;
    public KeyCode moveToRight = KeyCode.D;
    public KeyCode enableShield = KeyCode.W;
    public float jumpHeight = 200.0f;
    public Vector3 deltaBetweenShieldAndSelf;
    public float radian;
    public float angle;
    private Renderer shieldRenderer;
    private Rigidbody2D rigidBody;
    void Start()
    {
        deltaBetweenShieldAndSelf = shield.transform.position - transform.position;
        rigidBody = GetComponent<Rigidbody2D>();
        shieldRenderer = shield.GetComponent<Renderer>();
        
        shieldRenderer.enabled = false;
        shieldRenderer.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousPos = Input.mousePosition;
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 offset = mousPos - screenPoint;
        // Adding pi points the shield away from the mouse: with the mouse straight to the right,
        // atan2 gives 0, so radian is pi and the shield turns to the left at 180 degrees.
        radian =  Mathf.Atan2(offset.y, offset.x) + Mathf.PI;
        angle = radian * 180 / Mathf.PI;
        float shift_x = Mathf.Cos(radian) * (deltaBetweenShieldAndSelf.x) - Mathf.Sin(radian) * (deltaBetweenShieldAndSelf.y);
        float shift_y = Mathf.Sin(radian) * (deltaBetweenShieldAndSelf.x) + Mathf.Cos(radian) * (deltaBetweenShieldAndSelf.y);
        shield.transform.position = new Vector3(transform.position.x + shift_x, transform.position.y + shift_y, transform.position.z);
        shield.transform.eulerAngles = new Vector3(0, 0, angle);
        if (Input.GetKey(moveToLeft)){
            // Each frame adds 1 while the speed is below 5, so the speed can end just under 6; for
            // example, 4.5 becomes 5.5.
            if (Mathf.Abs(rigidBody.velocity.x) < 5) {
                rigidBody.velocity += new Vector2(-1, 0);
            }
        } else if (Input.GetKey(moveToRight)){
            if (Mathf.Abs(rigidBody.velocity.x) < 5){
                rigidBody.velocity += new Vector2(1, 0);
            }
            
        } 

         RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.right);
        if (hit.collider != null){
            print(hit.point.x + " " + transform.position);
        }

        print(Physics2D.Raycast(transform.position, new Vector3(1, 0, 0)).distance);
        
        if (Input.GetKeyDown(KeyCode.Space)){
            // The jump force is applied on each Space press, whatever the body is touching.
            rigidBody.AddForce(new Vector2(0, jumpHeight));
        }

        if (Input.GetKeyDown(enableShield)){
            shieldRenderer.enabled = true;
            shieldRenderer.gameObject.SetActive(true);
        } else if (Input.GetKeyUp(enableShield)){
            shieldRenderer.enabled = false;
            shieldRenderer.gameObject.SetActive(false);
        }
    }

    public void AddWaveVelocity(Vector2 v){
        rigidBody.velocity += v;
    }
}
