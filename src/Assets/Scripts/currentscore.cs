using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewBehaviourScript2 : MonoBehaviour {
    

    // Use this for initialization
    void Start () {


	}

	
	// Update is called once per frame
	void Update () {

        
    }
  
}
