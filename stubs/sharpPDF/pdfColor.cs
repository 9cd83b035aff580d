// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
namespace sharpPDF
{
    /// <summary>An RGB colour made from one of the predefined colours.</summary>
    public class pdfColor
    {
        internal readonly int R, G, B;

        public pdfColor(Enumerators.predefinedColor color)
        {
            if (color == Enumerators.predefinedColor.Gainsboro)
            {
                R = 220; G = 220; B = 220;
            }
        }

        /// <summary>The colour as a PDF fill-colour operator, e.g. "0 0 0 rg".</summary>
        internal string FillOperator()
        {
            return PdfFormat.Num(R / 255.0) + " " + PdfFormat.Num(G / 255.0) + " " + PdfFormat.Num(B / 255.0) + " rg";
        }
    }
}
