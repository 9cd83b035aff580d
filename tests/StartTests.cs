/*
 * Covers start-up and shared services: booting into the title screen through a loading scene, menu
 * buttons and LoadLevel components changing levels, EndGameSession wiping every module's
 * DataManager, the cheat key, and localisation. Level state is read from LevelLoader's current,
 * last and name properties. Engine is stepped frame by frame wherever a load completes over
 * several frames.
 */
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void BootLandsOnTheTitleScreenThroughLoading()
    {
        bool loadingShown = false;
        Engine.Reset();
        // The Loading scene's builder only records that it ran, which shows that Boot.Start passes
        // through it on the way to the title screen.
        Engine.RegisterScene("Loading", () => loadingShown = true);
        Boot.Start();

        Assert.True(loadingShown);
        Assert.Equal(ELevel.TitleScreen, LevelLoader.CurrentLevel);
        // On a fresh boot, no level came before the title screen.
        Assert.Equal(ELevel.None, LevelLoader.LastLevel);
        Assert.Equal("TitleScreen", LevelLoader.CurrentLevelName);
        Assert.Equal("ISeeYou", Strings.TitleScreen.MainTitle);
        Assert.Equal("Play", GameObject.Find("Play").GetComponentInChildren<Text>().text);
        Assert.Equal("Exit", GameObject.Find("Exit").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void MenuButtonsLoadTheirLevelsAndQuit()
    {
        GameObject.Find("Play").GetComponent<Button>().onClick.Invoke();
        // Play starts a load, and RunUntil steps frames until the title screen's Play button no
        // longer exists.
        Assert.True(Engine.RunUntil(() => GameObject.Find("Play") == null));
        Assert.Equal(ELevel.Intro, LevelLoader.CurrentLevel);
        Assert.Equal(ELevel.TitleScreen, LevelLoader.LastLevel);

        var loader = Make<LoadLevel>("Next");
        loader.LevelToLoad = ELevel.HotSpotMap;
        loader.LoadTheLevel();
        // A LoadLevel component is expected to finish its load within three frames.
        Engine.Frame(3);
        Assert.Equal("HotSpotMap", LevelLoader.CurrentLevelName);

        // Resets and boots again so the Exit button of a fresh title screen can be pressed.
        Engine.Reset();
        Boot.Start();
        GameObject.Find("Exit").GetComponent<Button>().onClick.Invoke();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EndGameSessionClearsEveryModulesDataWhenAsked()
    {
        // Records one entry in each of the five modules' data, so the wipe below can be checked
        // for all of them.
        Events.Location.ViewedLocation(ELocationIds.LocationA);
        Events.Conversation.SelectedConversationChoice(EIntroChoices.Island);
        Events.Factory.FactoryAction(EFactoryActions.Cut3);
        Events.TaskPrioritisation.ConfirmTaskPrioritisation(10, 45, new System.Collections.Generic.List<ETaskIDs> { ETaskIDs.TaskA });
        Events.Compromise.CharacterCompromise(ECharacters.IagoPuga, true);
        var master = GameObject.Find("ApplicationMaster");

        // ClearUserData is left false, so the location entry must survive EndGame.
        var keep = Make<EndGameSession>("Keep");
        keep.LevelToLoad = ELevel.TitleScreen2;
        keep.EndGame();
        Assert.True(master.GetComponentInChildren<ISeeYouModule1.DataManager>().LocationLog[ELocationIds.LocationA]);

        var end = Make<EndGameSession>("End");
        end.ClearUserData = true;
        end.LevelToLoad = ELevel.TitleScreen;
        end.EndGame();
        // Three frames let the requested title screen finish loading before the checks run.
        Engine.Frame(3);

        Assert.Equal(ELevel.TitleScreen, LevelLoader.CurrentLevel);
        Assert.False(master.GetComponentInChildren<ISeeYouModule1.DataManager>().LocationLog[ELocationIds.LocationA]);
        Assert.False(master.GetComponentInChildren<ISeeYouModule2.DataManager>().IntroChoices[EIntroChoices.Island]);
        Assert.Equal(0, master.GetComponentInChildren<ISeeYouModule3.DataManager>().ActionsTaken[EFactoryActions.Cut3]);
        Assert.Empty(master.GetComponentInChildren<ISeeYouModule4.DataManager>().TaskPrioritisationOrder);
        Assert.False(master.GetComponentInChildren<ISeeYouModule5.DataManager>().CharactersAppeased[ECharacters.IagoPuga]);
    }

    [Theory]
    [InlineData(false, ELevel.TitleScreen)]
    [InlineData(true, ELevel.Factory)]
    public void CheatKeyOneSkipsOnlyWhenEnabled(bool enabled, ELevel expected)
    {
        var cheats = Make<GameCheats>("Cheats");
        cheats.EnableCheats = enabled;
        cheats.SkipToLevel = ELevel.Factory;

        // Alpha1 is the skip key; the level changes to SkipToLevel only when cheats are enabled.
        Engine.PressKey(KeyCode.Alpha1);
        Engine.Frame(4);

        Assert.Equal(expected, LevelLoader.CurrentLevel);
    }

    [Theory]
    [InlineData(false, ELanguages.enLOL, "ISeeYou", "Play")]
    [InlineData(true, ELanguages.test, "ISeeYou", "Play")]
    [InlineData(true, ELanguages.enLOL, "I CAN HAZ SEE U", "PLAY NAO")]
    public void LanguageComesFromTheSheetWithEnglishForEmptyCells(bool overrideLanguage, ELanguages language, string title, string play)
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // The manager sets itself up when its object is activated, so the culture and the override
        // fields must be in place before SetActive(true); the original culture is restored
        // straight after.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        var localisation = new GameObject("Localisation");
        localisation.SetActive(false);
        var manager = localisation.AddComponent<LocalisationManager>();
        manager.OverrideSystemLanguage = overrideLanguage;
        manager.SelectedLanguage = language;
        localisation.SetActive(true);
        Thread.CurrentThread.CurrentCulture = culture;

        // No override gives English even with en-LOL selected, and the test language falls back to
        // English. With en-LOL the title and Play change, but Continue stays English in every
        // case.
        Assert.Equal(title, Strings.TitleScreen.MainTitle);
        Assert.Equal(play, Strings.Buttons.PlayButton);
        Assert.Equal("Continue", Strings.Buttons.ContinueButton);
        // Only these two language codes are reported as available, in this order.
        Assert.Equal(new[] { "en-GB", "en-LOL" }, LocalisationManager.GetAvailableLanguages());
    }
}
