/*
 * Builds the Module 1 score. DisplayPopup takes the three completion flags from DataManager,
 * converts them into an interaction combo and a score, adds the score for the chosen location, and
 * picks the star-rating text whose score equals the total. It then raises the popup event. Start
 * must have run first to find the DataManager and create the combo table.
 */
using System.Linq;
using UnityEngine;

namespace ISeeYouModule1
{
    public class ScoreManager : MonoBehaviour
    {
        bool[] _scoreCombo;

        DataCombos _combos;
        DataManager _data;

        string _interactionText;
        string _locationText;
        string _overallText;

        int _interactionScore;
        int _locationChoiceScore;

        int _totalScore;



        public void Start()
        {
            _data = GameObject.Find("ApplicationMaster").GetComponentInChildren<DataManager>();

            _combos = new DataCombos();
        }



        public void DefineInteractionType()
        {
            // For example, if every location was checked, the documents were not all read and
            // every character was spoken with, the combo is true-false-true. That matches ComboC.
            Debug.LogError($"Combo type is {_scoreCombo[0]}-{_scoreCombo[1]}-{_scoreCombo[2]}");

            var comboType = _combos.DataCombo
                .FirstOrDefault(x => x.Value.SequenceEqual(_scoreCombo));

            // Because DataCombos covers all eight flag triples, the search always finds a real
            // combo key, and that key selects both the text and the score.
            _interactionText = Strings.IntertactionScore.InteractDictionary[comboType.Key];

            _interactionScore = Scores.Interaction.InteractionScores[comboType.Key];

            // _totalScore is a field that these methods add to. Nothing here sets it back to zero.
            _totalScore = _totalScore + _interactionScore;
        }



        public void DefineLocationType()
        {
            _locationChoiceScore = Scores.LocationSelection.LocationScores[_data.ChosenLocation];
            _locationText = Strings.LocationSelectionScore.LocationDictionary[_data.ChosenLocation];

            _totalScore = _totalScore + _locationChoiceScore;
        }



        public void DefineOverallScore()
        {
            // The rating is the entry whose value equals the running total exactly. If no entry
            // matches, FirstOrDefault returns the default pair and its default key is looked up
            // instead.
            var score = Scores.StarRating.StarRatingScores
                .FirstOrDefault(x => x.Value == _totalScore);

            _overallText = Strings.OverallScore.RatingDictionary[score.Key];
        }



        public void DisplayPopup()
        {
            // The flag order here has to match the order of the arrays in DataCombos.
            _scoreCombo = new bool[3] { _data.AllLocationsChecked, _data.AllDocumentsRead, _data.AllCharactersSpokenWith };

            DefineInteractionType();
            DefineLocationType();
            DefineOverallScore();

            // A total of zero is passed to the popup as 1. The overall text has already been
            // chosen from the total before this change.
            if (_totalScore == 0)
            {
                _totalScore = 1;
            }

            Events.Popup.ShowScorePopupModule1(_totalScore, _interactionText, _locationText, _overallText);
        }
    }
}
