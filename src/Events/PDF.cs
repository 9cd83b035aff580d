/*
 * SetupPDF forwards a star count and four feedback texts to OnPdfSetup subscribers; the score
 * managers pass it exactly what they give their score popup.
 */
using UnityEngine;

namespace Events
{
	public class PDF
	{
		public delegate void PdfSetupHandler(int starCount, string introText, string conversationText, 
			string goalSelectionText, string overallText);
		public static event PdfSetupHandler OnPdfSetup;

		public static void SetupPDF(int starCount, string introText, string conversationText, string goalSelectionText, string overallText)
		{
			if (OnPdfSetup != null)
			{
				OnPdfSetup(starCount, introText, conversationText, goalSelectionText, overallText);
			}
		}
	}
}
