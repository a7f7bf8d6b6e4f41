/*
 * Its click method loads the instructions scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class instructions : MonoBehaviour {

    public void click()
    {
        SceneManager.LoadScene("instructions");
    }
}
