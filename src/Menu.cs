using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The scene named "Game" has to be included in the build settings for this load to work.
    /// </summary>
    public void ToGame()
    {
        SceneManager.LoadScene("Game");
    }
}
