// Stand-in for Microsoft Word's interop types, which need Word itself: the work is LibreOffice's.
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatPDF = 17 }

    public class _Application
    {
        public Documents Documents { get; } = new Documents();
        public bool Visible { get; set; }
        /// <summary>
        /// Empty in this stub, so nothing quits and SaveChanges is ignored; Word's Quit closes
        /// Word.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Application : _Application { }

    public class Documents
    {
        /// <summary>
        /// Only FileName is used here; Word also honours the other arguments, such as ReadOnly and
        /// the passwords.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return new Document(LibreOffice.LocalPath((string)FileName));
        }
    }

    public class _Document
    {
        private readonly string path;
        internal _Document(string path) { this.path = path; ActiveWindow = new Window(path); }

        public Window ActiveWindow { get; }

        public void SaveAs(ref object FileName, object FileFormat, params object[] rest)
        {
            if ((WdSaveFormat)FileFormat != WdSaveFormat.wdFormatPDF) throw new System.NotSupportedException("Only PDF is saved here.");
            LibreOffice.Convert(path, (string)FileName, "pdf");
        }

        /// <summary>
        /// Empty in this stub; Word's Close closes the document.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Document : _Document
    {
        internal Document(string path) : base(path) { }
    }

    public class Window
    {
        internal Window(string path) { Selection = new Selection(path); }
        public Selection Selection { get; }
    }

    public class Selection
    {
        private readonly string path;
        private string text;
        internal Selection(string path) { this.path = path; }

        /// <summary>Selects the whole document: its text, paragraphs ended by "\r\n" as Word copies them.</summary>
        public void WholeStory()
        {
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            LibreOffice.Convert(path, file, "txt:Text (encoded):UTF8");
            text = File.ReadAllText(file).Replace("\r\n", "\n").Replace("\n", "\r\n");
            File.Delete(file);
        }

        /// <summary>Puts the selected text on the clipboard.</summary>
        public void Copy() { System.Windows.Forms.Clipboard.SetText(text); }
    }
}
