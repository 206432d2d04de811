// Stand-in for Microsoft PowerPoint's interop types, which need PowerPoint itself: LibreOffice converts,
// and the slides' shapes are read from the .pptx with DocumentFormat.OpenXml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using P = DocumentFormat.OpenXml.Presentation;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType { ppSaveAsPDF = 32 }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
        /// <summary>
        /// Empty in this stub, so no process ends; PowerPoint's Quit closes the application.
        /// </summary>
        public void Quit() { }
    }

    public class Presentations
    {
        /// <summary>
        /// ReadOnly, Untitled and WithWindow are ignored here, while PowerPoint uses them.
        /// </summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            return new Presentation(LibreOffice.LocalPath(FileName));
        }
    }

    public class Presentation
    {
        private readonly string path;
        private Slides slides;
        internal Presentation(string path) { this.path = path; }

        /// <summary>The slides in their order, read on first use (a .ppt is made a .pptx first).</summary>
        public Slides Slides
        {
            get
            {
                if (slides != null) return slides;
                string pptx = path;
                if (!path.EndsWith(".pptx", System.StringComparison.OrdinalIgnoreCase))
                {
                    pptx = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".pptx");
                    LibreOffice.Convert(path, pptx, "pptx");
                }
                using (PresentationDocument document = PresentationDocument.Open(pptx, false))
                {
                    PresentationPart part = document.PresentationPart;
                    slides = new Slides(part.Presentation.SlideIdList.Elements<P.SlideId>()
                        .Select(id => new Slide(((SlidePart)part.GetPartById(id.RelationshipId)).Slide)).ToList());
                }
                if (pptx != path) File.Delete(pptx);
                return slides;
            }
        }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            // Throws for any format but PDF, whereas PowerPoint saves many file types.
            if (FileFormat != PpSaveAsFileType.ppSaveAsPDF) throw new System.NotSupportedException("Only PDF is saved here.");
            LibreOffice.Convert(path, FileName, "pdf");
        }

        /// <summary>
        /// Empty in this stub; PowerPoint's Close closes the presentation.
        /// </summary>
        public void Close() { }
    }

    public class Slides
    {
        private readonly List<Slide> slides;
        internal Slides(List<Slide> slides) { this.slides = slides; }
        public int Count { get { return slides.Count; } }
        /// <summary>The slide at index, counted from 1.</summary>
        public Slide this[int index] { get { return slides[index - 1]; } }
    }

    public class Slide
    {
        internal Slide(P.Slide slide)
        {
            Shapes = slide.CommonSlideData.ShapeTree.Elements<P.Shape>().Select(shape => new Shape(shape)).ToList();
        }

        /// <summary>
        /// A zero-based list of top-level p:sp shapes only, whereas PowerPoint's Shapes counts from
        /// 1 and also holds pictures and groups.
        /// </summary>
        public List<Shape> Shapes { get; }
    }

    public class Shape
    {
        internal Shape(P.Shape shape)
        {
            if (shape.TextBody != null) TextFrame = new TextFrame(string.Join("\r",
                shape.TextBody.Elements<DocumentFormat.OpenXml.Drawing.Paragraph>().Select(paragraph => paragraph.InnerText)));
        }

        public MsoTriState HasTextFrame { get { return TextFrame != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public TextFrame TextFrame { get; }
    }

    public class TextFrame
    {
        internal TextFrame(string text) { TextRange = new TextRange { Text = text }; }
        public MsoTriState HasText { get { return TextRange.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public TextRange TextRange { get; }
    }

    public class TextRange
    {
        public string Text { get; internal set; }
    }
}
