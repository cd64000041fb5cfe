/*
 * Moves the camera's Rigidbody2D onto the Character found at start, or onto the door after
 * PauseCharacterTracking(true) is called. Once the look at the door has gone on for more than
 * three seconds, it returns to the character by itself.
 */
using UnityEngine;

public class CameraPhyicalMovement : MonoBehaviour
{
    private Character target;
    private Vector3 offset;
    private Rigidbody2D rb;
    public GameObject door;
    private bool pauseCharacterTracking;
    private float time;

    void Start()
    {
        target = FindObjectOfType<Character>();
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y, transform.position.z);
        // Start has just matched x and y to the target, so this offset carries only the difference
        // in z.
        offset = transform.position - target.GetComponent<Transform>().position;
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        Vector3 desPos = target.GetComponent<Transform>().position + offset;
        if(!pauseCharacterTracking){
            rb.MovePosition(desPos);
        } else{
            // Each look at the door lasts about three seconds.
            time += Time.deltaTime;
            print(time);
            rb.MovePosition(door.transform.position);
            if(time > 3.0){
                pauseCharacterTracking = false;
                time = 0;
            }
        }
    }

    public void PauseCharacterTracking(bool pause){
        pauseCharacterTracking = pause;
    }

}
