// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
namespace sharpPDF
{
    /// <summary>A table's settings. The caller only sets them; nothing is drawn from a table.</summary>
    public class pdfTable
    {
        public int borderSize { get; set; }

        public pdfColor borderColor { get; set; }
    }
}
