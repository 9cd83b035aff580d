using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void BootLandsOnTheTitleScreenThroughLoading()
    {
        Assert.Equal(ELevel.TitleScreen, LevelLoader.CurrentLevel);
        Assert.Equal(ELevel.None, LevelLoader.LastLevel);
        Assert.Equal("TitleScreen", LevelLoader.CurrentLevelName);
        Assert.Equal("ISeeYou", Strings.TitleScreen.MainTitle);
        Assert.Equal("Play", GameObject.Find("Play").GetComponentInChildren<Text>().text);
    }
}
