using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    private GameObject InputListener;
    /// <summary>
    /// Must match the number of panels added to UIPanels in Awake.
    /// </summary>
    private int NUM_MENU_OPTIONS = 2;
    private int currentSelectedOption;
    private bool changeMenu = true;
    private float curMenuChangeTime = 0;
    /// <summary>
    /// Menu changes are limited by counting frames, not time, so the cooldown is about 30 frames.
    /// </summary>
    private float maxMenuChangeTime = 30;
    //Menu Panels
    private List<GameObject> UIPanels;
    private GameObject creditsPanel;
    void Awake()
    {
        // OnEnable uses this reference, so it is set in Awake, which runs first.
        InputListener = GameObject.Find("InputListener");
        // hook into the canvas 
        UIPanels = new List<GameObject>();
        UIPanels.Add(GameObject.Find("Start Panel"));
        UIPanels.Add(GameObject.Find("Credits Panel"));
        // Reaches the credits panel by child index, so it depends on the order in the hierarchy.
        creditsPanel = transform.GetChild(0).GetChild(1).gameObject;
        // default color for main menu choice start highlighted in color, rest white
        UIPanels[0].GetComponent<Image>().color = new Color32(253, 95, 230, 255);
        UIPanels[1].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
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
            // Up is positive on the axis, so up moves toward index 0.
            currentSelectedOption += (int)(-1 * direction);
            if (currentSelectedOption < 0){
                // Wraps negative indexes: -1 + 2 = 1, so it goes to the last option.
                currentSelectedOption += NUM_MENU_OPTIONS;
            } else {
                // Wraps past the end: 2 % 2 = 0.
                currentSelectedOption %= NUM_MENU_OPTIONS;
            }
            // now highlight the new selection
            UIPanels[currentSelectedOption].GetComponent<Image>().color = new Color32(253, 95, 230, 255);
            // Blocks further moves until Update's cooldown ends, so one held press moves one step
            // per cooldown.
            changeMenu = false;
            
        }
    }

    void selectChoice(){
        // always can load first scence with new game
        switch(currentSelectedOption){
            case 0:
                SceneManager.LoadScene("FINAL");
                break;
            case 1:
                creditsPanel.SetActive(true);
                break;
            default:
                break;
        }
    }
}
