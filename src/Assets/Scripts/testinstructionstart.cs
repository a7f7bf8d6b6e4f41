/*
 * Returns from the instructions screen to the start scene on any touch or Space press, checked
 * every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class instructionsend : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        foreach (Touch touch in Input.touches)
        {
            if (touch.position.x >= 0)
            {
                SceneManager.LoadScene("start");
            }


        }

        // pressed is local and starts false each frame, so only the frame Space goes down loads
        // the scene.
        bool pressed = false;
        if (Input.GetKeyDown(KeyCode.Space))
        {
            pressed = true;
        }
        if (pressed == true)
        {
            SceneManager.LoadScene("start");
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            pressed = false;
        }

    }
}
