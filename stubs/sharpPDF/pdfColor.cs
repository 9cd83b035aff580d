// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
namespace sharpPDF
{
    /// <summary>An RGB colour made from one of the predefined colours.</summary>
    public class pdfColor
    {
        internal readonly int R, G, B;

        public pdfColor(Enumerators.predefinedColor color)
        {
            switch (color)
            {
                case Enumerators.predefinedColor.White: R = 255; G = 255; B = 255; break;
                case Enumerators.predefinedColor.Red: R = 255; G = 0; B = 0; break;
                case Enumerators.predefinedColor.Green: R = 0; G = 128; B = 0; break;
                case Enumerators.predefinedColor.Blue: R = 0; G = 0; B = 255; break;
                case Enumerators.predefinedColor.Gray: R = 128; G = 128; B = 128; break;
                case Enumerators.predefinedColor.Gainsboro: R = 220; G = 220; B = 220; break;
                default: R = 0; G = 0; B = 0; break;
            }
        }

        /// <summary>The colour as a PDF fill-colour operator, e.g. "0 0 0 rg".</summary>
        internal string FillOperator()
        {
            return PdfFormat.Num(R / 255.0) + " " + PdfFormat.Num(G / 255.0) + " " + PdfFormat.Num(B / 255.0) + " rg";
        }
    }
}
