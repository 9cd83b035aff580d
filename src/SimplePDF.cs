/*
 * Builds a one-page PDF score report with sharpPDF and writes it to a folder on the desktop. Awake
 * creates that folder and stamps the file name with the current hour and minute. While the
 * component is enabled, SetupPdf is subscribed to OnPdfSetup and stores the star count and text.
 * GeneratePDF then lays out images and paragraphs, picks an unused file name, saves the file and
 * opens it with Process.Start.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Diagnostics;
using sharpPDF;

public class SimplePDF : MonoBehaviour
{

    public string PageTitle;
    public string FolderName;
    public string FileName;

    public string FullFilePath;

    public ISeeYouModule1.ScorePopup ScorePopup;

    public GameObject PdfButton;

    public string FileExtension = ".pdf";

    public int xPos;
    public int yPos;
    public int Width;

    private string _scoreText;
    private string _desktopPath;
    private string _fileDirectory;
    private int _counter;
    private int _starCount;

    public void OnEnable()
    {
        Events.PDF.OnPdfSetup += SetupPdf;
    }

    public void OnDisable()
    {
        Events.PDF.OnPdfSetup -= SetupPdf;
    }

    public void Awake()
    {
        _counter = 1;
        _desktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        _fileDirectory = string.Format("{0}\\{1}\\", _desktopPath, FolderName);
        CheckDirectory();
        // Example: a FileName of "Report" at 14:05 becomes "Report 14.05", so the path ends in
        // "Report 14.05.pdf".
        FileName += string.Format(" {0}", DateTime.Now.ToString("HH.mm"));
        FullFilePath = string.Format("{0}\\{1}\\{2}{3}", _desktopPath, FolderName, FileName, FileExtension);
    }

    private void SetupPdf(int starCount, string introText, string conversationtext, string goalselectiontext, string overalltext)
    {
        _starCount = starCount;
        // The intro, conversation, goal selection and overall texts are joined with two newlines
        // between each pair.
        _scoreText = string.Format("{0}{1}{1}{2}{3}{3}{4}{5}{5}{6}", introText, System.Environment.NewLine, conversationtext, System.Environment.NewLine, goalselectiontext, System.Environment.NewLine, overalltext);
    }

    public void GeneratePDF()
    {
		StartCoroutine(CreatePDFWrapper());
    }

	private IEnumerator CreatePDFWrapper()
	{
		yield return StartCoroutine(CreatePDF());
	}

    private IEnumerator CreatePDF()
    {
		sharpPDF.pdfDocument myDoc = new sharpPDF.pdfDocument("Sample Application", "Me");

		// 595 by 842 points is the A4 page size.
		sharpPDF.pdfPage myFirstPage = myDoc.addPage(595, 842);


		// Each image is added inside a yielded coroutine, so layout continues only after it is
		// loaded; the background goes first so later content draws above it.
		yield return StartCoroutine(myFirstPage.newAddImage("FILE://" + System.IO.Path.Combine(System.IO.Path.Combine(Application.dataPath, "Sprites/PDFResources/Resources"), "background.jpg"), 0, 0));


		myFirstPage.addParagraph(PageTitle, myFirstPage.width / 10, 500, Enumerators.predefinedFont.Helvetica, 50, (int)(myFirstPage.width * 0.8), 10, Enumerators.predefinedAlignment.Center, Enumerators.predefinedColor.Black);
		myFirstPage.addParagraph(string.Format("GRADING: {0}/5", _starCount), myFirstPage.width / 10, 425, Enumerators.predefinedFont.Helvetica, 60, (int)(myFirstPage.width * 0.8), 10, Enumerators.predefinedAlignment.Center, Enumerators.predefinedColor.Black);

        // Put a paragraph on the page
        // Parameters: Text, PositionX, PositionY, Font, FontSize, Optional Max Width, Optional Paragraph Spacing, Optional Alignment, Optional Color
		myFirstPage.addParagraph(_scoreText, myFirstPage.width / 2 - Width / 2, yPos, Enumerators.predefinedFont.HelveticaBold, 10, Width, 10, Enumerators.predefinedAlignment.Left, Enumerators.predefinedColor.Black);
        // Starts at a quarter of the page width and is half a page wide, so it is centred; on 595
        // points it spans roughly 149 to 446.
        myFirstPage.addParagraph("Name: ..........................................................." + Environment.NewLine + string.Format("Date: {0}", DateTime.Now.Date.ToString("dd-MM-yyyy")), myFirstPage.width / 4, 200, Enumerators.predefinedFont.Helvetica, 20, myFirstPage.width / 2);

        sharpPDF.pdfTable myTable = new sharpPDF.pdfTable();

        myTable.borderSize = 1;
        myTable.borderColor = new sharpPDF.pdfColor(Enumerators.predefinedColor.Gainsboro);

		yield return StartCoroutine(myFirstPage.newAddImage("FILE://" + System.IO.Path.Combine(System.IO.Path.Combine(Application.dataPath, "Sprites/PDFResources/Resources"), "ISeeYou.jpg"), 200, 50));
		yield return StartCoroutine(myFirstPage.newAddImage("FILE://" + System.IO.Path.Combine(System.IO.Path.Combine(Application.dataPath, "Sprites/PDFResources/Resources"), "eu.jpg"), myFirstPage.width - 350, 50));

		yield return null;

        //Export the PDF
		CreateFile(myDoc);
    }

	/// <summary>
	/// When the path exists, the counter is raised and the name is rebuilt and checked again.
	/// Example: if "Report 14.05.pdf" exists, the next name tried is "Report 14.052.pdf". The PDF
	/// button is hidden before saving.
	/// </summary>
	private void CreateFile(sharpPDF.pdfDocument myDoc)
	{
		if (File.Exists(FullFilePath))
        {
            _counter++;
            FullFilePath = string.Format("{0}\\{1}\\{2}{3}{4}", _desktopPath, FolderName, FileName, _counter, FileExtension);
            CreateFile(myDoc);
		}
		else
		{
			PdfButton.SetActive(false);
			myDoc.createPDF(FullFilePath);
			Process.Start(FullFilePath);
		}
	}

    public void CheckDirectory()
    {
        if (!Directory.Exists(_fileDirectory))
        {
            Directory.CreateDirectory(_fileDirectory);
        }
    }
}
