/*
 * Drives module 2's office scene end to end through button clicks: BuildOffice assembles
 * intro-choice, location, goal-unlock, goal-selection, fader and popup objects under predictable
 * names, PickGoals clicks them in a fixed order, and each test asserts on the resulting popup, PDF
 * event, DataManager or sequencer state. Objects are found later only by name, so the names given
 * in BuildOffice and the strings clicked in the tests must match exactly. Every scene is loaded
 * fresh through LoadLevel, with BuildOffice passed in as the scene builder.
 */
using System;
using System.Linq;
using ISeeYouModule2;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Strings;
using Xunit;
using static UnityEngine.GameObject;
using G = Strings.GoalDefinitionStrings;

public class Module2Tests : GameTest
{
    /// <summary>
    /// Makes a component of type T and attaches a click listener built from it. When T is itself a
    /// Button, that Button takes the listener; otherwise a Button is added beside the component. A
    /// child Text named Label is added so that label lookups have a target.
    /// </summary>
    static T Button<T>(string name, Func<T, UnityAction> click, GameObject parent = null) where T : Component
    {
        var c = Make<T>(name, parent);
        (c as Button ?? c.gameObject.AddComponent<Button>()).onClick.AddListener(click(c));
        Make<Text>("Label", c.gameObject);
        return c;
    }

    /// <summary>
    /// Invokes the click listeners of the object with this name directly, without any pointer
    /// input; a missing object or a missing Button makes the test throw.
    /// </summary>
    static void Click(string name) { Find(name).GetComponent<Button>().onClick.Invoke(); }

    static void BuildOffice()
    {
        foreach (EIntroChoices choice in Enum.GetValues(typeof(EIntroChoices)))
            Button<ConversationChoiceEvent>(choice + "", e => e.LogIntroChoice).IntroId = choice;
        var map = Make<OfficeMap>("OfficeMap");
        foreach (EOfficeLocations id in Enum.GetValues(typeof(EOfficeLocations)))
        {
            var location = Make<OfficeLocation>(id + "", map.gameObject);
            var trigger = Make<ScreenFadeCallbackEvent>("Trigger", location.gameObject);
            // Each location's trigger fades out and then in. Once faded out, it activates an
            // inactive object named Conversation plus the location id, which the fade test later
            // looks for by name.
            location.ConversationTrigger = trigger.gameObject;
            trigger.FadeType = EFadeTypes.OutThenIn;
            var conversation = new GameObject("Conversation" + id);
            conversation.SetActive(false);
            trigger.OnFadeoutComplete.AddListener(() => conversation.SetActive(true));
            Button<Button>("GoTo" + id, b => () => map.MoveToLocation(location));
        }
        Make<ScreenFader>("Fader").FadeImage = Make<Image>("Fade");
        var goals = Make<GoalSelection>("GoalSelection");
        goals.gameObject.SetActive(false);
        foreach (EGoalDefinitions id in Enum.GetValues(typeof(EGoalDefinitions)))
        {
            // Keeps the enum name from index 10 on as the suffix. The buttons become Unlock and
            // Goal plus that suffix, which is what the letters passed to PickGoals must match.
            string letter = (id + "").Substring(10);
            Button<UnlockGoalDefinitionEvent>("Unlock" + letter, e => e.LogGoalAsUnlocked).GoalDefinitionId = id;
            goals.DefinitionButtons.Add(Make<Text>("Goal" + letter, goals.gameObject).gameObject.AddComponent<Button>());
        }
        // Adds three choice slots, matching the three entries the goal-selection fact expects in
        // ChoiceTexts.
        for (int i = 0; i < 3; i++) goals.ChoiceTexts.Add(Make<Text>("Choice", goals.gameObject));
        Button<Button>("OpenGoals", b => () => goals.gameObject.SetActive(true));
        Button<Button>("Confirm", b => goals.ConfirmSelection, goals.gameObject);
        Button<ScoreManager>("Finish", m => m.DefineScore);
        var force = Make<Popup>("ForceGoalSelection");
        force.Type = EPopupTypes.ForceGoalSelection;
        (force.PopupPanel = new GameObject("ForcePanel")).SetActive(false);
        var popup = Make<ISeeYouModule1.ScorePopup>("ScorePopup");
        (popup.PopupPanel = (popup.HeaderText = Make<Text>("Panel")).gameObject).SetActive(false);
        for (int i = 0; i < 5; i++) popup.Stars.Add(new GameObject("Star"));
        for (int i = 0; i < 4; i++) popup.ScoreTexts.Add(Make<Text>("Score", popup.PopupPanel));
    }

    static GoalSelection PickGoals(string unlocks, string picks, string intro = "Deliverables")
    {
        // Order matters here: the intro choice is logged before the unlocks, and the selection
        // panel is opened before goals are picked and confirmed.
        LoadLevel(ELevel.OfficeMap, BuildOffice);
        Click(intro);
        foreach (char c in unlocks) Click("Unlock" + c);
        Click("OpenGoals");
        foreach (char c in picks) Click("Goal" + c);
        Click("Confirm");
        return Find("GoalSelection").GetComponent<GoalSelection>();
    }

    [Theory]
    [InlineData("GoalSetting", "ABEFGHIJK", "ABC", "AAA5")]
    [InlineData("GoalSetting", "ABEFGHIJK", "BAD", "AAB4")]
    [InlineData("Island", "AEF", "DEL", "BBC1")]
    public void ConfirmedGoalsAreScoredInPopupAndPdf(string intro, string unlocks, string picks, string results)
    {
        object[] pdf = null;
        Events.PDF.PdfSetupHandler onPdf = (s, a, b, c, d) => pdf = new object[] { s, a, b, c, d };
        Events.PDF.OnPdfSetup += onPdf;
        PickGoals(unlocks, picks, intro);
        Click("Finish");
        Events.PDF.OnPdfSetup -= onPdf;

        // The first three result letters each pick a ScoreResult field on their strings class, and
        // the star digit picks the OverallRating field. For AAA5 that is ScoreResultA on Intro,
        // ConversationResults and GoalDefinition, plus ScoreResult5 on OverallRating.
        var texts = new[] { typeof(Intro), typeof(ConversationResults), typeof(GoalDefinition), typeof(OverallRating) }
            .Select((type, i) => (string)type.GetField("ScoreResult" + results[i]).GetValue(null)).ToArray();
        var popup = Find("ScorePopup").GetComponent<ISeeYouModule1.ScorePopup>();
        // The digit character minus '0' gives the star count, so '5' means five active stars.
        Assert.Equal(results[3] - '0', popup.Stars.Count(s => s.activeSelf));
        Assert.Equal(texts, popup.ScoreTexts.Select(t => t.text));
        // The PDF handler must receive the star count followed by the same four texts the popup
        // shows.
        Assert.Equal(new object[] { results[3] - '0' }.Concat(texts), pdf);
    }

    [Fact]
    public void UnlocksFinishConversationsAndGoalSelectionNeedsThreeUnlocked()
    {
        // Picks E, A, E, C after five unlocks; only A and C are expected in the choice slots, with
        // the third slot empty and nothing stored as chosen.
        var goals = PickGoals("AEFBJ", "EAEC");
        var data = Find("ApplicationMaster").GetComponentInChildren<DataManager>();

        Assert.True(data.ConversationLog[ECharacters.CiaraOBrien]);
        Assert.False(data.ConversationLog[ECharacters.CorneliuIonesca]);
        // Only definition buttons left active count, and their labels must equal the GoalString
        // fields for A, B, C, D, E, F, J and L in that order.
        Assert.Equal("ABCDEFJL".Select(c => typeof(G).GetField("GoalString" + c).GetValue(null)),
            goals.DefinitionButtons.Where(b => b.gameObject.activeSelf).Select(b => b.GetComponentInChildren<Text>().text));
        Assert.Equal(new[] { G.GoalStringA, G.GoalStringC, "" }, goals.ChoiceTexts.Select(t => t.text));
        Assert.Empty(data.ChosenDefinitions);
        Assert.NotNull(Find("ForcePanel"));
    }

    [Fact]
    public void OfficeConversationFadesThroughCurrentLocation()
    {
        LoadLevel(ELevel.OfficeMap, BuildOffice);
        Click("GoToLocationB");
        // With false, the command is expected to finish without fading, leaving no
        // SequencerCommand component on the Dialogue Manager.
        DialogueManager.PlaySequence("OfficeConversation(false)");
        Engine.Run(3);
        // GameObject.Find sees only active objects, so null here means the conversation object is
        // still inactive.
        Assert.Null(Find("ConversationLocationB"));
        Assert.Null(Find("Dialogue Manager").GetComponent<PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommand>());

        // With true, the fade runs through the trigger of the location last moved to, so within
        // 2.5 seconds only Location B's conversation object becomes active.
        DialogueManager.PlaySequence("OfficeConversation(true)");
        Engine.Run(2.5f);
        Assert.NotNull(Find("ConversationLocationB"));
        Assert.Null(Find("ConversationLocationA"));
    }
}
