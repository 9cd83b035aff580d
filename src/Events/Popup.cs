/*
 * Static event hub for every popup the modules show: plain toggles, factory errors, free-text
 * messages, confirmations and one score popup per module. Each raiser forwards its arguments
 * unchanged to its own event and does nothing if that event has no subscriber, so a popup only
 * appears once some view has registered. The score popups take a star count plus feedback texts.
 * The module 3, 4 and 5 score managers raise theirs right before SetupPDF with identical values.
 */
namespace Events
{
	using UnityEngine;

	public class Popup
	{
		/// <summary>
		/// TogglePopup and ShowConfirmPopup both take an EPopupTypes but fire different events, so
		/// a confirm request never reaches toggle subscribers and a toggle never reaches confirm
		/// subscribers.
		/// </summary>
		public delegate void TogglePopupHandler(EPopupTypes type);
		public static event TogglePopupHandler OnTogglePopup;

		/// <summary>
		/// FactoryErrorPopupEvent raises this with its ErrorType.
		/// </summary>
		public delegate void ErrorPopupHandler(EFactoryErrorTypes errorType);
		public static event ErrorPopupHandler OnErrorPopup;

		/// <summary>
		/// Module 1 sends three texts and no overall text, unlike the module 2 to 5 score popups.
		/// </summary>
		public delegate void ScorePopupModule1Handler(int starCount, string interactionText, string locationText, string gradingText);
		public static event ScorePopupModule1Handler OnShowScorePopupModule1;

		public delegate void ToggleMessagePopupHandler(string message);
		public static event ToggleMessagePopupHandler OnMessagePopup;

		public delegate void ScorePopupModule2Handler(int starCount, string introText, string conversationText, string goalSelectionText, string overallText);
		public static event ScorePopupModule2Handler OnShowScorePopupModule2;

		/// <summary>
		/// Here starCount comes from the module 3 ScoreManager, whose final score lies between 0
		/// and 5.
		/// </summary>
		public delegate void ShowScorePopupModule3Handler(int starCount, string productText, string wasteText, string repairText, string overallText);
		public static event ShowScorePopupModule3Handler OnShowScorePopupModule3;

		/// <summary>
		/// The module 4 ScoreManager clamps its starCount to the range 1 to 5 before sending it
		/// here.
		/// </summary>
		public delegate void ShowScorePopupModule4Handler(int starCount, string facilityText, string reliefText, 
			string extraneousTaskText, string overallText);
		public static event ShowScorePopupModule4Handler OnShowScorePopupModule4;

		/// <summary>
		/// The module 5 ScoreManager sends a starCount from 1 to 5.
		/// </summary>
		public delegate void ShowScorePopupModule5Handler(int starCount, string ciaraText, string leonText, string iagoText, string overallText);
		public static event ShowScorePopupModule5Handler OnShowScorePopupModule5;

		public delegate void ConfirmationPopupHandler(EPopupTypes type);
		public static event ConfirmationPopupHandler OnShowConfirmPopup;

		public static void TogglePopup(EPopupTypes type)
		{
			if (OnTogglePopup != null)
			{
				OnTogglePopup(type);
			}
		}

		public static void ToggleErrorPopup(EFactoryErrorTypes errorType)
		{
			if (OnErrorPopup != null)
			{
				OnErrorPopup(errorType);
			}
		}

		public static void ToggleMessagePopup(string message)
		{
			if (OnMessagePopup != null)
			{
				OnMessagePopup(message);
			}
		}

		public static void ShowScorePopupModule1(int starCount, string interactionText, string locationText, string gradingText)
		{
			if (OnShowScorePopupModule1 != null)
			{
				OnShowScorePopupModule1(starCount, interactionText, locationText, gradingText);
			}
		}

		public static void ShowScorePopupModule2(int starCount, string introText, string conversationText, string 
			goalSelectionText, string overallText)
		{
			if (OnShowScorePopupModule2 != null)
			{
				OnShowScorePopupModule2(starCount, introText, conversationText, goalSelectionText, overallText);
			}
		}

		public static void ShowScorePopupModule3(int starCount, string productText, string wasteText, string repairText, string overallText)
		{
			if (OnShowScorePopupModule3 != null)
			{
				OnShowScorePopupModule3(starCount, productText, wasteText, repairText, overallText);
			}
		}

		public static void ShowScorePopupModule4(int starCount, string facilityText, string reliefText, string extraneousTaskText, string overallText)
		{
			if (OnShowScorePopupModule4 != null)
			{
				OnShowScorePopupModule4(starCount, facilityText, reliefText, extraneousTaskText, overallText);
			}
		}

		public static void ShowScorePopupModule5(int starCount, string ciaraText, string leonText, string iagoText, string overallText)
		{
			if (OnShowScorePopupModule5 != null)
			{
				OnShowScorePopupModule5(starCount, ciaraText, leonText, iagoText, overallText);
			}
		}

		public static void ShowConfirmPopup(EPopupTypes type)
		{
			if (OnShowConfirmPopup != null)
			{
				OnShowConfirmPopup(type);
			}
		}
	}
}
