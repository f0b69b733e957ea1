/*
 * Loads scene index 1 two seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class NextLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("LoadScene",2f);
	}
	void LoadScene(){
		SceneManager.LoadScene(1);
	}

}
