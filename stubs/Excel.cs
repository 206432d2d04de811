// Stand-in for Microsoft Excel's interop types, which need Excel itself: the work is LibreOffice's.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Excel's file formats; 57 is PDF, which the callers name by number.</summary>
    public enum XlFileFormat { }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, params object[] rest)
        {
            return new Workbook(LibreOffice.LocalPath(Filename));
        }
    }

    public class Workbook
    {
        private readonly string path;
        internal Workbook(string path) { this.path = path; }

        public void SaveAs(object Filename, object FileFormat, params object[] rest)
        {
            if ((int)(XlFileFormat)FileFormat != 57) throw new System.NotSupportedException("Only PDF is saved here.");
            LibreOffice.Convert(path, (string)Filename, "pdf");
        }
    }
}
