/*
 * Shows a button for each unlocked goal definition and builds a priority list of up to three
 * picks. Awake binds each button to its definition by index. OnEnable reads which definitions
 * module 2's data has unlocked, relabels the buttons and clears the picks. A click adds or removes
 * a pick, and confirming either raises the goals-selected event with the three picks in order or,
 * with fewer than three, toggles the popup that asks for a full choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the unlocked goal definitions and lets the player pick three in priority order
/// </summary>
public class GoalSelection : MonoBehaviour
{
    // One button per goal definition, in the order of EGoalDefinitions
    public List<Button> DefinitionButtons;

    // The chosen goals, first to third priority
    public List<Text> ChoiceTexts;

    private readonly List<EGoalDefinitions> _selectedGoals = new List<EGoalDefinitions>();

    private string[] _goalStrings;

    public void Awake()
    {
        _goalStrings = new[]
        {
            Strings.GoalDefinitionStrings.GoalStringA, Strings.GoalDefinitionStrings.GoalStringB, Strings.GoalDefinitionStrings.GoalStringC,
            Strings.GoalDefinitionStrings.GoalStringD, Strings.GoalDefinitionStrings.GoalStringE, Strings.GoalDefinitionStrings.GoalStringF,
            Strings.GoalDefinitionStrings.GoalStringG, Strings.GoalDefinitionStrings.GoalStringH, Strings.GoalDefinitionStrings.GoalStringI,
            Strings.GoalDefinitionStrings.GoalStringJ, Strings.GoalDefinitionStrings.GoalStringK, Strings.GoalDefinitionStrings.GoalStringL
        };

        for (int i = 0; i < DefinitionButtons.Count; i++)
        {
            // Copied into a local on each pass so that each listener keeps its own index;
            // capturing i itself would give every button the final count.
            EGoalDefinitions definition = (EGoalDefinitions)i;
            DefinitionButtons[i].onClick.AddListener(() => SelectGoal(definition));
        }
    }

    public void OnEnable()
    {
        var data = GameObject.Find("ApplicationMaster").GetComponentInChildren<ISeeYouModule2.DataManager>();

        for (int i = 0; i < DefinitionButtons.Count; i++)
        {
            DefinitionButtons[i].gameObject.SetActive(data.UnlockedDefinitions[(EGoalDefinitions)i]);
            DefinitionButtons[i].GetComponentInChildren<Text>(true).text = _goalStrings[i];
        }

        _selectedGoals.Clear();
        ShowChoices();
    }

    public void SelectGoal(EGoalDefinitions definition)
    {
        // Removing a pick moves the later ones up: with picks B, A, C, removing A leaves B, C, and
        // the next pick becomes third.
        if (_selectedGoals.Contains(definition))
            _selectedGoals.Remove(definition);
        else if (_selectedGoals.Count < 3)
            _selectedGoals.Add(definition);

        ShowChoices();
    }

    public void ConfirmSelection()
    {
        if (_selectedGoals.Count < 3)
        {
            Events.Popup.TogglePopup(EPopupTypes.ForceGoalSelection);
            return;
        }

        Events.GoalDefinition.GoalsSelected(_selectedGoals[0], _selectedGoals[1], _selectedGoals[2]);
    }

    private void ShowChoices()
    {
        for (int i = 0; i < ChoiceTexts.Count; i++)
        {
            // The enum value is used as an index into _goalStrings, so the twelve strings must
            // follow the enum's order.
            ChoiceTexts[i].text = i < _selectedGoals.Count ? _goalStrings[(int)_selectedGoals[i]] : string.Empty;
        }
    }
}
