/*
 * Lets the player flip through four car models with left and right buttons, keeping exactly one
 * shown. The buttons only move the private index i, and Update applies it each frame by toggling
 * the four objects and copying i into the static CarSelected.
 */
using UnityEngine;
using UnityEngine.UI;


public class CarController : MonoBehaviour {
    public GameObject C_1;
    public GameObject C_2;
    public GameObject C_3;
    public GameObject C_4;
    /// <summary>
    /// Static, so it survives scene loads, and GamePlay's Awake uses it as an index into its Cars
    /// array.
    /// </summary>
    public static int CarSelected = 0;
    /// <summary>
    /// Starts at 0 whenever this scene loads, so the first Update shows car 0 and resets
    /// CarSelected to 0.
    /// </summary>
    int i;
	// Use this for initialization
    void Start()
    {
        ADManager.ShowBanner(2);
    }
	// Update is called once per frame
	void Update () {
        if (i == 0)
        {
            C_1.gameObject.SetActive(true);
            C_2.gameObject.SetActive(false);
            C_3.gameObject.SetActive(false);
            C_4.gameObject.SetActive(false);
            CarSelected = 0;
        }
        else if (i == 1)
        {
            C_1.gameObject.SetActive(false);
            C_2.gameObject.SetActive(true);
            C_3.gameObject.SetActive(false);
            C_4.gameObject.SetActive(false);
            CarSelected = 1;
        }
        else if (i == 2)
        {
            C_1.gameObject.SetActive(false);
            C_2.gameObject.SetActive(false);
            C_3.gameObject.SetActive(true);
            C_4.gameObject.SetActive(false);
            CarSelected = 2;
        }
        else if (i == 3)
        {
            C_1.gameObject.SetActive(false);
            C_2.gameObject.SetActive(false);
            C_3.gameObject.SetActive(false);
            C_4.gameObject.SetActive(true);
            CarSelected = 3;
        }

	}

    public void btnRight()
    {
        // Stops at 3, the last car: i = 2 steps to 3, and i = 3 stays.
        if(i <= 2)
        {
            i++;
        }
    }
    public void btnLeft()
    {
        if (i >= 1)
        {
            i--;
        }
    }
    public void btnHome()
    {
        ADManager.BackPress();
        Application.LoadLevel("Home");
    }
    public void btnLevels()
    {
        Application.LoadLevel("Levels");
    }
}
