using UnityEngine;

/// <summary>
/// Scrolls a ground piece left at a fixed 0.5 units per second.
/// </summary>
public class GroundScroller : MonoBehaviour {

    // Use this for initialization
    void Start () {
       

    }
	
	// Update is called once per frame
	void Update () {

        if (GameObject.Find("walk1").GetComponent<Bird>().running)
        {
            transform.Translate(Vector3.left * Time.deltaTime * 0.5f);
            if (transform.position.x <= -11)
            {


                // Wraps a piece 159.5 units ahead, from -11 to 148.5.
                transform.position = new Vector3(148.5f, 0, 0);

            }
        }
    }
}
