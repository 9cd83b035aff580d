/*
 * Tests small reusable UI components, one behaviour at a time. These are music transitions on the
 * shared MusicPlayer; the pointer, toggle, destroy and sequenced event wrappers; a document panel
 * that hides Continue and resets its scroll; forced button navigation in the factory console; and
 * text templates. Most tests build their objects inside a LoadLevel builder so the components
 * receive their start-up callbacks. They then assert on the audio source, active flags, scroll
 * position, selection or text properties.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiHelperTests : GameTest
{
    [Fact]
    public void MusicPlayerPlaysEachTransitionsClipInTurn()
    {
        // The music source lives on ApplicationMaster, outside the loaded level.
        AudioSource source = GameObject.Find("ApplicationMaster").GetComponent<MusicPlayer>().MusicSource;
        AudioClip intro = new AudioClip(), theme = new AudioClip();
        Button next = null;
        LoadLevel(ELevel.Intro, () =>
        {
            var first = Make<AudioTransitionEvent>("IntroMusic");
            first.ClipToPlay = intro;
            // PlayOnEnable starts the intro clip as soon as the scene is built; the theme plays
            // only when Next calls TransitionToNewClip.
            first.PlayOnEnable = true;
            var second = Make<AudioTransitionEvent>("ThemeMusic");
            second.ClipToPlay = theme;
            next = Make<Button>("Next");
            next.onClick.AddListener(second.TransitionToNewClip);
        });
        Assert.True(source.isPlaying && source.clip == intro);
        next.onClick.Invoke();
        Assert.True(source.isPlaying && source.clip == theme);
    }

    [Fact]
    public void HelperEventsDriveTheirListeners()
    {
        var tooltip = new GameObject("Tooltip");
        var hotspot = Make<MouseoverEvent>("Hotspot");
        hotspot.PointerEnter.AddListener(() => tooltip.SetActive(true));
        hotspot.PointerExit.AddListener(() => tooltip.SetActive(false));
        // The handlers are called with null event data and still invoke PointerExit and
        // PointerEnter.
        hotspot.OnPointerExit(null);
        Assert.False(tooltip.activeSelf);
        hotspot.OnPointerEnter(null);
        Assert.True(tooltip.activeSelf);

        var panel = new GameObject("Panel");
        var toggle = Make<ToggleValueEvent>("Menu");
        toggle.OnValueTrue.AddListener(() => panel.SetActive(true));
        toggle.OnValueFalse.AddListener(() => panel.SetActive(false));
        panel.SetActive(false);
        // Each call flips ValueToToggle and invokes OnValueTrue or OnValueFalse for the new value,
        // so two calls bring it back to false.
        toggle.ToggleValue();
        Assert.True(panel.activeSelf);
        toggle.ToggleValue();
        Assert.False(panel.activeSelf || toggle.ValueToToggle);

        // DestroyNone has no ObjectToDestroy; it runs first in the sequence and must not stop the
        // second listener from destroying the tooltip.
        var destroyNone = Make<DestroyObjectEvent>("DestroyNone");
        var destroy = Make<DestroyObjectEvent>("Destroy");
        destroy.ObjectToDestroy = tooltip;
        var sequence = Make<SequencedUnityEvent>("Sequence");
        sequence.OnEventCalled.AddListener(destroyNone.KillItWithFire);
        sequence.OnEventCalled.AddListener(destroy.KillItWithFire);
        sequence.CallUnityEvent();
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // detect.
        Assert.True(tooltip == null);
    }

    [Fact]
    public void DocumentPanelHidesContinueAndOpensScrolledToTheTop()
    {
        GameObject panel = null;
        Button next = null;
        ScrollRect scroll = null;
        LoadLevel(ELevel.OfficeMap, () =>
        {
            next = Make<Button>("Continue");
            scroll = Make<ScrollRect>("Document");
            scroll.gameObject.AddComponent<ScrollRectReset>();
            scroll.gameObject.AddComponent<HideContinue>().Continue = next;
            panel = scroll.gameObject;
            panel.SetActive(false);
        });
        // Enabling the panel hides Continue and scrolls to the top, where 1 is the top position;
        // disabling it shows Continue again.
        panel.SetActive(true);
        Assert.False(next.gameObject.activeSelf);
        Assert.Equal(1f, scroll.verticalNormalizedPosition);
        // Moves the scroll off the top so the next enable shows that the reset happens every time.
        scroll.verticalNormalizedPosition = 0.2f;
        panel.SetActive(false);
        Assert.True(next.gameObject.activeSelf);
        panel.SetActive(true);
        Assert.Equal(1f, scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void ForceButtonNavigationHoldsSelectionUntilConsoleDisabled()
    {
        EventSystem events = null;
        GameObject a = null, b = null, outside = null;
        Button[] buttons = null;
        LoadLevel(ELevel.Factory, () =>
        {
            events = Make<EventSystem>("EventSystem");
            buttons = new[] { Make<Button>("A"), Make<Button>("B") };
            a = buttons[0].gameObject;
            b = buttons[1].gameObject;
            outside = new GameObject("Outside");
            var navigation = Make<ForceButtonNavigation>("Console");
            navigation.AvailableButtons.AddRange(new[] { a, b });
        });
        // On load, the first listed button is selected.
        Assert.Same(a, events.currentSelectedGameObject);
        events.SetSelectedGameObject(b);
        Engine.Frame();
        // Selecting an object outside the list is undone, and the last listed button is restored;
        // once that button is deactivated, selection falls back to the first.
        events.SetSelectedGameObject(outside);
        Engine.Frame();
        Assert.Same(b, events.currentSelectedGameObject);
        b.SetActive(false);
        Engine.Frame();
        Assert.Same(a, events.currentSelectedGameObject);

        // Once the console is disabled, selection moves freely and every listed button is
        // non-interactable.
        Events.Factory.DisableConsole(true);
        events.SetSelectedGameObject(outside);
        Engine.Frame();
        Assert.Same(outside, events.currentSelectedGameObject);
        Assert.All(buttons, button => Assert.False(button.interactable));
    }

    [Fact]
    public void TextTemplateAppliesItsFontSizeAndColour()
    {
        var template = ScriptableObject.CreateInstance<TextTemplateObject>();
        template.FontToUse = new Font();
        template.FontSize = 30;
        template.FontColor = new Color(0.2f, 0.4f, 0.6f);
        Text text = null;
        LoadLevel(ELevel.Intro, () =>
        {
            text = Make<Text>("Title");
            // The template is applied when the level loads, copying its font, size and colour onto
            // the Text.
            text.gameObject.AddComponent<TextTemplate>().TemplateToUse = template;
        });
        Assert.Same(template.FontToUse, text.font);
        Assert.Equal(30, text.fontSize);
        Assert.Equal(template.FontColor, text.color);
    }
}
