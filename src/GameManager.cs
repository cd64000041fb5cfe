using UnityEngine;
// game manager
public class GameManager : MonoBehaviour
{
    private GameObject pauseMenu;
    public GameObject InputManager;
    private bool paused;

    private void Awake()
    {
        // Singleton that survives scene loads; a second copy destroys itself.
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1){
            Destroy(gameObject);
        }
        // Called before the duplicate check takes effect, so a duplicate also subscribes until it
        // is destroyed.
        InputManager.GetComponent<InputListener>().onMenuToggle += togglePauseMenu;
    }

    void OnEnable(){
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += onLevelLoad;
    }

    void OnDisable(){
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= onLevelLoad;
    }

    private void onLevelLoad(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode){
        // The pause menu is looked up again in every scene and starts hidden, and every scene
        // starts unpaused; in scenes without one, toggling does nothing.
        pauseMenu = GameObject.Find("PauseMenuManager");
        if (pauseMenu != null){
            pauseMenu.SetActive(false);
        }
        paused = false;
    }

    void PlayerDied(){

    }

    public bool gameIsPaused(){
        return paused;
    }

    void togglePauseMenu(){
        if (pauseMenu != null){
            if (paused){
                pauseMenu.SetActive(false);
                paused = false;
            } else {
                pauseMenu.SetActive(true);
                paused = true;
            }
        }
    }

}
