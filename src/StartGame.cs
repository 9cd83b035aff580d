/*
 * Labels its child Text with the localized play text on Start, and loads StartingLevel while
 * unloading the current level when StartTheGame runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class StartGame : MonoBehaviour {

    public ELevel StartingLevel;

    Text _buttonText;


    public void Start()
    {
        _buttonText = GetComponentInChildren<Text>();
        _buttonText.text = Strings.Buttons.PlayButton;
    }

    public void StartTheGame()
    {
        LevelLoader.LoadLevel(StartingLevel, true);
    }
}
