/*
 * Optionally clears user data through Events.Data, then loads LevelToLoad and unloads the current
 * level.
 */
using UnityEngine;

public class EndGameSession : MonoBehaviour
{
    public ELevel LevelToLoad;
    public bool ClearUserData;

    public void EndGame()
    {
        if (ClearUserData)
            Events.Data.ClearUserData();
        LevelLoader.LoadLevel(LevelToLoad, true);
    }
}
