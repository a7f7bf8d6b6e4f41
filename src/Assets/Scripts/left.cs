/*
 * Scrolls a platform left at the Bird's speeds while the game runs. Past x -10, it reappears at x
 * 10 with a random height of -1 to -3 and a random width of 1 to 4.
 */
using UnityEngine;

public class ObstacleMover : MonoBehaviour {
    float speed;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        speed = GameObject.Find("walk1").GetComponent<Bird>().speeds;
        if (GameObject.Find("walk1").GetComponent<Bird>().running)
        {
            
            System.Random rnd = new System.Random();
            transform.Translate(Vector3.left * Time.deltaTime * speed);

            if (transform.position.x <= -10)
            {
                float value = rnd.Next(1, 4) * -1;
                int shaperand = rnd.Next(1, 5);
                transform.position = new Vector3(10, value, 0);
                transform.localScale = new Vector3(shaperand, 0.5f, 0);
            }

        }
    }
}
