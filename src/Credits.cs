using UnityEngine;

public class Credits : MonoBehaviour
{
    private GameObject InputListener;
    void Start()
    {
        InputListener = GameObject.Find("InputListener");
        // Hides the credits panel when the menu key is pressed.
        InputListener.GetComponent<InputListener>().onMenuToggle += hideSelf;
    }

    void hideSelf()
    {
        transform.gameObject.SetActive(false);
    }

    void OnDisable(){
         // Unsubscribes on disable, so after being hidden it will not react again until Start
         // runs, which happens only once.
         InputListener.GetComponent<InputListener>().onMenuToggle -= hideSelf;
    }
}
