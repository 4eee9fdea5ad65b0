using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(WaitForSecond());
	
	}
	IEnumerator WaitForSecond()
	{
		yield return new WaitForSeconds(7);
		// Scene index 1 must be the menu in the build settings.
		Application.LoadLevel(1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
