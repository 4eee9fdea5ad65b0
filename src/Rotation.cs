using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Only an object named exactly "Ferari" spins the opposite way; everything else turns 180
	// degrees per second forward.
	if(gameObject.name=="Ferari")
	{
		gameObject.transform.Rotate(-180 * Time.deltaTime, 0, 0);
	}
	else
	{
		gameObject.transform.Rotate(180 * Time.deltaTime, 0, 0);
	}
	
	}
}
