/*
 * Moves the object up and down between its starting height and distance above it, by speed times
 * distance every frame, not scaled by frame time.
 */
using UnityEngine;

public class Elevator : MonoBehaviour
{
    public float distance = 1;
    public float speed = 0.1f;
    private float minHeight;
    private float maxHeight;
    private bool up = true;
    void Start()
    {
        minHeight = transform.position.y;
        maxHeight = minHeight + distance;
    }

    // Update is called once per frame
    void Update()
    {
        if (up){

            transform.position = new Vector3(transform.position.x, transform.position.y + (speed * distance), transform.position.z);
        } else {
            transform.position = new Vector3(transform.position.x, transform.position.y - (speed* distance), transform.position.z);
        }
        // The direction flips only after a bound is passed, so with distance 1 and speed 0.1 the
        // top is about 1.1 above the start.
        if (transform.position.y > maxHeight) {
            up = false;
        } else if (transform.position.y < minHeight){
            up = true;
        }
    }
}
