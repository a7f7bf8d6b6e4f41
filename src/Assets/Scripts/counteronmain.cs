using UnityEngine;
using UnityEngine.UI;

public class MainHighScoreCounter : MonoBehaviour {
    Text txt;
    int currentscore;
    // Use this for initialization
    void Start()
    {
        txt = gameObject.GetComponent<Text>();
        txt.text = "HighScore : ";
    }

    // Update is called once per frame
    void Update()
    {
        currentscore = GameObject.Find("walk1").GetComponent<Bird>().currentScore / 100;
        txt.text = "HighScore : " + currentscore;
    }
}
