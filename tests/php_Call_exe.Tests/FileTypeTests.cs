/*
 * Calls fileType's converters directly on files in the data folder copied beside the test binary.
 * Each test checks one converter's string result. The Excel test reads its PDF back through
 * PDF_to_Text, so it passes only when both conversions work.
 */
using System;
using System.IO;
using Xunit;

namespace php_Call_exe.Tests
{
    /// <summary>fileType's converters, called directly.</summary>
    public class FileTypeTests
    {
        static readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        readonly ReadFile.fileType type = new ReadFile.fileType();

        [Fact]
        public void Excel2PdfWritesTheWorkbook()
        {
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");

            Assert.Equal("", type.Excel2Pdf(Path.Combine(data, "sales.xlsx"), target));
            string text = type.PDF_to_Text(target);
            Assert.Contains("North", text);
            Assert.Contains("1200", text);
        }

        [Fact]
        public void WordToTextReadsTheDocumentOrNothing()
        {
            // Paragraphs are expected to end in \r\n, as Word copies them, and a missing file is
            // expected to give an empty string rather than throw.
            Assert.Equal("Quarterly report\r\nSales grew in the north.\r\n", type.Word_to_Text(Path.Combine(data, "report.docx")));
            Assert.Equal("", type.Word_to_Text(Path.Combine(data, "missing.docx")));
        }

        [Fact]
        public void PptToTextGivesEachTextShapeSlideBySlide()
        {
            // Each text shape's text is expected to end in \n, and paragraphs inside one shape to
            // be joined by \r: the title, then the two-point body, then slide two's text.
            Assert.Equal("First slide title\nPoint one\rPoint two\nSecond slide text\n", type.PPT_to_Text(Path.Combine(data, "slides.pptx")));
        }

        [Fact]
        public void PdfToTextOfAFileThatIsNoPdfIsEmpty()
        {
            Assert.Equal("", type.PDF_to_Text(Path.Combine(data, "sales.xlsx")));
        }

        [Fact]
        public void EnglishCounterWrapsAfterZ()
        {
            Assert.Equal("A", type.englishCounter(0));
            // The test expects 0 to give A and 27 to give B, which fits a letter taken as 27 mod
            // 26 = 1.
            Assert.Equal("B", type.englishCounter(27));
        }
    }
}
