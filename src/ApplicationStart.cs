/*
 * Waits until the end of the first frame, then loads LevelToStart through LevelLoader while
 * keeping the current scene.
 */
using UnityEngine;

public class ApplicationStart : MonoBehaviour
{
    public ELevel LevelToStart;

    private System.Collections.IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        yield return LevelLoader.LoadLevel(LevelToStart, false);
    }
}
