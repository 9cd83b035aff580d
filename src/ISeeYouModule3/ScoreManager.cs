/*
 * Scores the factory module from counts in the DataManager found under ApplicationMaster.
 * DefineScore runs four steps that adjust _baseScore from a start of 1, then picks the overall
 * feedback from the total. The star count and texts go to the module 3 score popup and then to the
 * PDF. Start must have found _data before DefineScore runs.
 */
using UnityEngine;

namespace ISeeYouModule3
{
	public class ScoreManager : MonoBehaviour 
	{
		private DataManager _data;



		private int _baseScore = 1;
		private string _productCreationText;
		private string _wasteText;
		private string _repairText;
		private string _overallFeedbackText;

		/// <summary>
		/// These bounds set the weight bands: 120 or more earns 2, 61 to 119 earns 1, and 60 or
		/// less earns nothing.
		/// </summary>
		private int _upperWeightBoundry = 120;
		private int _lowerWeightBoundry = 60;



		private void Start()
		{
			_data = GameObject.Find("ApplicationMaster").GetComponentInChildren<DataManager>();		
		}

		// This sets all the variables that need to be shown on the PDF.
		public void DefineScore()
		{
			// Worked example: waste plus broken of 3 (0), NoToRepair false (-1), weight 90 (+1)
			// and one inefficient cut (+1) give 1 - 1 + 1 + 1 = 2.
			DefineWasteAndBrokenScore();
			DefineConveyorRepairScore();
			DefineProductCountScore();
			DefineCutEfficiencyScore();
			DefineOverallFeedback();
			Events.Popup.ShowScorePopupModule3(_baseScore, _productCreationText, _wasteText, _repairText, _overallFeedbackText);
			Events.PDF.SetupPDF(_baseScore, _productCreationText, _wasteText, _repairText, _overallFeedbackText);
		}

		private void DefineWasteAndBrokenScore()
		{
			int wasteCount = _data.ActionsTaken[EFactoryActions.WastedMaterialCut];
			int brokenCount = _data.ActionsTaken[EFactoryActions.BrokenPackage];
			// Wasted cuts and broken packages count together, so 1 + 1 = 2 still earns the point
			// while 2 + 1 = 3 does not.
			int combinedWastage = wasteCount + brokenCount;
			if (combinedWastage <= 2)
			{
				_baseScore ++;
				_wasteText = Strings.FactoryWaste.ScoreResultA;
			}
			else
			{
				_wasteText = Strings.FactoryWaste.ScoreResultB;
			}
		}

		private void DefineConveyorRepairScore()
		{
			// This is the only step that can lower the score, so from a start of 1 the total can
			// reach 0, a case DefineOverallFeedback handles.
			if (_data.ConveyorRepairAction[EConveyorRepairOptions.NoToRepair])
			{
				_repairText = Strings.RepairText.ScoreResultA;
			}
			else
			{
				_baseScore --;
				_repairText = Strings.RepairText.ScoreResultB;
			}
		}

		private void DefineProductCountScore()
		{
			int productWeight = _data.CompletedProductWeight;
			if (productWeight >= _upperWeightBoundry)
			{
				_baseScore += 2;
				_productCreationText = Strings.TotalProduct.ScoreResultA;
			}
			else if (productWeight < _upperWeightBoundry && productWeight > _lowerWeightBoundry)
			{
				_baseScore ++;
				_productCreationText = Strings.TotalProduct.ScoreResultB;
			}
			else
			{
				_productCreationText = Strings.TotalProduct.ScoreResultC;
			}
		}

		private void DefineCutEfficiencyScore()
		{
			// This step sets no feedback text; one or fewer inefficient cuts only adds a point.
			int inefficientCuts = _data.ActionsTaken[EFactoryActions.InefficientCut];
			if (inefficientCuts <= 1)
			{
				_baseScore ++;
			}
		}

		private void DefineOverallFeedback()
		{
			switch (_baseScore)
			{
				case 0:
				case 1:
				_overallFeedbackText = Strings.InitiativeFeedback.ScoreResult1;
				break;

				case 2:
				_overallFeedbackText = Strings.InitiativeFeedback.ScoreResult2;
				break;

				case 3:
				_overallFeedbackText = Strings.InitiativeFeedback.ScoreResult3;
				break;

				case 4:
				_overallFeedbackText = Strings.InitiativeFeedback.ScoreResult4;
				break;

				case 5:
				_overallFeedbackText = Strings.InitiativeFeedback.ScoreResult5;
				break;
			}
		}
	}
}
