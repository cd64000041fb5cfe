/*
 * Polls Unity's input buttons and axes each frame and passes them to whatever has subscribed to
 * its delegates. One instance survives scene loads; a duplicate found at Awake destroys its own
 * object.
 */
using UnityEngine;
// listener for input buttons and notify other objects on changes
public class InputListener : MonoBehaviour
{
    public delegate void OnHorizontalPress(float axisRaw);
    public delegate void OnVerticalPress(float axisRaw);
    public delegate void OnJumpPress();
    public delegate void OnShieldToggle();
    public delegate void OnMenuToggle();
    public OnHorizontalPress onHorizontalPress;
    public OnHorizontalPress onVerticalPress;
    public OnJumpPress onJumpPress;
    public OnShieldToggle shieldDown;
    public OnShieldToggle shieldUp;
    public OnMenuToggle onMenuToggle;
    private void Awake(){
        DontDestroyOnLoad(this);
        // The count includes this instance, so any count above 1 means another listener already
        // exists.
        if (FindObjectsOfType(GetType()).Length > 1){
            Destroy(gameObject);
        }
    }
    void Update()
    {
        // always check for button presses and notify corresponding objects
        if (Input.GetButtonDown("Jump")){
            if (onJumpPress != null){
                onJumpPress();
            }
        }

        if (Input.GetButtonDown("Shield")){
            if (shieldDown != null){
                shieldDown();
            }
        } else if (Input.GetButtonUp("Shield")){
            if (shieldUp != null){
                shieldUp();
            }
        }

        // Axes are sent every frame even at 0, so subscribers see 0 when nothing is pressed.
        if (onHorizontalPress != null){
            onHorizontalPress(Input.GetAxisRaw("Horizontal"));
        }

        if (onVerticalPress != null){
            onVerticalPress(Input.GetAxisRaw("Vertical"));
        }

        if (Input.GetButtonDown("Menu")) {
            if (onMenuToggle != null){
                onMenuToggle();
            }
        }
    }
}
