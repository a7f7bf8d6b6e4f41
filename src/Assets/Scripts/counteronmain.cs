using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Bird.highScore from "walk1", divided by 100 to match the score's units.
/// </summary>
public class MainHighScoreCounter : MonoBehaviour {
    Text txt;
    int highscore;
    // Use this for initialization
    void Start()
    {
        txt = gameObject.GetComponent<Text>();
        txt.text = "HighScore : ";
    }

    // Update is called once per frame
    void Update()
    {
        highscore = GameObject.Find("walk1").GetComponent<Bird>().highScore / 100;
        txt.text = "HighScore : " + highscore;
    }
}
