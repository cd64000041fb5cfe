/*
 * Tracks one checkpoint. Any collider entering its trigger reports the checkpoint's position and
 * ID to the shared Checkpoint_Manager with a false flag. Only the first entry, while the
 * animator's "check" flag is unset, plays the sound and sets that flag. Holding the number key
 * that matches the ID reports the position with a true flag and then calls respawn.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour {

    /// <summary>
    /// Only IDs 1 to 10 have a key, with key 0 standing for ID 10.
    /// </summary>
    public int checkPoint_ID;//1,2,3,...
    Animator anim;
    public Checkpoint_Manager manager;
    AudioSource switchSound;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        switchSound = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        //test checkpoint with number key
        if ((this.checkPoint_ID == 1 && Input.GetKey(KeyCode.Alpha1)) || (this.checkPoint_ID == 2 && Input.GetKey(KeyCode.Alpha2))
            || (this.checkPoint_ID == 3 && Input.GetKey(KeyCode.Alpha3)) || (this.checkPoint_ID == 4 && Input.GetKey(KeyCode.Alpha4))
            || (this.checkPoint_ID == 5 && Input.GetKey(KeyCode.Alpha5)) || (this.checkPoint_ID == 6 && Input.GetKey(KeyCode.Alpha6))
            || (this.checkPoint_ID == 7 && Input.GetKey(KeyCode.Alpha7)) || (this.checkPoint_ID == 8 && Input.GetKey(KeyCode.Alpha8))
            || (this.checkPoint_ID == 9 && Input.GetKey(KeyCode.Alpha9)) || (this.checkPoint_ID == 10 && Input.GetKey(KeyCode.Alpha0)))
        {
            // GetKey stays true every frame the key is held, so this pair of calls repeats until
            // release.
            manager.setLocation(this.transform.position.x, this.transform.position.y, this.checkPoint_ID, true);
            manager.respawn();
        }
    }

    void OnTriggerEnter2D (Collider2D other) {

        manager.setLocation(this.transform.position.x, this.transform.position.y, this.checkPoint_ID, false);


        // The manager gets the location on every entry, but the sound and animation fire only
        // while "check" is unset.
        if (!anim.GetBool("check"))
        {
            switchSound.Play();
            anim.SetBool("check", true);
        }
    }

    
}
