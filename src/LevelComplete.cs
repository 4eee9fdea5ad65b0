/*
 * Ends a level when an object named Cube enters this trigger. The trigger is disabled and time
 * slows to a fifth of normal speed. After a delay the completion panel shows, the player freezes,
 * the next level unlocks if this was the newest one, and LevelLoaded advances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    public GameObject LcPanel;
    public GameObject Player;
    int Counter;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        

	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Cube")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            
            Time.timeScale = 0.2f;
            StartCoroutine(waitforFinish());
        }
    }
    IEnumerator waitforFinish()
    {
        // Uses scaled time, so at a timeScale of 0.2 this takes about 2.5 real seconds.
        yield return new WaitForSeconds(.5f); 
        LcPanel.gameObject.SetActive(true);
        LevelFailed.timeflag = false;
        Player.GetComponent<Rigidbody>().isKinematic = true;
        // Lets the unlock and advance run only once per scene load.
        if (Counter < 1)
        {
            ADManager.Cleared();
            if (LevelController.LevelLoaded == PlayerPrefs.GetInt("UnlockLevel"))
            {
                PlayerPrefs.SetInt("UnlockLevel", LevelController.LevelLoaded + 1);
            }
            LevelController.LevelLoaded += 1;
            Counter += 1;
        }
        
      
    
    }
    public void btnNext()
    {
        Application.LoadLevel("Levels");
    }
}
