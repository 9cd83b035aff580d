/*
 * When EnableCheats is set, pressing the 1 key logs an error-level notice and loads SkipToLevel,
 * unloading the current level by default.
 */
using UnityEngine;

public class GameCheats : MonoBehaviour {

    public bool EnableCheats;
    public ELevel SkipToLevel;

    private void Update()
    {
        if (!EnableCheats)
            return;
        
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            Debug.LogError(string.Format("CHEAT ENABLED! - LOADING LEVEL {0}", SkipToLevel));
            LevelLoader.LoadLevel(SkipToLevel);
        }
    }
}
