using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    private GameObject InputListener;
    /// <summary>
    /// Must match the three panels added in Awake.
    /// </summary>
    private int NUM_MENU_OPTIONS = 3;
    private int currentSelectedOption;
    private bool changeMenu = true;
    private float curMenuChangeTime = 0;
    /// <summary>
    /// Counted in frames by Update, the same as in the main menu.
    /// </summary>
    private float maxMenuChangeTime = 30;

    private List<GameObject> UIPanels;
    void Awake()
    {
        InputListener = GameObject.Find("InputListener");
        // hook into the canvas 
        UIPanels = new List<GameObject>();
        UIPanels.Add(GameObject.Find("Restart Panel"));
        UIPanels.Add(GameObject.Find("Main Menu Panel"));
        UIPanels.Add(GameObject.Find("Quit Panel"));
        // default color for first choice highlighted in color, rest white
        UIPanels[0].GetComponent<Image>().color = new Color32(253, 95, 230, 255);
        UIPanels[1].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        UIPanels[2].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    // Update is called once per frame
    void Update()
    {
        if (!changeMenu){
            curMenuChangeTime++;
            if (curMenuChangeTime > maxMenuChangeTime){
                curMenuChangeTime = 0;
                changeMenu = true;
            }
        }
    }

    //connect to the input listener, use jump for selecting and up/down for change selection
    void OnEnable(){
        InputListener.GetComponent<InputListener>().onJumpPress += selectChoice;
        InputListener.GetComponent<InputListener>().onVerticalPress += moveSelectedChoice;
    }

    // disconnect from the input listener
    void OnDisable(){
        InputListener.GetComponent<InputListener>().onJumpPress -= selectChoice;
        InputListener.GetComponent<InputListener>().onVerticalPress -= moveSelectedChoice;
    }

    // direction is either +1 or -1 and should only move one choice
    void moveSelectedChoice(float direction){
        if (direction != 0 && changeMenu ){
            // first unhighlight choice that was selected
            UIPanels[currentSelectedOption].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            // Up is positive on the axis, so up moves toward Restart at index 0.
            currentSelectedOption += (int)(-1 * direction);
            if (currentSelectedOption < 0){
                // -1 + 3 = 2 wraps to Quit.
                currentSelectedOption += NUM_MENU_OPTIONS;
            } else {
                // 3 % 3 = 0 wraps to Restart.
                currentSelectedOption %= NUM_MENU_OPTIONS;
            }
            // now highlight the new selection
            UIPanels[currentSelectedOption].GetComponent<Image>().color = new Color32(253, 95, 230, 255);
            changeMenu = false;
            
        }
    }

    void selectChoice(){
        switch(currentSelectedOption){
            case 0:
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case 1:
                SceneManager.LoadScene("MainMenu");
                break;
            case 2:
                Application.Quit();
                break;
            default:
                break;
        }
    }
}
