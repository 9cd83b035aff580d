// The start of ISeeYou: the host's part only. It builds the game's first scene as Unity would load it,
// runs frames until the level has loaded, prints what the title screen shows, and ends.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Boot
{
    /// <summary>The first scene: the ApplicationMaster that stays loaded, with the music player and one child a module's data.</summary>
    public static void BuildFirstScene()
    {
        var master = new GameObject("ApplicationMaster");
        master.AddComponent<CoroutineController>();
        master.AddComponent<LevelLoader>();
        master.AddComponent<LocalisationManager>();
        master.AddComponent<ApplicationStart>().LevelToStart = ELevel.TitleScreen;
        master.AddComponent<MusicPlayer>().MusicSource = master.AddComponent<AudioSource>();

        new GameObject("Module1", typeof(ISeeYouModule1.DataManager)).transform.SetParent(master.transform);
        new GameObject("Module2", typeof(ISeeYouModule2.DataManager)).transform.SetParent(master.transform);
        new GameObject("Module3", typeof(ISeeYouModule3.DataManager)).transform.SetParent(master.transform);
        new GameObject("Module4", typeof(ISeeYouModule4.DataManager)).transform.SetParent(master.transform);
        new GameObject("Module5", typeof(ISeeYouModule5.DataManager)).transform.SetParent(master.transform);
    }

    /// <summary>The title screen: a Play button that starts the first module, and an Exit button.</summary>
    public static void BuildTitleScreen()
    {
        var play = new GameObject("Play", typeof(Button));
        play.AddComponent<StartGame>().StartingLevel = ELevel.Intro;
        play.GetComponent<Button>().onClick.AddListener(play.GetComponent<StartGame>().StartTheGame);
        new GameObject("Text", typeof(Text)).transform.SetParent(play.transform);

        var exit = new GameObject("Exit", typeof(Button), typeof(ExitGame));
        exit.GetComponent<Button>().onClick.AddListener(exit.GetComponent<ExitGame>().QuitGame);
        new GameObject("Text", typeof(Text)).transform.SetParent(exit.transform);
    }

    /// <summary>Registers the title screen, builds the first scene and runs frames until the title screen is up.</summary>
    public static void Start()
    {
        Engine.RegisterScene(Strings.LevelNames.TitleScreen, BuildTitleScreen);
        Engine.BuildScene(BuildFirstScene);
        Engine.RunUntil(() => GameObject.Find("Play") != null);
        Engine.Frame();
    }
}

public static class Program
{
    public static void Main()
    {
        Boot.Start();

        Console.WriteLine("Level loaded: {0}", LevelLoader.CurrentLevelName);
        Console.WriteLine("Title: {0}", Strings.TitleScreen.MainTitle);
        Console.WriteLine("Buttons: {0} / {1}", GameObject.Find("Play").GetComponentInChildren<Text>().text,
            GameObject.Find("Exit").GetComponentInChildren<Text>().text);
    }
}
