// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
using System.Globalization;
using System.Text;

namespace sharpPDF
{
    /// <summary>Helpers shared by the stand-in: numbers, WinAnsi text, glyph widths.</summary>
    internal static class PdfFormat
    {
        // Glyph widths (1/1000 em) of the standard Helvetica fonts for the codes 32..126.
        private static readonly short[] HelveticaWidths =
        {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
            556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
            1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
            333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
            556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
        };

        private static readonly short[] HelveticaBoldWidths =
        {
            278, 333, 474, 556, 556, 889, 722, 238, 333, 333, 389, 584, 278, 333, 278, 278,
            556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 333, 333, 584, 584, 584, 611,
            975, 722, 722, 722, 722, 667, 611, 778, 722, 278, 556, 722, 611, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 333, 278, 333, 584, 556,
            333, 556, 611, 556, 611, 556, 333, 611, 611, 278, 278, 556, 278, 889, 611, 611,
            611, 611, 389, 556, 333, 611, 556, 778, 556, 556, 500, 389, 280, 389, 584
        };

        // Unicode characters that WinAnsiEncoding puts at the codes 0x80..0x9F.
        private const string WinAnsi80 =
            "\u20AC\0\u201A\u0192\u201E\u2026\u2020\u2021\u02C6\u2030\u0160\u2039\u0152\0\u017D\0" +
            "\0\u2018\u2019\u201C\u201D\u2022\u2013\u2014\u02DC\u2122\u0161\u203A\u0153\0\u017E\u0178";

        internal static string Num(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>Maps one character to its WinAnsi code; characters it lacks become '?'.</summary>
        internal static char ToWinAnsi(char c)
        {
            if (c == '\t') return ' ';
            if ((c >= 32 && c <= 126) || (c >= 0xA0 && c <= 0xFF)) return c;
            if (c != '\0')
            {
                int i = WinAnsi80.IndexOf(c);
                if (i >= 0) return (char)(0x80 + i);
            }
            return '?';
        }

        internal static string ToWinAnsi(string s)
        {
            var sb = new StringBuilder(s.Length);
            foreach (char c in s) sb.Append(ToWinAnsi(c));
            return sb.ToString();
        }

        /// <summary>A PDF literal string, "(...)", of WinAnsi text with ( ) \ escaped.</summary>
        internal static string Literal(string winAnsi)
        {
            var sb = new StringBuilder(winAnsi.Length + 2);
            sb.Append('(');
            foreach (char c in winAnsi)
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\');
                sb.Append(c);
            }
            return sb.Append(')').ToString();
        }

        /// <summary>Width in points of WinAnsi text set in the given font and size.</summary>
        internal static double TextWidth(string winAnsi, Enumerators.predefinedFont font, int fontSize)
        {
            short[] table = font == Enumerators.predefinedFont.HelveticaBold ? HelveticaBoldWidths : HelveticaWidths;
            long total = 0;
            foreach (char c in winAnsi)
                total += (c >= 32 && c <= 126) ? table[c - 32] : 556;
            return total * fontSize / 1000.0;
        }

        /// <summary>Bytes of a string whose characters are all below 256.</summary>
        internal static byte[] Bytes(string s)
        {
            var bytes = new byte[s.Length];
            for (int i = 0; i < s.Length; i++) bytes[i] = (byte)s[i];
            return bytes;
        }
    }
}
