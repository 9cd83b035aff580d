/*
 * Keeps EventSystem selection inside a fixed list of buttons. Start caches each entry's Button
 * component and selects the first entry. Update remembers the previous selection and restores it
 * when selection moves outside the list. It also moves selection to the first active entry when
 * the selected object is inactive. The Factory console-disabled event switches the buttons'
 * interactability and pauses this enforcement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ForceButtonNavigation : MonoBehaviour
{
    public EventSystem MainEventSystem;
    public List<GameObject> AvailableButtons;
    public bool IsDisabled;

    GameObject _currentlySelected;
    GameObject _lastSelected;

    List<Button> _availableButtons;

    public void OnEnable()
    {
        Events.Factory.OnConsoleDisabled += DisableConsole;
    }

    public void OnDisable()
    {
        Events.Factory.OnConsoleDisabled -= DisableConsole;
    }

    void Start()
    {
        // Falls back to the scene's current EventSystem when none is assigned in the Inspector.
        if (MainEventSystem == null)
        {
            MainEventSystem = EventSystem.current;
        }

        _availableButtons = new List<Button>();

        foreach (GameObject go in AvailableButtons)
        {
            _availableButtons.Add(go.GetComponent<Button>());
        }

        // AvailableButtons needs at least one entry, and index 0 becomes the initial selection.
        _currentlySelected = AvailableButtons[0];
        MainEventSystem.SetSelectedGameObject(_currentlySelected);
    }

    public void DisableConsole(bool toggleValue)
    {
        // While this is true, Update returns at once, so selection is no longer forced.
        IsDisabled = toggleValue;

        foreach (Button button in _availableButtons)
        {
            button.interactable = !toggleValue;
        }
    }

    void Update()
    {
        if (IsDisabled)
        {
            return;
        }

        if (_currentlySelected != MainEventSystem.currentSelectedGameObject)
        {
            // The old selection is kept so that a move outside the list can be undone below.
            _lastSelected = _currentlySelected;
            _currentlySelected = MainEventSystem.currentSelectedGameObject;
        }

        if (!AvailableButtons.Contains(MainEventSystem.currentSelectedGameObject))
        {
            MainEventSystem.SetSelectedGameObject(_lastSelected);
        }

        if(!MainEventSystem.currentSelectedGameObject.activeInHierarchy)
        {
            GameObject go = AvailableButtons.FirstOrDefault(button => button.gameObject.activeInHierarchy);
            MainEventSystem.SetSelectedGameObject(go);
        }
    }
}
