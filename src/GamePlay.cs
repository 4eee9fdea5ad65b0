/*
 * Builds a play scene from choices made in earlier scenes and handles the pause, retry and
 * navigation buttons. Awake activates the level and car at the static indices LevelLoaded and
 * CarSelected and places Player at that level's start pose. Pause and resume toggle the player's
 * rigidbody kinematic state and LevelFailed.timeflag.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class GamePlay : MonoBehaviour
{
    public GameObject[] Levels;
    public GameObject[] Cars;
    public Vector3[] PlayerPosition;
    public Quaternion[] PlayerRotation;
    public Transform Player;
    public GameObject PPanel;
    public bool timeflag = true;
    // Use this for initialization
	void Start () {
        ADManager.ShowBanner(2);
        Player = GameObject.Find("Player").transform;
        // Restores normal speed, since LevelComplete leaves timeScale at 0.2 and that value
        // carries over scene loads.
        Time.timeScale = 1;
	}
    void Awake()
    {
        Levels[LevelController.LevelLoaded].gameObject.SetActive(true);
        Cars[CarController.CarSelected].gameObject.SetActive(true);
        Player.transform.position = PlayerPosition[LevelController.LevelLoaded];
        // Only the stored x, y and z are read and treated as Euler angles in degrees, so the array
        // holds angles rather than a true quaternion.
        Player.transform.rotation = Quaternion.Euler(PlayerRotation[LevelController.LevelLoaded].x, PlayerRotation[LevelController.LevelLoaded].y, PlayerRotation[LevelController.LevelLoaded].z);
        
    }

    public void btnPuse()
    {
        ADManager.Paused();
        PPanel.gameObject.SetActive(true);
        Player.GetComponent<Rigidbody>().isKinematic = true;
        LevelFailed.timeflag = false;
    }
    public void btnResume()
    {
        Player.GetComponent<Rigidbody>().isKinematic = false;
        PPanel.gameObject.SetActive(false);
        LevelFailed.timeflag = true;
       
    }
    public void btnRetry()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void btnLevels()
    {
        Application.LoadLevel("Levels");
    }
    public void btnHome()
    {
        ADManager.ShowBanner(2);
        ADManager.showInterstitial = true;
        Application.LoadLevel("Home");
    }
}
