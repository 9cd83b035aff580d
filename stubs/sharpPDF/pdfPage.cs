// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace sharpPDF
{
    /// <summary>One page: its size, an uncompressed content stream, and the JPEG images it draws.</summary>
    public class pdfPage
    {
        private const int DefaultLineSpacing = 10;

        private readonly StringBuilder _content = new StringBuilder();
        private readonly List<PdfImage> _images = new List<PdfImage>();

        internal pdfPage(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }

        internal int height { get; private set; }

        internal byte[] ContentBytes { get { return PdfFormat.Bytes(_content.ToString()); } }

        internal IList<PdfImage> Images { get { return _images; } }

        /// <summary>Left-aligned black paragraph with the default spacing between lines.</summary>
        public void addParagraph(string text, int x, int y, Enumerators.predefinedFont font, int fontSize, int maxWidth)
        {
            addParagraph(text, x, y, font, fontSize, maxWidth, DefaultLineSpacing,
                Enumerators.predefinedAlignment.Left, Enumerators.predefinedColor.Black);
        }

        /// <summary>Writes text whose first baseline is at (x, y), wrapped to maxWidth (no wrapping when
        /// it is 0 or less) and aligned inside it; each line is fontSize + lineSpacing below the last.</summary>
        public void addParagraph(string text, int x, int y, Enumerators.predefinedFont font, int fontSize, int maxWidth,
            int lineSpacing, Enumerators.predefinedAlignment alignment, Enumerators.predefinedColor color)
        {
            string fontName = font == Enumerators.predefinedFont.HelveticaBold ? "/F2" : "/F1";
            _content.Append("BT\n").Append(fontName).Append(' ').Append(fontSize).Append(" Tf\n")
                .Append(new pdfColor(color).FillOperator()).Append('\n');
            double lineY = y;
            foreach (string line in WrapText(text ?? "", font, fontSize, maxWidth))
            {
                double lineX = x;
                if (maxWidth > 0 && alignment == Enumerators.predefinedAlignment.Center)
                    lineX += (maxWidth - PdfFormat.TextWidth(line, font, fontSize)) / 2;
                if (line.Length > 0)
                {
                    _content.Append("1 0 0 1 ").Append(PdfFormat.Num(lineX)).Append(' ').Append(PdfFormat.Num(lineY))
                        .Append(" Tm ").Append(PdfFormat.Literal(line)).Append(" Tj\n");
                }
                lineY -= fontSize + lineSpacing;
            }
            _content.Append("ET\n");
        }

        /// <summary>Reads the JPEG named by a "FILE://" URL at once and draws it with its lower-left
        /// corner at (x, y), one point per pixel. Returns an empty coroutine, for StartCoroutine.</summary>
        public IEnumerator newAddImage(string url, int x, int y)
        {
            string path = url;
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring(7);
            if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1); // file:///C:/...
            PdfImage image = PdfImage.FromJpeg(File.ReadAllBytes(path), path);
            _images.Add(image);
            _content.Append("q ").Append(image.Width).Append(" 0 0 ").Append(image.Height).Append(' ')
                .Append(x).Append(' ').Append(y).Append(" cm /Im").Append(_images.Count).Append(" Do Q\n");
            return new object[0].GetEnumerator();
        }

        /// <summary>Splits text at its line breaks, maps it to WinAnsi, then wraps each line at spaces to fit maxWidth;
        /// a word wider than maxWidth on its own is cut between characters.</summary>
        private static List<string> WrapText(string text, Enumerators.predefinedFont font, int fontSize, int maxWidth)
        {
            var lines = new List<string>();
            foreach (string rawLine in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                string hardLine = PdfFormat.ToWinAnsi(rawLine);
                if (maxWidth <= 0)
                {
                    lines.Add(hardLine);
                    continue;
                }
                string current = "";
                foreach (string word in hardLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string candidate = current.Length == 0 ? word : current + " " + word;
                    if (PdfFormat.TextWidth(candidate, font, fontSize) <= maxWidth)
                    {
                        current = candidate;
                        continue;
                    }
                    if (current.Length > 0) lines.Add(current);
                    current = word;
                    while (current.Length > 1 && PdfFormat.TextWidth(current, font, fontSize) > maxWidth)
                    {
                        int fit = 1;
                        while (PdfFormat.TextWidth(current.Substring(0, fit + 1), font, fontSize) <= maxWidth) fit++;
                        lines.Add(current.Substring(0, fit));
                        current = current.Substring(fit);
                    }
                }
                lines.Add(current);
            }
            return lines;
        }
    }

    /// <summary>A JPEG file to embed as-is with /DCTDecode; its size and colours come from its SOF marker.</summary>
    internal class PdfImage
    {
        internal byte[] Data;
        internal int Width, Height, Components;

        internal static PdfImage FromJpeg(byte[] data, string path)
        {
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                throw new InvalidDataException("Not a JPEG file: " + path);
            int i = 2;
            while (i + 3 < data.Length)
            {
                if (data[i] != 0xFF) break;
                int marker = data[i + 1];
                if (marker == 0xFF) { i++; continue; }
                if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD8)) { i += 2; continue; }
                if (marker == 0xD9 || marker == 0xDA) break; // end of image, or scan data before any frame header
                int length = (data[i + 2] << 8) | data[i + 3];
                bool isFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (isFrame && i + 9 < data.Length)
                {
                    return new PdfImage
                    {
                        Data = data,
                        Height = (data[i + 5] << 8) | data[i + 6],
                        Width = (data[i + 7] << 8) | data[i + 8],
                        Components = data[i + 9]
                    };
                }
                i += 2 + length;
            }
            throw new InvalidDataException("No JPEG frame header (SOF) found in " + path);
        }

        internal string ColorSpace
        {
            get { return Components == 1 ? "/DeviceGray" : Components == 4 ? "/DeviceCMYK" : "/DeviceRGB"; }
        }
    }
}
