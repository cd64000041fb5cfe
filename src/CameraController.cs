/*
 * Keeps the camera following the object named "Character" with a dead zone on each axis. In each
 * physics tick an idle axis starts moving once the gap to the character passes its buffer. A
 * moving axis steps toward the character until the gap falls below the buffer again. The character
 * is looked up in Start, and again on every scene load through a handler added in OnEnable and
 * removed in OnDisable.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject fader;
    public float moveBufferX;
    public float maxSpeedMoveX;
    public float moveBufferY;
    public float maxSpeedMoveY;

    private GameObject character;
    private float cameraStart;
    private float cameraEnd;
    private float prevZoomDistance;
    private float prevMoveDistance;
    private float curDistance;
    private bool horizontalMoving = false;
    /// <summary>
    /// Starts true, so the camera first steps vertically toward the character even when the gap is
    /// already inside the buffer.
    /// </summary>
    private bool verticalMoving = true;

    private void Awake()
    {
    }
    
    void Start()
    {
        character = GameObject.Find("Character");
    }

    void FixedUpdate()
    {
        if (horizontalMoving){
            smoothHorizontalMove();
        } else {
            // Setting the flag only takes effect on the next tick, so the first step comes one
            // tick after the gap crosses the buffer.
            if (Mathf.Abs(transform.position.x - character.transform.position.x) > moveBufferX){
                horizontalMoving = true;
            }
        }

        if (verticalMoving){
            smoothVerticalMove();
        } else {
            if (Mathf.Abs(transform.position.y - character.transform.position.y) > moveBufferY){
                verticalMoving = true;
            }
        }

    }

    private void smoothHorizontalMove(){
        float xDelta = character.transform.position.x - transform.position.x;
        if (Mathf.Abs(xDelta) > maxSpeedMoveX){
            // The step is capped at maxSpeedMoveX per physics tick, pointed toward the character.
            // With a gap of 3 and a cap of 0.5, the camera moves 0.5; a gap within the cap is closed.
            xDelta = Mathf.Sign(xDelta) * maxSpeedMoveX;
        }
        transform.position = new Vector3(transform.position.x + xDelta, transform.position.y, transform.position.z);
        // Tracking stops as soon as a step brings the gap under the buffer; with a gap of 2.3, a
        // buffer of 2 and a cap of 0.5, one step leaves 1.8 and the axis goes idle.
        if (Mathf.Abs(transform.position.x - character.transform.position.x) < moveBufferX){
            horizontalMoving = false;
        }
    }

    private void smoothVerticalMove(){
        float yDelta = character.transform.position.y - transform.position.y;
        if (Mathf.Abs(yDelta) > maxSpeedMoveY){
            yDelta = Mathf.Sign(yDelta) * maxSpeedMoveY;
        }
        transform.position = new Vector3(transform.position.x, transform.position.y + yDelta, transform.position.z);
        if (Mathf.Abs(transform.position.y - character.transform.position.y) < moveBufferY){
            verticalMoving = false;
        }
    }
    
    void OnEnable(){
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += onLevelLoad;
    }

    void OnDisable(){
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= onLevelLoad;
    }

    private void onLevelLoad(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode){
        character = GameObject.Find("Character");

    }
}
