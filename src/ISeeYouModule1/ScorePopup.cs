/*
 * A scoring popup that, while enabled, listens to the score events of all five modules and sends
 * each to ShowScore. ShowScore sets the header, turns on the first starCount stars, fills the
 * score texts and shows the panel. The three-text form passes an empty fourth text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ISeeYouModule1
{
    /// <summary>
    /// Shows the stars and texts of whichever module was scored
    /// </summary>
    public class ScorePopup : Popup
    {
        public Text HeaderText;
        public List<GameObject> Stars;
        public List<Text> ScoreTexts;



        public void Awake()
        {
            PopupType = EPopupTypes.Scoring;
        }



        public override void OnEnable()
        {
            base.OnEnable();
            // The same method group is added to each event, and the compiler picks whichever
            // ShowScore overload matches that event's delegate.
            Events.Popup.OnShowScorePopupModule1 += ShowScore;
            Events.Popup.OnShowScorePopupModule2 += ShowScore;
            Events.Popup.OnShowScorePopupModule3 += ShowScore;
            Events.Popup.OnShowScorePopupModule4 += ShowScore;
            Events.Popup.OnShowScorePopupModule5 += ShowScore;
        }



        public override void OnDisable()
        {
            base.OnDisable();
            Events.Popup.OnShowScorePopupModule1 -= ShowScore;
            Events.Popup.OnShowScorePopupModule2 -= ShowScore;
            Events.Popup.OnShowScorePopupModule3 -= ShowScore;
            Events.Popup.OnShowScorePopupModule4 -= ShowScore;
            Events.Popup.OnShowScorePopupModule5 -= ShowScore;
        }



        private void ShowScore(int starCount, string firstText, string secondText, string thirdText)
        {
            ShowScore(starCount, firstText, secondText, thirdText, string.Empty);
        }



        private void ShowScore(int starCount, string firstText, string secondText, string thirdText, string fourthText)
        {
            string[] texts = { firstText, secondText, thirdText, fourthText };

            HeaderText.text = Strings.PopupTextStrings.ScoreHeader;

            for (int i = 0; i < Stars.Count; i++)
            {
                // With three stars and five star objects, indices 0 to 2 show and 3 to 4 hide; a
                // count of zero or less hides them all.
                Stars[i].SetActive(i < starCount);
            }

            for (int i = 0; i < ScoreTexts.Count; i++)
            {
                // Labels beyond the four texts are blanked, so six labels get four values and two
                // empty strings.
                ScoreTexts[i].text = i < texts.Length ? texts[i] : string.Empty;
            }

            ShowPopup();
        }
    }
}
