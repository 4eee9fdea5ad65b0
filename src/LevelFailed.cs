/*
 * Runs a per-level countdown and shows the failure panel when it runs out or when this object hits
 * something tagged "Danger". Start picks the starting seconds from LevelController.LevelLoaded,
 * and Update counts down and shows the remaining time. Every failure path makes the player's
 * Rigidbody kinematic, stops the countdown through the shared timeflag, and calls ADManager.Failed
 * at most once per instance, guarded by counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelFailed : MonoBehaviour {

	public GameObject Player;
	/// <summary>
	/// Static, so every instance shares these values; Start sets timeflag, and time for levels 0 to
	/// 30, each time a scene loads.
	/// </summary>
	public static float time	= 0;
	public static bool timeflag = true;
	public Text timer;
	public GameObject FPanel;
	int counter;
	public GameObject explosiveCar;
	Renderer rend;
	
	// Use this for initialization
	void Start () {
		counter = 0;
		Time.timeScale=1;
		Player.GetComponent<Rigidbody>().isKinematic = false;
		timeflag = true;	
	// A LevelLoaded value with no branch below leaves time at its previous static value, which is
	// 0 on first load, so Update fails the level in its first frame.
	if(LevelController.LevelLoaded == 0)
		{
			time = 50.0f;
		}
		
		if(LevelController.LevelLoaded == 1)
		{
			time = 50.0f;
		}

		 if(LevelController.LevelLoaded == 2)
		{
			time = 50.0f;
		}
		 if(LevelController.LevelLoaded == 3)
		{
			time = 50.0f;
		}
		 if(LevelController.LevelLoaded == 4)
		{
			time = 70.0f;
		}
		 if(LevelController.LevelLoaded == 5)
		{
			time = 80.0f;
		}
		 if(LevelController.LevelLoaded == 6)
		{
			time = 70.0f;
		}
		 if(LevelController.LevelLoaded == 7)
		{
			time = 80.0f;
		}
		 if(LevelController.LevelLoaded == 8)
		{
			time = 80.0f;
		}
		 if(LevelController.LevelLoaded == 9)
		{
			time = 90.0f;
		}

		 if(LevelController.LevelLoaded == 10)
		{
			time = 90.0f;
		}
		 if(LevelController.LevelLoaded == 11)
		{
			time = 60.0f;
		}
		 if(LevelController.LevelLoaded == 12)
		{
			time = 50.0f;
		}
		 if(LevelController.LevelLoaded == 13)
		{
			time = 50.0f;
		}
		 if(LevelController.LevelLoaded == 14)
		{
			time = 80.0f;
		}

		 if(LevelController.LevelLoaded == 15)
		{
			time = 80.0f;
		}
		 if(LevelController.LevelLoaded == 16)
		{
			time = 85.0f;
		}
		 if(LevelController.LevelLoaded == 17)
		{
			time = 90f;
		}
		 if(LevelController.LevelLoaded == 18)
		{
			time = 100f;
		}
		 if(LevelController.LevelLoaded == 19)
		{
			time = 100f;
		}

		 if(LevelController.LevelLoaded == 20)
		{
			time = 100f;
		}
		 if(LevelController.LevelLoaded == 21)
		{
			time = 90f;
		}
		 if(LevelController.LevelLoaded == 22)
		{
			time = 80f;
		}
		 if(LevelController.LevelLoaded == 23)
		{
			time = 85f;
		}

		 if(LevelController.LevelLoaded == 24)
		{
			time = 80f;
		}
		 if(LevelController.LevelLoaded == 25)
		{
			time = 70f;
		}
		 if(LevelController.LevelLoaded == 26)
		{
			time = 80f;
		}
		 if(LevelController.LevelLoaded == 27)
		{
			time = 80f;
		}
		 if(LevelController.LevelLoaded == 28)
		{
			time = 80f;
		}

		 if(LevelController.LevelLoaded == 29)
		{
			time = 20f;
		}
		 if(LevelController.LevelLoaded == 30)
		{
			time = 30f;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(timeflag)
		{
			time -= Time.deltaTime;
			// "f0" rounds to whole seconds, so 49.6 shows as 50.
			timer.GetComponent<Text>().text = time.ToString("f0");
		}
		// This check runs every frame even after timeflag is false, so the panel and kinematic
		// flag are set again each frame while counter keeps the ad call to one.
		if(time <= 0)
		{
			timeflag = false;

			FPanel.gameObject.SetActive(true);
			if(counter < 1)
			{
				ADManager.Failed();
				counter += 1;
			}
			Player.GetComponent<Rigidbody>().isKinematic = true;
		}
	}
	void OnCollisionEnter(Collision PCol)
	{
		if(PCol.gameObject.tag == "Danger")
		{
			Instantiate(explosiveCar ,transform.position, transform.rotation);
			Player.GetComponent<Rigidbody>().isKinematic = true;
			FPanel.gameObject.SetActive(true);
			timeflag = false;
			if(counter < 1)
			{
				ADManager.Failed();
				counter += 1;
			}
			// Destroying this object also stops this script's Update.
			Destroy(this.gameObject);
		}

	}
	/// <summary>
	/// Applies the same failure steps as the time-out, after a half-second delay.
	/// </summary>
	IEnumerator waitforFail()
	{
		 yield return new WaitForSeconds(0.5f);
		Player.GetComponent<Rigidbody>().isKinematic = true;
			FPanel.gameObject.SetActive(true);
			timeflag = false;
			if(counter < 1)
			{
				ADManager.Failed();
				counter += 1;
			}

	}

}
