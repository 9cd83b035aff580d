/*
 * Builds the hot-spot map in code and plays it by clicking objects found by name. It checks the
 * score popup, the data reset at the end of a session, tab switching and hotspot previews.
 * BuildMap makes a clickable hotspot and choose button for each location, a read button and, for
 * most documents, a tab and page, plus character, preview-toggle, back-to-title and score-popup
 * objects. Play loads the map and clicks the first given number of locations, documents and
 * characters. The names given in BuildMap are the ones the tests click.
 */
using System;
using System.Linq;
using ISeeYouModule1;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Strings;
using Xunit;
using static UnityEngine.GameObject;
using D = Strings.DocumentContentStrings;
using H = Strings.MapHotSpotContent;

public class Module1Tests : GameTest
{
    /// <summary>
    /// Makes an object holding T, a Button that calls the action picked from that component, and a
    /// "Label" Text child, which the tab test reads titles from.
    /// </summary>
    static T Button<T>(string name, Func<T, UnityAction> click, GameObject parent = null) where T : Component
    {
        var c = Make<T>(name, parent);
        c.gameObject.AddComponent<Button>().onClick.AddListener(click(c));
        Make<Text>("Label", c.gameObject);
        return c;
    }

    static void Click(string name) { Find(name).GetComponent<Button>().onClick.Invoke(); }

    /// <summary>
    /// Skips the first value of the enum.
    /// </summary>
    static T[] Ids<T>() { return Enum.GetValues(typeof(T)).Cast<T>().Skip(1).ToArray(); }

    // Choosing a site ends the module
    static void BuildMap()
    {
        var score = Make<ScoreManager>("ScoreManager");
        foreach (var id in Ids<ELocationIds>())
        {
            var spot = Button<LocationEvent>(id + "", e => e.MarkAsVisited).gameObject.AddComponent<MapHotSpot>();
            spot.GetComponent<LocationEvent>().LocationId = spot.LocationId = id;
            spot.Preview = (spot.PreviewTitle = Make<Text>("Preview" + id, spot.gameObject)).gameObject;
            spot.PreviewBody = Make<Text>("Body", spot.Preview);
            spot.MainContent = Make<Text>("Main", spot.gameObject);
            var choose = Button<LocationChosenEvent>("Choose" + id, e => e.ChooseLocation, spot.gameObject);
            choose.LocationId = id;
            // The choose button first records the location and then opens the score popup, since
            // UnityEvent listeners run in the order they were added.
            choose.GetComponent<Button>().onClick.AddListener(score.DisplayPopup);
        }
        var tabs = Make<TabManager>("Tabs");
        foreach (var doc in Ids<EDocuments>())
        {
            var read = Button<DocumentEvent>(doc + "", e => e.MarkAsViewed, tabs.gameObject);
            read.DocumentId = doc;
            // Documents whose names start with "Case" get a read button only: no tab and no page.
            if (read.name.StartsWith("Case")) continue;
            var tab = read.gameObject.AddComponent<ResizableTab>();
            read.GetComponent<Button>().onClick.AddListener(tab.OpenTab);
            var page = Make<DocumentPage>(doc + "Page", tabs.gameObject);
            page.DocumentType = tab.DocumentType = doc;
            page.PageContent = Make<Text>("Content", page.gameObject);
            (tab.TabContent = page.gameObject).SetActive(false);
            tabs.Tabs.Add(tab);
        }
        foreach (var who in new[] { ECharacters.LukasNovak, ECharacters.CiaraOBrien })
            Button<CharacterEvent>(who + "", e => e.MarkConversationComplete).CharacterId = who;
        foreach (bool on in new[] { true, false })
            Button<ToggleHotspotPreviewEvent>("Previews" + on, e => e.ToggleHotspotPreview).TogglePreviewState = on;
        var end = Button<EndGameSession>("BackToTitle", e => e.EndGame);
        end.ClearUserData = true;
        end.LevelToLoad = ELevel.TitleScreen;
        var popup = Make<ScorePopup>("ScorePopup");
        (popup.PopupPanel = (popup.HeaderText = Make<Text>("Panel")).gameObject).SetActive(false);
        for (int i = 0; i < 5; i++) popup.Stars.Add(new GameObject("Star"));
        for (int i = 0; i < 4; i++) popup.ScoreTexts.Add(Make<Text>("Score", popup.PopupPanel));
    }

    static void Play(int visited, int read, int talkedTo)
    {
        LoadLevel(ELevel.HotSpotMap, BuildMap);
        // Clicks the first visited locations, the first read documents and the first talkedTo of
        // the two characters, in that order.
        foreach (var name in Ids<ELocationIds>().Take(visited).Select(i => i + "").Concat(Ids<EDocuments>().Take(read).Select(d => d + ""))
            .Concat(new[] { "LukasNovak", "CiaraOBrien" }.Take(talkedTo))) Click(name);
    }

    [Theory]
    [InlineData(10, 5, 2, ELocationIds.LocationD, EInteractionCombo.ComboA, 5)]
    [InlineData(10, 4, 2, ELocationIds.LocationB, EInteractionCombo.ComboC, 3)]
    [InlineData(0, 0, 0, ELocationIds.LocationA, EInteractionCombo.ComboH, 1)]
    public void ChoosingASiteScoresTheExploration(int visited, int read, int talkedTo, ELocationIds site, EInteractionCombo combo, int stars)
    {
        Play(visited, read, talkedTo);
        Click("Choose" + site);

        var popup = Find("ScorePopup").GetComponent<ScorePopup>();
        // GameObject.Find only returns active objects, so finding "Panel" shows the popup was
        // opened.
        Assert.NotNull(Find("Panel"));
        Assert.Equal(stars, popup.Stars.Count(s => s.activeSelf));
        // Expected texts: the interaction-combo text, the location text, the overall rating at
        // index stars - 1, and an empty fourth text.
        Assert.Equal(new[] { IntertactionScore.InteractDictionary[combo], LocationSelectionScore.LocationDictionary[site],
            OverallScore.RatingDictionary[(EStartRatings)(stars - 1)], "" }, popup.ScoreTexts.Select(t => t.text));
    }

    [Fact]
    public void EndingTheSessionClearsTheLogs()
    {
        Play(10, 5, 2);
        Click("ChooseLocationD");
        Click("BackToTitle");

        var data = Find("ApplicationMaster").GetComponentInChildren<DataManager>();
        // After returning to the title, no location, document or conversation entry may still be
        // true.
        Assert.DoesNotContain(true, data.LocationLog.Values.Concat(data.DocumentsLog.Values).Concat(data.ConversationLog.Values));
        Assert.False(data.AllLocationsChecked || data.AllDocumentsRead || data.AllCharactersSpokenWith);
        Assert.Equal(ELocationIds.None, data.ChosenLocation);
    }

    [Fact]
    public void TabsOpenOneAtATimeAndHotspotsShowContent()
    {
        LoadLevel(ELevel.HotSpotMap, BuildMap);
        Click("CompanyPolicy");
        Click("CulturalBackground");

        Func<string, Text> text = name => Find(name).GetComponentInChildren<Text>();
        // Once another tab opens, the first tab shows its short title and its page is inactive.
        // The open tab shows its long title and content and cannot be clicked.
        Assert.Equal(D.CompanyPolicyShortTitle, text("CompanyPolicy").text);
        Assert.Equal(D.CulturalBackgroundLongTitle, text("CulturalBackground").text);
        Assert.False(Find("CulturalBackground").GetComponent<Button>().interactable);
        Assert.Null(Find("CompanyPolicyPage"));
        Assert.Equal(D.CulturalBackgroundContent, text("CulturalBackgroundPage").text);

        var spot = Find("LocationC").GetComponent<MapHotSpot>();
        Assert.Equal(new[] { H.LocationCPreviewTitle, H.LocationCPreviewBody, H.LocationCMainContent },
            new[] { spot.PreviewTitle.text, spot.PreviewBody.text, spot.MainContent.text });
        // Toggling previews off is expected to deactivate each hotspot's preview, and toggling
        // them on brings it back.
        Click("PreviewsFalse");
        Assert.Null(Find("PreviewLocationC"));
        Click("PreviewsTrue");
        Assert.NotNull(Find("PreviewLocationC"));
    }
}
