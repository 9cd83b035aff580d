/*
 * Scores the task prioritisation module from the DataManager under ApplicationMaster and sends the
 * result to the module 4 popup and the PDF. DefineScore adds facility, relief and extraneous-task
 * points to a start of 1 and subtracts one for overrunning days. It then lifts anything at or
 * below 0 to 1 and picks the overall text from the total.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace ISeeYouModule4
{
	public class ScoreManager : MonoBehaviour 
	{
		private DataManager _data;
		private List<ETaskIDs> _correctOrder;

		private int _baseScore = 1;
		private string _facilityText;
		private string _reliefText;
		private string _extraneousTaskText;
		private string _overallText;

		public void Start()
		{
			_data = GameObject.Find("ApplicationMaster").GetComponentInChildren<DataManager>();
			_correctOrder = new List<ETaskIDs>
			{
				ETaskIDs.TaskA,
				ETaskIDs.TaskD,
				ETaskIDs.TaskB,
				ETaskIDs.TaskE,
				ETaskIDs.TaskF,
				ETaskIDs.TaskG,
				ETaskIDs.TaskI,
				ETaskIDs.TaskK,
				ETaskIDs.TaskL,
				ETaskIDs.TaskH,
				ETaskIDs.TaskM,
				ETaskIDs.TaskN,
				ETaskIDs.TaskP,
				ETaskIDs.TaskR,
			};
		}

		public void DefineScore()
		{
			DefineFacilityBuiltScore();
			DefineShortTermReliefScore();
			DefineExtraneousTaskScore();
			DefineTaskEffort();

			// The total falls to 0 only when every check fails and the days overrun, as 1 + 0 + 0
			// + 0 - 1. Raising it to 1 keeps it inside cases 1 to 5, since the maximum is 1 + 2 +
			// 1 + 1 = 5.
			if (_baseScore <= 0)
			{
				_baseScore = 1;
			}

			DefineOverallScore();

			Events.Popup.ShowScorePopupModule4(_baseScore, _facilityText, _reliefText, _extraneousTaskText, _overallText);
			Events.PDF.SetupPDF(_baseScore, _facilityText, _reliefText, _extraneousTaskText, _overallText);
		}

		private void DefineFacilityBuiltScore()
		{
			int facilityScore = 0;
			// TaskK counts only together with TaskF: K with F gives 2, F alone gives 1, and K
			// alone or neither gives 0. These pick results A, B and C.
			if (_data.TaskPrioritisationOrder.Contains(ETaskIDs.TaskK) && _data.TaskPrioritisationOrder.Contains(ETaskIDs.TaskF))
			{
				facilityScore += 2;
			}
			else if (_data.TaskPrioritisationOrder.Contains(ETaskIDs.TaskF))
			{
				facilityScore ++;
			}
			switch (facilityScore)
			{
			case 0:
				_facilityText = Strings.FacilityBuilt.ScoreResultC;
				break;
			
			case 1:
				_facilityText = Strings.FacilityBuilt.ScoreResultB;
				break;
			
			case 2:
				_facilityText = Strings.FacilityBuilt.ScoreResultA;
				break;
			}
			_baseScore += facilityScore;
		}

		private void DefineShortTermReliefScore()
		{
			if (_data.TaskPrioritisationOrder.Contains(ETaskIDs.TaskA))
			{
				_baseScore ++;
				_reliefText = Strings.ShortTermRelief.ScoreResultA;
			}
			else
			{
				_reliefText = Strings.ShortTermRelief.ScoreResultB;
			}
		}

		private void DefineExtraneousTaskScore()
		{
			List<ETaskIDs> extraneousTasks = new List<ETaskIDs>
			{
				ETaskIDs.TaskS,
				ETaskIDs.TaskT,
				ETaskIDs.TaskU,
				ETaskIDs.TaskQ
			};

			// Any one of TaskS, TaskT, TaskU or TaskQ in the list loses this point.
			if (_data.TaskPrioritisationOrder.Intersect(extraneousTasks).Any())
			{
				_extraneousTaskText = Strings.ExtraneousTask.ScoreResultB;
			}
			else
			{
				_baseScore ++;
				_extraneousTaskText = Strings.ExtraneousTask.ScoreResultA;
			}
		}

		private void DefineTaskEffort()
		{
			// Equal days pass without cost. For example, 10 effort days against a 10-day maximum
			// costs nothing, while 11 against 10 costs one point.
			if (_data.EffortDays > _data.MaxDays)
			{
				_baseScore --;
			}
		}

		private void DefineOverallScore()
		{
			switch (_baseScore)
			{
				case 1:
				_overallText = Strings.OverallPrioritisation.ScoreResult1;
				break;
			
				case 2:
				_overallText = Strings.OverallPrioritisation.ScoreResult2;
				break;
			
				case 3:
				_overallText = Strings.OverallPrioritisation.ScoreResult3;
				break;
			
				case 4:
				_overallText = Strings.OverallPrioritisation.ScoreResult4;
				break;
			
				case 5:
				_overallText = Strings.OverallPrioritisation.ScoreResult5;
				break;
			}
		}
	}
}
