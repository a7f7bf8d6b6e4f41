using UnityEngine;
using UnityEngine.UI;

public class HighScoreCounter : MonoBehaviour
{
    Text txt;
    // Use this for initialization
    void Start()
    {
        txt = gameObject.GetComponent<Text>();
        txt.text = "HighScore : ";
    }

    // Update is called once per frame
    void Update()
    {


        // Reads hs straight from PlayerPrefs, so no Bird is needed here; divided by 100.
        txt.text = "HighScore : " + PlayerPrefs.GetInt("hs") / 100;


    }
}
