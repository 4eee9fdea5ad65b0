using UnityEngine;

public class LevelController : MonoBehaviour {
    public static int LevelLoaded = 0;

    public void btnLevel(int level)
    {
        // Level 0 is always open; UnlockLevel is the highest opened since.
        if (level <= PlayerPrefs.GetInt("UnlockLevel"))
        {
            LevelLoaded = level;
            Application.LoadLevel("GamePlay");
        }
    }
}
