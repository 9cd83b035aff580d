/*
 * Checks popup behaviour: typed popups toggled per scene by TogglePopupEvent, factory error and
 * message popups filled from events, and the module 5 score popup whose SimplePDF Print button
 * writes numbered sheets to a temporary desktop folder. MakePopup gives every popup a child panel,
 * named after it, that starts hidden, and tests read that panel's active flag for visibility. The
 * PDF test redirects the desktop location through an environment variable, then restores it and
 * deletes the folder in a finally block. It checks each file by scanning its raw bytes for PDF
 * text operators.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameTest
{
    /// <summary>
    /// Type defaults to the enum's zero value when a test doesn't need a particular type.
    /// </summary>
    static T MakePopup<T>(string name, EPopupTypes type = 0) where T : Popup
    {
        var popup = Make<T>(name);
        popup.Type = type;
        popup.PopupPanel = new GameObject(name + "Panel");
        popup.PopupPanel.transform.SetParent(popup.transform);
        popup.PopupPanel.SetActive(false);
        return popup;
    }

    static Button MakeButton(string name, UnityEngine.Events.UnityAction click, GameObject parent = null)
    {
        var button = Make<Button>(name, parent);
        button.onClick.AddListener(click);
        return button;
    }

    // Module 5's end: ScoreManager on a Finish button, the score popup with SimplePDF's Print button
    static void ResultScene()
    {
        var popup = MakePopup<ISeeYouModule1.ScorePopup>("ScorePopup");
        popup.HeaderText = Make<Text>("Header", popup.PopupPanel);
        // The stars here are plain objects; the test reads only their active flags.
        for (int i = 0; i < 5; i++) popup.Stars.Add(new GameObject("Star"));
        for (int i = 0; i < 4; i++) popup.ScoreTexts.Add(Make<Text>("Text", popup.PopupPanel));
        var pdf = Make<SimplePDF>("PDF");
        pdf.PageTitle = "Compromise";
        pdf.FolderName = "ISeeYou";
        pdf.FileName = "Result";
        pdf.ScorePopup = popup;
        pdf.Width = 400;
        pdf.yPos = 350;
        // Print lives inside the popup panel; the test waits for this button to go inactive as the
        // sign that the PDF has been written.
        pdf.PdfButton = MakeButton("Print", pdf.GeneratePDF, popup.PopupPanel).gameObject;
        MakeButton("Finish", Make<ISeeYouModule5.ScoreManager>("ScoreManager").DefineScore);
    }

    [Fact]
    public void TogglePopupTogglesOnlyThePopupOfItsTypeInItsScene()
    {
        Popup tutorial = null, taskInfo = null;
        Button help = null;
        // The same builder serves both levels and reassigns the captured variables, so they always
        // point at the newest scene's objects.
        Action build = () =>
        {
            tutorial = MakePopup<Popup>("Tutorial", EPopupTypes.Tutorial);
            taskInfo = MakePopup<Popup>("TaskInfo", EPopupTypes.TaskInfo);
            var toggle = Make<TogglePopupEvent>("Help");
            toggle.PopupType = EPopupTypes.Tutorial;
            help = MakeButton("HelpButton", toggle.TogglePopup);
        };
        LoadLevel(ELevel.Intro, build);
        help.onClick.Invoke();
        Assert.True(tutorial.PopupPanel.activeSelf);
        Assert.False(taskInfo.PopupPanel.activeSelf);
        help.onClick.Invoke();
        Assert.False(tutorial.PopupPanel.activeSelf);

        // Holding on to the first scene's popup shows that, after the reload, toggling reaches
        // only the new scene's Tutorial popup.
        Popup oldTutorial = tutorial;
        LoadLevel(ELevel.HotSpotMap, build);
        help.onClick.Invoke();
        Assert.True(tutorial.PopupPanel.activeSelf);
        Assert.False(oldTutorial.PopupPanel.activeSelf);
    }

    [Fact]
    public void ErrorAndMessagePopupsShowTheirTexts()
    {
        FactoryErrorPopup error = null;
        MessagePopup message = null;
        Button blocked = null;
        LoadLevel(ELevel.Factory, () =>
        {
            error = MakePopup<FactoryErrorPopup>("Error");
            error.ErrorText = Make<Text>("ErrorText", error.PopupPanel);
            message = MakePopup<MessagePopup>("Message");
            message.MessageText = Make<Text>("MessageText", message.PopupPanel);
            var errorEvent = Make<FactoryErrorPopupEvent>("Cutter");
            errorEvent.ErrorType = EFactoryErrorTypes.BlockedCuttingMachine;
            // The error type alone selects the message text, which names the cutter.
            blocked = MakeButton("CutterButton", errorEvent.DisplayError);
        });
        blocked.onClick.Invoke();
        Assert.True(error.PopupPanel.activeSelf);
        Assert.Equal("Cutter is full. Clear Cutter first.", error.ErrorText.text);
        Assert.False(message.PopupPanel.activeSelf);

        string estimate = "Project time estimate exceeds 45 days";
        // The message popup is shown by event with the given text, not by a button.
        Events.Popup.ToggleMessagePopup(estimate);
        Assert.True(message.PopupPanel.activeSelf);
        Assert.Equal(estimate, message.MessageText.text);
        // After this toggle, the factory error popup is expected hidden while the message popup
        // stays open.
        Events.Popup.TogglePopup(EPopupTypes.IncorrectAction);
        Assert.False(error.PopupPanel.activeSelf);
        Assert.True(message.PopupPanel.activeSelf);
    }

    [Fact]
    public void ScorePopupShowsModuleResultAndPrintsNumberedSheets()
    {
        // A unique temp folder keeps each run's PDFs apart and lets the finally block delete
        // everything it made.
        string home = Path.Combine(Path.GetTempPath(), "home" + Guid.NewGuid().ToString("N"));
        string saved = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR"); // Mono caches HOME
        // Points the desktop folder inside the temporary home; the previous value is put back in
        // finally.
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(home, "Desktop"));
        try
        {
            while (DateTime.Now.Second > 55) Thread.Sleep(500);
            string first = null;
            foreach (int sheet in new[] { 1, 2 })
            {
                // Each sheet reloads the scene, so the second print starts from a fresh popup and
                // PDF object.
                LoadLevel(ELevel.CompromiseConversations, ResultScene);
                var popup = GameObject.Find("ScorePopup").GetComponent<ISeeYouModule1.ScorePopup>();
                var pdf = GameObject.Find("PDF").GetComponent<SimplePDF>();
                // Ciara and Leon are appeased and Iago is not, giving three stars, Iago's sad line
                // and ScoreResult3.
                Events.Compromise.CharacterCompromise(ECharacters.CiaraOBrien, true);
                Events.Compromise.CharacterCompromise(ECharacters.LeonHerriot, true);
                GameObject.Find("Finish").GetComponent<Button>().onClick.Invoke();

                Assert.True(popup.PopupPanel.activeSelf);
                Assert.Equal(new[] { true, true, true, false, false }, popup.Stars.Select(s => s.activeSelf));
                Assert.Equal("Your Score", popup.HeaderText.text);
                string[] texts = { Strings.CharacterHappy.CiaraHappy, Strings.CharacterHappy.LeonHappy,
                    Strings.CharacterHappy.IagoSad, Strings.CompromiseOverallFeedback.ScoreResult3 };
                Assert.Equal(texts, popup.ScoreTexts.Select(t => t.text));

                GameObject.Find("Print").GetComponent<Button>().onClick.Invoke();
                // Printing runs over frames; RunUntil steps the engine until the Print button
                // hides, with 20 as its limit.
                Assert.True(Engine.RunUntil(() => !pdf.PdfButton.activeSelf, 20));
                Assert.StartsWith(home, pdf.FullFilePath);
                first = first ?? pdf.FullFilePath;
                // The first sheet fixes the file name, and the second must be the same path with 2
                // inserted before the extension.
                Assert.Equal(sheet == 1 ? first : first.Replace(".pdf", "2.pdf"), pdf.FullFilePath);

                // Each byte becomes one char, so the file can be searched as text without any
                // decoding.
                string raw = new string(File.ReadAllBytes(pdf.FullFilePath).Select(b => (char)b).ToArray());
                Assert.StartsWith("%PDF", raw);
                Assert.Contains("(GRADING: 3/5) Tj", raw);
                Func<string, string> words = s => Regex.Replace(s, @"\W", "");
                // Joins the contents of every (...) Tj string into one run and strips non-word
                // characters on both sides, so text that is split across strings or escaped in the
                // PDF still matches.
                string page = words(string.Concat(Regex.Matches(raw, @"\((.*?)\) Tj").Cast<Match>().Select(m => m.Groups[1].Value)));
                Assert.All(texts, t => Assert.Contains(words(t), page));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", saved);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }
    }
}
