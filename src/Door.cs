using UnityEngine;
// door opened by a switch
public class Door : MonoBehaviour
{
    public bool open;

    // Update is called once per frame
    void Update()
    {
        // an open door is hidden, so it no longer blocks the way
        if (open){
            gameObject.SetActive(false);
        }
    }
}
