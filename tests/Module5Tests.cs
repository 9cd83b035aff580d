/*
 * Exercises module 5's compromise conversations in a scene built by BuildScene. The scene holds a
 * screen fader, a score popup, a finish button bound to the module's score manager, and characters
 * whose fade-callback events record their name in the shared Called list. Tests drive the
 * characters through CharacterConversationManager, Dialogue System sequences or Lua variables, and
 * advance simulated time with Engine. They then assert on the popup, the PDF event arguments, the
 * fade image and the order of callbacks. Called and the static scene references are replaced on
 * every BuildScene call, so each test loads the scene before reading them.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using Strings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Module5Tests : GameTest
{
    /// <summary>
    /// Shared by every test and emptied at the start of each BuildScene.
    /// </summary>
    static readonly List<string> Called = new List<string>(); // characters whose fade called back
    static ScreenFader _fader;
    static ISeeYouModule1.ScorePopup _popup;
    static Button _finish;
    static CharacterConversationManager _characters;

    /// <summary>The Module 5 scene: screen fader, score popup, a finish button scoring the module,
    /// the characters (each fading with a callback), Lukas Novac, the console and the NPC portrait.</summary>
    static void BuildScene(bool withLeon)
    {
        Called.Clear();
        _fader = Make<ScreenFader>("Screen Fader");
        // These timings set the windows the fade test checks: the screen is still covered with no
        // callback at 1.9 s, and the callback has run by 2.1 s.
        _fader.FadeTime = 0.5f;
        _fader.FadeDelayTime = 1f;
        _fader.FadeImage = Make<Image>("Fade Image", _fader.gameObject);
        // The fade image starts hidden; tests read its active flag to tell whether a fade has
        // shown it.
        _fader.FadeImage.gameObject.SetActive(false);

        _popup = Make<ISeeYouModule1.ScorePopup>("Score Popup");
        _popup.PopupPanel = new GameObject("Panel");
        _popup.PopupPanel.transform.SetParent(_popup.transform);
        _popup.HeaderText = Make<Text>("Header", _popup.PopupPanel);
        for (int i = 0; i < 5; i++) _popup.Stars.Add(Make<Image>("Star", _popup.PopupPanel).gameObject);
        for (int i = 0; i < 4; i++) _popup.ScoreTexts.Add(Make<Text>("Score Text", _popup.PopupPanel));
        _popup.PopupPanel.SetActive(false);

        _finish = Make<Button>("Finish");
        // Clicking Finish scores the module through the module 5 ScoreManager; the tests then
        // expect the popup open and the PDF setup event raised.
        _finish.onClick.AddListener(Make<ISeeYouModule5.ScoreManager>("Score Manager").DefineScore);

        _characters = Make<CharacterConversationManager>("Characters");
        var ids = new[] { ECharacters.CiaraOBrien, ECharacters.LeonHerriot, ECharacters.IagoPuga, ECharacters.LukasNovak };
        var names = new[] { "Ciara", "Leon", "Iago", "Lukas Novac" };
        for (int i = 0; i < 4; i++)
        {
            // Skipping Leon shrinks Characters to Ciara and Iago, which changes which fade object
            // the sequencer test reaches.
            if (i == 1 && !withLeon) continue;
            // Copied into a local so that each listener captures its own name; capturing the
            // shared loop variable would not give that.
            string name = names[i];
            // Lukas Novac, the fourth entry, is made at top level and never added to Characters,
            // so switching characters never selects him.
            var fade = Make<ScreenFadeCallbackEvent>(name, i < 3 ? _characters.gameObject : null);
            fade.FadeType = EFadeTypes.OutThenIn;
            fade.OnFadeoutComplete.AddListener(() => Called.Add(name));
            // Every fade object also carries a compromise event tagged with its character id.
            fade.gameObject.AddComponent<CharacterCompromiseEvent>().CharacterId = ids[i];
            if (i < 3) _characters.Characters.Add(fade.gameObject);
        }

        // The console and portrait images are found by name in the ActorFade test.
        Make<Image>("Console");
        Make<Image>("NPC Portrait Image");
    }

    static void Load(bool withLeon = true)
    {
        // BuildScene runs as the level's builder, so the scene and every static reference are
        // rebuilt on each load.
        LoadLevel(ELevel.CompromiseConversations, () => BuildScene(withLeon));
    }

    [Theory]
    [InlineData(true, true, true, 5)]
    [InlineData(false, false, false, 1)]
    [InlineData(false, true, false, 2)]
    public void ConversationOutcomesScoreTheModule(bool ciara, bool leon, bool iago, int stars)
    {
        int pdfStars = 0;
        // Keeps only the handler's first argument, the star count.
        Events.PDF.PdfSetupHandler pdf = (s, a, b, c, d) => pdfStars = s;
        Events.PDF.OnPdfSetup += pdf;
        Load();
        var appeased = new[] { ciara, leon, iago };
        for (int i = 0; i < 3; i++)
        {
            // Makes each character active before its own compromise event logs whether that
            // character was appeased.
            _characters.SwitchActiveCharacter(i);
            _characters.ActiveCharacter.GetComponent<CharacterCompromiseEvent>().LogCharacterState(appeased[i]);
        }
        _finish.onClick.Invoke();
        Events.PDF.OnPdfSetup -= pdf;

        // Index 0 is unused, so feedback[stars] maps a star count of 1 to 5 straight onto
        // ScoreResult1 to ScoreResult5. With all three characters appeased, that is five stars and
        // ScoreResult5.
        var feedback = new[] { null, CompromiseOverallFeedback.ScoreResult1, CompromiseOverallFeedback.ScoreResult2,
            CompromiseOverallFeedback.ScoreResult3, CompromiseOverallFeedback.ScoreResult4, CompromiseOverallFeedback.ScoreResult5 };
        Assert.True(_popup.PopupPanel.activeSelf);
        Assert.Equal(PopupTextStrings.ScoreHeader, _popup.HeaderText.text);
        Assert.NotEmpty(_popup.HeaderText.text);
        Assert.Equal(stars, _popup.Stars.Count(s => s.activeSelf));
        Assert.Equal(stars, pdfStars);
        // The popup texts are one happy or sad line per character in the order Ciara, Leon, Iago,
        // followed by the overall feedback.
        Assert.Equal(new[]
        {
            ciara ? CharacterHappy.CiaraHappy : CharacterHappy.CiaraSad,
            leon ? CharacterHappy.LeonHappy : CharacterHappy.LeonSad,
            iago ? CharacterHappy.IagoHappy : CharacterHappy.IagoSad,
            feedback[stars],
        }, _popup.ScoreTexts.Select(t => t.text));
    }

    [Theory]
    [InlineData(EFadeTypes.Out, true)]
    [InlineData(EFadeTypes.OutThenIn, false)]
    public void FadeCallsBackOnceWhenTheScreenIsCovered(EFadeTypes type, bool imageShownAtEnd)
    {
        Load();
        var ciara = GameObject.Find("Ciara").GetComponent<ScreenFadeCallbackEvent>();
        // Ciara's fade type is overridden for each case: Out leaves the image shown at the end,
        // while OutThenIn hides it again.
        ciara.FadeType = type;
        var plain = Make<ScreenFadeEvent>("Plain Fade");
        plain.FadeType = type;
        CanvasRenderer image = _fader.FadeImage.canvasRenderer;

        // By 1.9 s the screen is fully covered but no callback has run; within the next 0.2 s it
        // has run exactly once.
        ciara.ScreenFade();
        Engine.Run(1.9f);
        Assert.Empty(Called);
        Assert.True(_fader.FadeImage.gameObject.activeSelf);
        Assert.Equal(1f, image.GetAlpha());
        Engine.Run(0.2f);
        Assert.Equal(new[] { "Ciara" }, Called);
        Engine.Run(3f);
        Assert.Equal(imageShownAtEnd, _fader.FadeImage.gameObject.activeSelf);

        // a later fade without callback runs, and the callback's listener is gone
        plain.ScreenFade();
        Engine.Run(1.1f);
        Assert.True(image.GetAlpha() < 1f);
        Engine.Run(4f);
        Assert.Single(Called);
    }

    [Theory]
    [InlineData("ConversationFade(true)", true, "Iago")]
    [InlineData("WarehouseFade(true)", true, "Leon")]
    [InlineData("WarehouseFade(true)", false, "Lukas Novac")]
    [InlineData("ConversationFade(false)", true, null)]
    public void SequencerCommandsFadeThroughTheirCharacter(string sequence, bool withLeon, string caller)
    {
        Load(withLeon);
        // The last entry is Iago whether or not Leon is present. ConversationFade therefore calls
        // back through Iago, while WarehouseFade goes to Leon or, without him, to Lukas Novac.
        _characters.SwitchActiveCharacter(_characters.Characters.Count - 1);

        DialogueManager.PlaySequence(sequence);
        Engine.Run(2.5f);

        // A false argument is expected to skip the fade entirely, with no callback and the fade
        // image left hidden.
        Assert.Equal(caller == null ? new string[0] : new[] { caller }, Called);
        Assert.Equal(caller != null, _fader.FadeImage.gameObject.activeSelf);
    }

    [Fact]
    public void ActorFadeBringsTheConsoleInAndThePortraitOut()
    {
        Load();
        CanvasRenderer console = GameObject.Find("Console").GetComponent<Image>().canvasRenderer;
        CanvasRenderer npc = GameObject.Find("NPC Portrait Image").GetComponent<Image>().canvasRenderer;

        DialogueManager.PlaySequence("ActorFade(false)");
        // After a single frame, ActorFade(false) must have left no SequencerCommand component
        // behind.
        Engine.Frame();
        Assert.Null(GameObject.Find("Dialogue Manager").GetComponent<PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommand>());
        DialogueManager.PlaySequence("ActorFade(true)");
        // After 0.3 s both alphas are mid-transition; after another 0.5 s the console is fully
        // shown and the portrait fully transparent.
        Engine.Run(0.3f);
        Assert.InRange(console.GetAlpha(), 0.1f, 0.9f);
        Assert.InRange(npc.GetAlpha(), 0.1f, 0.9f);
        Engine.Run(0.5f);
        Assert.Equal(1f, console.GetAlpha());
        Assert.Equal(0f, npc.GetAlpha());
    }

    [Fact]
    public void LuaWatchFiresOnlyWhenTheValueChanges()
    {
        // Sets the variable before the watch exists, so the watch starts from false and only later
        // assignments count.
        Lua.Run("Variable['CiaraAppeased'] = false");
        int fired = 0;
        LoadLevel(ELevel.CompromiseConversations, () =>
        {
            BuildScene(true);
            var watch = Make<WatchLuaValue>("Ciara Watch");
            watch.luaExpression = "Variable['CiaraAppeased']";
            watch.watchFrequency = LuaWatchFrequency.EveryUpdate;
            watch.OnValueChangedEvent.AddListener(() => fired++);
        });

        Lua.Run("Variable['CiaraAppeased'] = true");
        Engine.Frame(2);
        Assert.Equal(1, fired);
        // Writing the same value again must not fire; only the switch back to false fires a second
        // time.
        Lua.Run("Variable['CiaraAppeased'] = true");
        Engine.Frame(2);
        Assert.Equal(1, fired);
        Lua.Run("Variable['CiaraAppeased'] = false");
        Engine.Frame(2);
        Assert.Equal(2, fired);
    }
}
