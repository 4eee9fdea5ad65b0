using UnityEngine;

public class Transformation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Moves 3 units per second along its own forward axis, independent of frame rate.
	transform.Translate(0,0,3 * Time.deltaTime);
	
	}
}
