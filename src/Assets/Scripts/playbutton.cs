/*
 * Its click method loads the sticksprint scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play : MonoBehaviour {
    public void click()
    {
        
        SceneManager.LoadScene("sticksprint");
    }
}
