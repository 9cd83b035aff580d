// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
namespace sharpPDF
{
    /// <summary>The enums of the stand-in. A static class, so that `using sharpPDF;` makes
    /// `Enumerators.predefinedFont.Helvetica` resolve.</summary>
    public static class Enumerators
    {
        public enum predefinedFont { Helvetica, HelveticaBold }

        public enum predefinedAlignment { Left, Center }

        public enum predefinedColor { Black, Gainsboro }
    }
}
