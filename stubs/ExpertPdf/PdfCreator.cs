// Stand-in for the commercial ExpertPdf HTML-to-PDF renderer, which can't be had: the members
// that the Nordavo module calls. Document.Save writes a plain one-page PDF holding the text of
// the HTML files added to it, not a rendering. No licence key is ever accepted, so every page
// also says that it comes from an unlicensed copy.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ExpertPdf.PdfCreator
{
    public static class LicensingManager
    {
        public static string LicenseKey { get; set; }
    }

    public enum CompressionLevel { NoCompression, Normal, Best }

    public enum PageOrientation { Portrait, Landscape }

    public class PageSize
    {
        public static readonly PageSize A4 = new PageSize(595, 842);

        public PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }

    public class Margins
    {
        public Margins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left { get; }
        public float Right { get; }
        public float Top { get; }
        public float Bottom { get; }
    }

    public class Rectangle
    {
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class PdfSecurityOptions
    {
        public bool CanPrint { get; set; }
        public string UserPassword { get; set; }
    }

    public class PdfDocumentInfo
    {
        public string Author { get; set; }
    }

    public class Template
    {
        public Template(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }

    public class HtmlToPdfElement
    {
        public HtmlToPdfElement(string htmlFile)
        {
            HtmlFile = htmlFile;
        }

        public string HtmlFile { get; }
    }

    public class PdfPage
    {
        public PdfPage(PageSize size, Margins margins, PageOrientation orientation)
        {
            Size = orientation == PageOrientation.Portrait ? size : new PageSize(size.Height, size.Width);
            ClientRectangle = new Rectangle
            {
                Width = Size.Width - margins.Left - margins.Right,
                Height = Size.Height - margins.Top - margins.Bottom
            };
        }

        public PageSize Size { get; }
        public Rectangle ClientRectangle { get; }
        public List<HtmlToPdfElement> Elements { get; } = new List<HtmlToPdfElement>();

        public void AddElement(HtmlToPdfElement element)
        {
            Elements.Add(element);
        }
    }

    public class PdfPageCollection : List<PdfPage>
    {
        public PdfPage AddNewPage(PageSize size, Margins margins, PageOrientation orientation)
        {
            var page = new PdfPage(size, margins, orientation);
            Add(page);
            return page;
        }
    }

    public class Document
    {
        public CompressionLevel CompressionLevel { get; set; }
        public Margins Margins { get; set; }
        /// <summary>
        /// In this stub the security settings are kept but never applied, because Save writes no
        /// encryption; the library protects the PDF with UserPassword and CanPrint.
        /// </summary>
        public PdfSecurityOptions Security { get; } = new PdfSecurityOptions();
        public PdfDocumentInfo DocumentInformation { get; } = new PdfDocumentInfo();
        public PdfPageCollection Pages { get; } = new PdfPageCollection();
        public Template FooterTemplate { get; set; }

        public Template AddTemplate(float width, float height)
        {
            return new Template(width, height);
        }

        /// <summary>
        /// Writes the text of the first page's HTML files, a line of the PDF for each block of
        /// the HTML, then the unlicensed-copy line. Text is written in code page 1251 in a monospaced
        /// font, whose encoding names the Cyrillic letters.
        /// </summary>
        public void Save(Stream stream)
        {
            // This stub writes only the first page, and CompressionLevel, Margins, FooterTemplate
            // and the client rectangle do not affect the output; the library renders every page it
            // was given.
            PdfPage page = Pages[0];
            var lines = page.Elements.SelectMany(e => HtmlLines(File.ReadAllText(e.HtmlFile))).ToList();
            lines.Add("Документ создан нелицензионной копией ExpertPdf.");

            var content = new StringBuilder("BT /F1 10 Tf 14 TL 28 " + (page.Size.Height - 50) + " Td\n");
            foreach (string line in lines)
                content.Append("(" + PdfText(line) + ") '\n");
            content.Append("ET");

            var cyrillic = new StringBuilder("168 /afii10023 184 /afii10071 185 /afii61352 192");
            for (int i = 0; i < 32; i++)
                cyrillic.Append(" /afii" + (10017 + i + (i >= 6 ? 1 : 0)));
            for (int i = 0; i < 32; i++)
                cyrillic.Append(" /afii" + (10065 + i + (i >= 6 ? 1 : 0)));

            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                $"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {page.Size.Width} {page.Size.Height}] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /FirstChar 32 /LastChar 255 /Widths [" + string.Concat(Enumerable.Repeat("600 ", 224)) + "] /Encoding << /Type /Encoding /BaseEncoding /WinAnsiEncoding /Differences [" + cyrillic + "] >> >>",
                $"<< /Length {content.Length} >>\nstream\n{content}\nendstream",
                $"<< /Author ({PdfText(DocumentInformation.Author ?? "")}) >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R /Info 6 0 R >>\nstartxref\n{xref}\n%%EOF\n");

            byte[] bytes = Encoding.ASCII.GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static IEnumerable<string> HtmlLines(string html)
        {
            html = Regex.Replace(html, @"<(head|script|style)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<(br|/?p|/?div|/?tr|/?h\d|/?li)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            html = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            foreach (string block in html.Split('\n'))
            {
                string text = Regex.Replace(block, @"\s+", " ").Trim();
                for (int start = 0; start < text.Length; start += 90)
                    yield return text.Substring(start, System.Math.Min(90, text.Length - start));
            }
        }

        /// <summary>
        /// A PDF string body in code page 1251, kept to ASCII by octal escapes.
        /// </summary>
        private static string PdfText(string text)
        {
            var result = new StringBuilder();
            foreach (byte b in Encoding.GetEncoding(1251).GetBytes(text))
            {
                if (b >= 128 || b == '(' || b == ')' || b == '\\')
                    result.Append("\\" + System.Convert.ToString(b, 8).PadLeft(3, '0'));
                else
                    result.Append((char)b);
            }
            return result.ToString();
        }
    }
}
