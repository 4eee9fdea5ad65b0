using UnityEngine;
using UnityEngine.UI;

public class PanelController : MonoBehaviour {
public GameObject EPanel;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FB()
	{
		Application.OpenURL("https://www.facebook.com/ExampleStudio/");
	}
		
	public void Twtr()
	{
		Application.OpenURL("https://twitter.com/examplestudio");
	}

	public void btnPlay()
	{
		// Loads the next scene in build order, so the car select scene must directly follow this one.
		Application.LoadLevel(Application.loadedLevel+1);
	}

	public void btnYes()
	{
		Application.Quit();
	}

	public void btnNo()
	{
		EPanel.gameObject.SetActive(false);
	}

	public void btnExit()
	{	
		// Notifies the ad manager before showing the exit confirmation panel.
		ADManager.BackPress();
		EPanel.gameObject.SetActive(true);
	}

	public void btnRateus()
	{
		ADManager.RateUS();
	}

	public void btnMore()
	{
		ADManager.MoreGameDortaRa();
	}
}
