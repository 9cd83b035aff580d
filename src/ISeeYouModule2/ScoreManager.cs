/*
 * Computes the Module 2 score from the DataManager's collections. It adjusts a running base score
 * for the intro choice, the conversations and the selected goals, clamps the result up to at least
 * 1, chooses a rating text, and then sends the score and texts to both the popup and the PDF
 * events. Start must find the DataManager before DefineScore is called.
 */
using System.Linq;
using UnityEngine;

namespace ISeeYouModule2
{
    public class ScoreManager : MonoBehaviour
    {
        DataManager _data;

        string _introText;
        string _conversationText;
        string _selectedGoalText;
        string _overallText;

        /// <summary>
        /// Starts at 1 and is changed in place by the Define methods. Nothing here sets it back to
        /// 1 between calls to DefineScore.
        /// </summary>
        int _baseScore = 1;

        public void Start()
        {
            _data = GameObject.Find("ApplicationMaster").GetComponentInChildren<DataManager>();
        }



        public void DefineScore()
        {
            DefineIntroDecisionScore();
            DefineConversationScore();
            DefineSelectedGoalsScore();

            // With every outcome favourable the score is 1+1+1+1+1 = 5. With every outcome
            // unfavourable it is 1-1-1 = -1, which becomes 1 here, so a single run ends between 1
            // and 5.
            if (_baseScore < 1)
            {
                _baseScore = 1;
            }

            // The text is chosen after the clamp, so a score below 1 is reported as the rating for
            // 1.
            DefineOverallScoreText();

            Events.Popup.ShowScorePopupModule2(_baseScore, _introText, _conversationText, _selectedGoalText, _overallText);
            // The popup and the PDF get the same five values, so the two outputs agree.
            Events.PDF.SetupPDF(_baseScore, _introText, _conversationText, _selectedGoalText, _overallText);
        }



        private void DefineOverallScoreText()
        {
            // Only the values 1 to 5 have a case. Any other value leaves _overallText as it was.
            switch (_baseScore)
            {
                case 5:
                    _overallText = Strings.OverallRating.ScoreResult5;
                    break;
                case 4:
                    _overallText = Strings.OverallRating.ScoreResult4;
                    break;
                case 3:
                    _overallText = Strings.OverallRating.ScoreResult3;
                    break;
                case 2:
                    _overallText = Strings.OverallRating.ScoreResult2;
                    break;
                case 1:
                    _overallText = Strings.OverallRating.ScoreResult1;
                    break;
            }
        }



        /// <summary>
        /// The intro result depends only on whether the GoalSetting option was picked. It adds 1 if
        /// it was and takes 1 away if it was not, whatever else was chosen.
        /// </summary>
        private void DefineIntroDecisionScore()
        {
            if (_data.IntroChoices[EIntroChoices.GoalSetting])
            {
                _baseScore++;
                _introText = Strings.Intro.ScoreResultA;
            }
            else
            {
                _baseScore--;
                _introText = Strings.Intro.ScoreResultB;
            }
        }



        private void DefineConversationScore()
        {
            // Not speaking with every character costs nothing; it only changes the text.
            if (_data.AllCharactersSpokenWith)
            {
                _baseScore++;
                _conversationText = Strings.ConversationResults.ScoreResultA;
            }
            else
            {
                _conversationText = Strings.ConversationResults.ScoreResultB;
            }
        }

        private void DefineSelectedGoalsScore()
        {
            // Each chosen definition adds its value from GoalStringValues. An empty list sums to 0
            // and falls into the default case below.
            var selectedScore = _data.ChosenDefinitions.Sum(chosenDefinition => Strings.GoalDefinitionStrings.GoalStringValues[chosenDefinition]);
            EGoalDefinitions[] correctDefinitions = new EGoalDefinitions[] { EGoalDefinitions.DefinitionA, EGoalDefinitions.DefinitionB, EGoalDefinitions.DefinitionC };

            // This bonus needs exactly A, B and C in that order. The same three definitions in
            // another order do not earn it.
            if (_data.ChosenDefinitions.ToArray().SequenceEqual(correctDefinitions))
            {
                _baseScore++;
            }

            // A sum of 3 or 2 adds 1 and chooses its own text. Any other sum takes 1 away.
            // Together with the order bonus, this method changes the score by -1 to +2.
            switch (selectedScore)
            {
                case 3:
                    _baseScore++;
                    _selectedGoalText = Strings.GoalDefinition.ScoreResultA;
                    break;
                case 2:
                    _baseScore++;
                    _selectedGoalText = Strings.GoalDefinition.ScoreResultB;
                    break;
                default:
                    _baseScore--;
                    _selectedGoalText = Strings.GoalDefinition.ScoreResultC;
                    break;
            }
        }
    }
}
