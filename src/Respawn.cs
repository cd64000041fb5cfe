/*
 * Trigger zone that sends the character back to the checkpoint and plays a sound unless the shield
 * flag is set, and pushes the character sideways while a shield is inside.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public Checkpoint_Manager manager;
    public Character character;
    public float deflect_efficiency = 20.0f;
    private bool shield_collide;
    AudioSource audio_source;
    void Start()
    {
        audio_source = GetComponent<AudioSource>();
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag.CompareTo("Shield") == 0){
            Vector2 speedVector = character.getVelocity();
            
            float rad = transform.localEulerAngles.z;
            // The z rotation in degrees becomes radians plus pi. shift_y is always 0 and shift_x
            // ends as 10 times the cosine of the original angle, so z 0 gives (10, 0) and z 180
            // gives (-10, 0).
            rad = rad / 180 * (Mathf.PI) + Mathf.PI;
            float shift_x = Mathf.Cos(rad) * 10.0f - Mathf.Sin(rad) * (0);
            float shift_y = Mathf.Sin(rad) * (0) + Mathf.Cos(rad) * (0);
            shift_x = -1 * shift_x;
            character.setVelocity(new Vector2(shift_x, shift_y));
        } else {
  
            if (!shield_collide){
                audio_source.Play();
                manager.respawn();
                
            }
        }
    }

    public void setShieldCollide(bool state){
        shield_collide = state;
    }
}
