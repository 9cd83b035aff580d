/*
 * Persistent loader that switches levels by scene name. The static LoadLevel records the previous
 * and new level and resolves the new level's name from the table built in Awake. It then loads the
 * Loading scene, followed by the target scene. Both loads run through CoroutineController on this
 * persistent object. Awake must run before any static call, because it sets the shared controller
 * and instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public static ELevel CurrentLevel;
    public static string CurrentLevelName;
    public static ELevel LastLevel;

    //LEVELS
    public Dictionary<ELevel, GameObject> DebugELevelContainers;
    public Dictionary<ELevel, string> DebugELevelNames;

    // EVENT PREFABS
    public GameObject LevelSpawner;

    /// <summary>
    /// Taken from the same GameObject in Awake, so LoadLevel fails if that component is missing.
    /// </summary>
    static CoroutineController coroutine;

    //Used simply to get a  coroutine controller in a static function.
    static LevelLoader thisLoader;

    //Private Properties
    AsyncOperation _op;

    private void Awake()
    {
        // Keeps the loader and its controller alive across the scene replacements it triggers.
        DontDestroyOnLoad(gameObject);

        LastLevel = ELevel.None;
        CurrentLevel = ELevel.None;

        coroutine = GetComponent<CoroutineController>();
        thisLoader = this;

        SetupLevelNames();
    }

    private void SetupLevelNames()
    {
        DebugELevelContainers = new Dictionary<ELevel, GameObject>();
        DebugELevelNames = new Dictionary<ELevel, string>();

        // Each ELevel that is loaded needs an entry here, because _AddLevelToScene indexes this
        // table and throws for an unregistered level.
        DebugELevelNames.Add(ELevel.None, string.Empty);
        DebugELevelNames.Add(ELevel.Loading, Strings.LevelNames.Loading);
        DebugELevelNames.Add(ELevel.TitleScreen, Strings.LevelNames.TitleScreen);     
        DebugELevelNames.Add(ELevel.Intro, Strings.LevelNames.Intro);
        DebugELevelNames.Add(ELevel.HotSpotMap, Strings.LevelNames.HotSpotMap);

        DebugELevelNames.Add(ELevel.TitleScreen2, Strings.LevelNames.TitleScreen2);
        DebugELevelNames.Add(ELevel.Intro2, Strings.LevelNames.Intro2);
        DebugELevelNames.Add(ELevel.OfficeMap, Strings.LevelNames.OfficeMap);

        DebugELevelNames.Add(ELevel.TitleScreen3, Strings.LevelNames.TitleScreen3);
        DebugELevelNames.Add(ELevel.Intro3, Strings.LevelNames.Intro3);
        DebugELevelNames.Add(ELevel.Factory, Strings.LevelNames.Factory);

        DebugELevelNames.Add(ELevel.TitleScreen4, Strings.LevelNames.TitleScreen4);
        DebugELevelNames.Add(ELevel.Intro4, Strings.LevelNames.Intro4);
        DebugELevelNames.Add(ELevel.GanttManagement, Strings.LevelNames.GanttManagement);

        DebugELevelNames.Add(ELevel.TitleScreen5, Strings.LevelNames.TitleScreen5);
        DebugELevelNames.Add(ELevel.Intro5, Strings.LevelNames.Intro5);
        DebugELevelNames.Add(ELevel.CompromiseConversations, Strings.LevelNames.CompromiseConversations);
    }

    public static Coroutine LoadLevel(ELevel level, bool unloadCurrent = true)
    {
        // Returns the outer coroutine, so callers such as ApplicationStart can yield on it until
        // both scene loads finish.
        return coroutine.Run(thisLoader._LoadLevel(level, unloadCurrent));
    }

    public IEnumerator _LoadLevel(ELevel level, bool unloadCurrent = false)
    {
        LastLevel = CurrentLevel;
        CurrentLevel = level;

        // Picks the matching name; if no key matches, CurrentLevelName keeps the previous level's
        // name.
        foreach (KeyValuePair<ELevel, string> debugELevelName in DebugELevelNames.Where(debugELevelName => CurrentLevel == debugELevelName.Key))
        {
            CurrentLevelName = debugELevelName.Value;
        }

        // The Loading scene is shown first and is then replaced by the target scene once that
        // scene has loaded.
        yield return coroutine.Run(_AddLevelToScene(ELevel.Loading));
        yield return coroutine.Run(_AddLevelToScene(level));
    }

    private IEnumerator _AddLevelToScene(ELevel level)
    {
        // Loads the scene by its registered name, and the operation is yielded until it completes.
        _op = Application.LoadLevelAsync(DebugELevelNames[level]);
        yield return _op;
    }
}
