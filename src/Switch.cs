using UnityEngine;
// switch to open doors, will animate after 1 second
public class Switch : MonoBehaviour
{
    public CameraPhyicalMovement mainCamera;
    private bool isSwitchOn;
    private AudioSource switchSound;
    private Animator anim;
    /// <summary>
    /// Only the first Door found in the scene is controlled.
    /// </summary>
    private Door door;
    private float time;
    // Start is called before the first frame update
    void Start()
    {
        isSwitchOn = false;
        door = FindObjectOfType<Door>();
        switchSound = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isSwitchOn){
            time += Time.deltaTime;
        }
        // Opens the door one second after the switch is hit; the door.open check makes it happen
        // once.
        if (time > 1.0f && !door.open){
            anim.SetBool("on", true);
            door.open = true;
            // click animation then notify door
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        // Only the first touch counts; the switch stays on.
        if (!isSwitchOn){
            Debug.Log("Collide with switch");
            switchSound.Play();
            // Triggers the camera's look at the door.
            mainCamera.PauseCharacterTracking(true);
            isSwitchOn = true;
        }
    
    }
}
