// Replacement for the few PDFBox for .NET members that are used, which no registry here serves; PdfPig does the work.
using System.Text;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace org.apache.pdfbox.pdmodel
{
    public class PDDocument
    {
        internal readonly PdfDocument document;
        private PDDocument(PdfDocument document) { this.document = document; }

        /// <summary>Opens the PDF at path; throws for a file that is no PDF.</summary>
        public static PDDocument load(string path) { return new PDDocument(PdfDocument.Open(path)); }

        public void close() { document.Dispose(); }
    }
}

namespace org.apache.pdfbox.util
{
    public class PDFTextStripper
    {
        /// <summary>The text of every page in order, words spaced and lines on lines.</summary>
        public string getText(org.apache.pdfbox.pdmodel.PDDocument doc)
        {
            var text = new StringBuilder();
            foreach (Page page in doc.document.GetPages())
            {
                text.Append(ContentOrderTextExtractor.GetText(page)).Append('\n');
            }
            return text.ToString();
        }
    }
}
