using UnityEngine;

public class Credits : MonoBehaviour
{
    private GameObject InputListener;
    void OnEnable()
    {
        InputListener = GameObject.Find("InputListener");
        // Hides the credits panel when the menu key is pressed, each time it is shown.
        InputListener.GetComponent<InputListener>().onMenuToggle += hideSelf;
    }

    void hideSelf()
    {
        transform.gameObject.SetActive(false);
    }

    void OnDisable(){
         // Unsubscribes on disable; OnEnable subscribes again when the credits are shown.
         InputListener.GetComponent<InputListener>().onMenuToggle -= hideSelf;
    }
}
