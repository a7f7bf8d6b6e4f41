using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current score as Bird.times / 100.
/// </summary>
public class ScoreCounter : MonoBehaviour {
    Text txt;
    int currentscore;
	// Use this for initialization
	void Start ()
    {
        txt = gameObject.GetComponent<Text>();
        txt.text = "Score : " + currentscore;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Text is set before currentscore is refreshed, so it shows the previous frame's value.
        txt.text = "Score : " + currentscore;
        currentscore = GameObject.Find("walk1").GetComponent<Bird>().times / 100;
    }
}
