/*
 * Keeps the respawn point for the assigned character, starting at (spawn_x, spawn_y) and moved on
 * by setLocation; respawn puts the character there and stops it.
 */
using UnityEngine;
// control character restart point, contain restart point
public class Checkpoint_Manager : MonoBehaviour
{
    public float spawn_x = 1;
    public float spawn_y;
    public GameObject character;
    private float spawn_z;
    private Vector3 spawnLocation;
    private int spawn_id;
    void Start()
    {
        spawnLocation = new Vector3(spawn_x, spawn_y, spawn_z);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A checkpoint is taken only if its id is above the last one or reorder is set; at id 2, id 1
    /// is ignored and id 3 moves the spawn.
    /// </summary>
    public void setLocation(float x, float y, int id, bool reorder = false){
        if (reorder || id > spawn_id){
            spawnLocation = new Vector3(x, y, spawn_z);
            spawn_id = id;
        }
    }

    public void respawn() {
        character.transform.position = spawnLocation;
        character.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }

}
