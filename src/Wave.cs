using UnityEngine;

public class Wave : MonoBehaviour {
    public Character character;
    public GameObject shield;
    AudioSource audio_source;
    Vector3 location;
    Vector3 shield_position;
    public AudioClip waveSound;
    public AudioClip surfWaveSound;

    float t = 0; //current time
    public float magnitude = 5.0f; //magnitude of the knockback on shield
    public float frequency = 1.0f; //frequency of the knockback on the shield 
    public float decayRate = -1.0f; //if the knockback on shield becomes weaker over distance
    public float ratio_normal = 0.5f;
    public float max_scale = 5.0f;
    // Use this for initialization
    void Start () {
        // The wave centre is taken once at start, so moving the wave object later does not move
        // the push origin.
        location = this.transform.position;
        audio_source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
        t += Time.deltaTime;

        // Scale grows as frequency * max_scale * t, so it reaches max_scale after 1/frequency
        // seconds; e.g. frequency 1, max_scale 5 gives a full pulse each second, then the wave
        // restarts at zero scale with the wave sound. Frequency zero never restarts.
        if (frequency * max_scale * t > max_scale){
            t = 0.0f;
            this.audio_source.Stop();
            this.audio_source.clip = this.waveSound;
            this.audio_source.Play();
        }
        transform.localScale = new Vector3 (frequency * max_scale * t, frequency * max_scale * t, transform.localScale.z);

    }


    private void OnTriggerEnter2D (Collider2D other) {
        this.audio_source.clip = this.surfWaveSound;
        this.audio_source.Play();
    }

    //Called when the other has a Trigger touching the attached game object's Trigger
    private void OnTriggerStay2D (Collider2D other) {

        //Apply force to shield only
        shield_position = this.shield.transform.position;
        Vector3 vector = shield_position - location;
        vector.Normalize();

        //the current wave position multiply by rotation matrix decides the player's shield normal
        float normal_x = 1.0f;
        float normal_y = 0.0f;
        float rotated_x = Mathf.Cos(character.GetRadian()) * normal_x - Mathf.Sin(character.GetRadian()) * normal_y;
        normal_y = Mathf.Sin(character.GetRadian()) * normal_x + Mathf.Cos(character.GetRadian()) * normal_y;
        normal_x = rotated_x;
        normal_x = - normal_x;
        // Above the wave centre the normal is kept pointing upward so the push cannot drive the
        // shield down into the wave.
        if (shield_position.y - location.y > 0 && normal_y < 0){
            normal_y = Mathf.Abs(normal_y);
        }

        Vector3 normal_vector = new Vector3(normal_x, normal_y, 0.0f);
        float magnitude_ = getMagnitude(shield_position);
        // Blends the radial push with the shield normal; ratio_normal 0.5 splits the magnitude
        // evenly, 0 pushes purely outward, 1 purely along the normal.
        vector = vector * magnitude_ * (1-ratio_normal) + normal_vector * magnitude_ * ratio_normal;
        
       
        // The push goes to the Character found in the touching object's parents; a collider with
        // none there fails on null.
        other.gameObject.GetComponentInParent<Character>().AddWaveVelocity(new Vector2(vector.x, vector.y));
       
    }

    public float getMagnitude(Vector3 position) {
        float r = Vector3.Distance(location, position);
        // Exponential falloff: with magnitude 5 and decayRate -1, a shield 2 units from the centre
        // gets 5 * e^-2, about 0.68. A positive decayRate would grow with distance.
        return magnitude * Mathf.Exp(decayRate * r);
    }

}
