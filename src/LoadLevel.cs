/*
 * Button hook that loads LevelToLoad through LevelLoader and unloads the current level.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoadLevel : MonoBehaviour {

    public ELevel LevelToLoad;

    public void LoadTheLevel()
    {
        LevelLoader.LoadLevel(LevelToLoad, true);
    }

}
