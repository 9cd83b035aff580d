/*
 * Scores the compromise module. Each of three won-over characters adds a point and picks a happy
 * or sad text, and AllCharactersHappy adds one more. The total, from 1 to 5, selects the overall
 * feedback that is sent to the module 5 popup and the PDF.
 */
using UnityEngine;

namespace ISeeYouModule5
{
	public class ScoreManager : MonoBehaviour 
	{
		private DataManager _data;

		private int _baseScore = 1;
		private string _ciaraHappyText;
		private string _leonHappyText;
		private string _iagoHappyText;
		private string _overallFeedbackText;

		public void Start()
		{
			// This needs a GameObject named ApplicationMaster; if GameObject.Find returns null,
			// this line throws a NullReferenceException.
			_data = GameObject.Find("ApplicationMaster").GetComponentInChildren<DataManager>();
		}

		// This sets all the variables that need to be shown on the PDF.
		public void DefineScore()
		{
			DefineCiaraHappy();
			DefineLeonHappy();
			DefineIagoHappy();
			// With all three characters won over and the flag set, the score is 1 + 3 + 1 = 5.
			DefineAllCharactersHappy();
			DefineOverallFeedback();

			Events.Popup.ShowScorePopupModule5(_baseScore, _ciaraHappyText, _leonHappyText, _iagoHappyText, _overallFeedbackText);
			Events.PDF.SetupPDF(_baseScore, _ciaraHappyText, _leonHappyText, _iagoHappyText, _overallFeedbackText);
		}

		private void DefineCiaraHappy()
		{
			// DataManager fills this dictionary in its own Start, so DefineScore must run after
			// that.
			if (_data.CharactersAppeased[ECharacters.CiaraOBrien])
			{
				_baseScore ++;
				_ciaraHappyText = Strings.CharacterHappy.CiaraHappy;
			}
			else
			{
				_ciaraHappyText = Strings.CharacterHappy.CiaraSad;
			}
		}

		private void DefineLeonHappy()
		{
			if (_data.CharactersAppeased[ECharacters.LeonHerriot])
			{
				_baseScore ++;
				_leonHappyText = Strings.CharacterHappy.LeonHappy;
			}
			else
			{
				_leonHappyText = Strings.CharacterHappy.LeonSad;
			}
		}

		private void DefineIagoHappy()
		{
			if (_data.CharactersAppeased[ECharacters.IagoPuga])
			{
				_baseScore ++;
				_iagoHappyText = Strings.CharacterHappy.IagoHappy;
			}
			else
			{
				_iagoHappyText = Strings.CharacterHappy.IagoSad;
			}
		}

		private void DefineAllCharactersHappy()
		{
			if (_data.AllCharactersHappy)
			{
				_baseScore ++;
			}
		}
			

		private void DefineOverallFeedback()
		{
			switch (_baseScore)
			{
				case 1:
				_overallFeedbackText = Strings.CompromiseOverallFeedback.ScoreResult1;
				break;
			
				case 2:
				_overallFeedbackText = Strings.CompromiseOverallFeedback.ScoreResult2;
				break;
			
				case 3:
				_overallFeedbackText = Strings.CompromiseOverallFeedback.ScoreResult3;
				break;
			
				case 4:
				_overallFeedbackText = Strings.CompromiseOverallFeedback.ScoreResult4;
				break;
			
				case 5:
				_overallFeedbackText = Strings.CompromiseOverallFeedback.ScoreResult5;
				break;
			}
		}
	}
}
