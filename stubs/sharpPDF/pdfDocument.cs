// Stand-in for the sharpPDF library, written for this project: only the parts SimplePDF.cs uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace sharpPDF
{
    /// <summary>A PDF document: its pages, and createPDF to write it as an uncompressed PDF 1.4 file.</summary>
    public class pdfDocument
    {
        private readonly string _title;
        private readonly string _author;
        private readonly List<pdfPage> _pages = new List<pdfPage>();

        public pdfDocument(string title, string author)
        {
            _title = title ?? "";
            _author = author ?? "";
        }

        /// <summary>Adds a page of the given size in points (its MediaBox).</summary>
        public pdfPage addPage(int width, int height)
        {
            var page = new pdfPage(width, height);
            _pages.Add(page);
            return page;
        }

        /// <summary>Writes the document to the file at path, replacing it.</summary>
        public void createPDF(string path)
        {
            File.WriteAllBytes(path, ToBytes());
        }

        private byte[] ToBytes()
        {
            // Objects: 1 catalog, 2 page tree, 3 info, 4 Helvetica, 5 Helvetica-Bold,
            // then for each page: the page, its content stream, its images.
            var pageIds = new List<int>();
            int next = 6;
            foreach (pdfPage page in _pages)
            {
                pageIds.Add(next);
                next += 2 + page.Images.Count;
            }

            var output = new MemoryStream();
            var offsets = new long[next];
            Action<string> write = s => { byte[] b = PdfFormat.Bytes(s); output.Write(b, 0, b.Length); };
            Action<int, string> obj = (id, body) =>
            {
                offsets[id] = output.Position;
                write(id + " 0 obj\n" + body + "\nendobj\n");
            };
            Action<int, string, byte[]> stream = (id, dict, data) =>
            {
                offsets[id] = output.Position;
                write(id + " 0 obj\n<< " + dict + " /Length " + data.Length + " >>\nstream\n");
                output.Write(data, 0, data.Length);
                write("\nendstream\nendobj\n");
            };

            write("%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n");
            obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
            var kids = new StringBuilder();
            foreach (int id in pageIds) kids.Append(id).Append(" 0 R ");
            obj(2, "<< /Type /Pages /Kids [ " + kids + "] /Count " + pageIds.Count + " >>");
            obj(3, "<< /Title " + PdfFormat.Literal(PdfFormat.ToWinAnsi(_title)) +
                   " /Author " + PdfFormat.Literal(PdfFormat.ToWinAnsi(_author)) +
                   " /Producer (sharpPDF stand-in) /CreationDate (D:" + DateTime.Now.ToString("yyyyMMddHHmmss") + ") >>");
            obj(4, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            obj(5, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");

            for (int p = 0; p < _pages.Count; p++)
            {
                pdfPage page = _pages[p];
                int pageId = pageIds[p];
                var xobjects = new StringBuilder();
                for (int i = 0; i < page.Images.Count; i++)
                    xobjects.Append("/Im").Append(i + 1).Append(' ').Append(pageId + 2 + i).Append(" 0 R ");
                obj(pageId, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + page.width + " " + page.height + "]" +
                            " /Resources << /Font << /F1 4 0 R /F2 5 0 R >> /XObject << " + xobjects + ">> >>" +
                            " /Contents " + (pageId + 1) + " 0 R >>");
                stream(pageId + 1, "", page.ContentBytes);
                for (int i = 0; i < page.Images.Count; i++)
                {
                    PdfImage image = page.Images[i];
                    stream(pageId + 2 + i, "/Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height +
                                           " /ColorSpace " + image.ColorSpace + " /BitsPerComponent 8 /Filter /DCTDecode", image.Data);
                }
            }

            long xref = output.Position;
            var table = new StringBuilder("xref\n0 " + next + "\n0000000000 65535 f \n");
            for (int id = 1; id < next; id++) table.Append(offsets[id].ToString("D10")).Append(" 00000 n \n");
            write(table.ToString());
            write("trailer\n<< /Size " + next + " /Root 1 0 R /Info 3 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return output.ToArray();
        }
    }
}
