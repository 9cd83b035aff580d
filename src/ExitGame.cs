/*
 * Sets its child label to the localized exit text on Start and quits the application when QuitGame
 * is invoked.
 */
using UnityEngine;
using UnityEngine.UI;


public class ExitGame : MonoBehaviour {

    Text _buttonText;

    public void Start()
    {
        _buttonText = GetComponentInChildren<Text>();
        _buttonText.text = Strings.Buttons.ExitButton;
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
