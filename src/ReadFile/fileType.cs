/*
 * Extracts plain text from Word, PowerPoint and PDF files, and converts Word, Excel and PowerPoint
 * files to PDF. Each method stands alone and keeps no state between calls. The Office methods
 * start their own Office application through COM interop, open the source, then either read it or
 * save it in another format. The text readers return an empty string when anything throws, and the
 * Word and PowerPoint readers end by killing Office processes by name. The converters return an
 * empty string on success or the exception message on failure, and PDF text comes from PDFBox.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.PowerPoint;
using org.apache.pdfbox.pdmodel;
using org.apache.pdfbox.util;

namespace ReadFile
{
    class fileType
    {
        public fileType() { }

        ~fileType() { }

        public string Word_to_Text(string path)
        {
            try
            {
                string str = string.Empty;

                object path2 = path;
                Microsoft.Office.Interop.Word.Application application = new Microsoft.Office.Interop.Word.Application();
                object missing = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Word.Documents documents = application.Documents;
                object missing1;
                object missing2;
                object missing3;
                object missing4;

                

                System.Diagnostics.Process[] ps;

                missing1 = System.Type.Missing;
                missing2 = System.Type.Missing;

                missing3 = System.Type.Missing;
                missing4 = System.Type.Missing;

                // The first argument is the path, and every other Open parameter is left missing
                // so that Word applies its defaults.
                Microsoft.Office.Interop.Word._Document _document = documents.Open(
                 ref path2,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing,
                 ref missing1,
                 ref missing2,
                 ref missing3,
                 ref missing4);

                // Selecting the whole story and copying it puts the document's text on the Windows
                // clipboard, where it is read back as plain text. This replaces whatever the
                // clipboard held before, and clipboard access needs an STA thread.
                _document.ActiveWindow.Selection.WholeStory();
                _document.ActiveWindow.Selection.Copy();

                // If the clipboard holds no text, GetData gives null and ToString throws, which
                // the catch turns into an empty result.
                str = System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Text).ToString();

                missing4 = System.Type.Missing;
                missing3 = System.Type.Missing;
                missing2 = System.Type.Missing;

                // Only the document is closed here; the process loop below is what ends Word.
                _document.Close(
                    ref missing4,
                    ref missing3,
                    ref missing2);

                // Kills every process named WINWORD, including any Word instance opened outside
                // this method.
                ps = System.Diagnostics.Process.GetProcessesByName("WINWORD");


                for (int i = 0; i < ps.Count(); i++)
                {
                    ps[i].Kill();
                }

                return str;
            }
            catch (Exception ex)
            {
                // Any failure while opening, copying or closing yields an empty string, so an
                // empty document and an error look the same to callers.
                return "";
            }
        }

        public string PPT_to_Text(string path)
        {
            try
            {
                string content = string.Empty;
                Microsoft.Office.Interop.PowerPoint.Application app = new Microsoft.Office.Interop.PowerPoint.Application();
                // The Open arguments are read-only off, untitled off and with-window on, so
                // PowerPoint shows a window for the file.
                var presentation = app.Presentations.Open(path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoTrue);
                // PowerPoint indexes slides from 1, hence i + 1; with 3 slides the loop reads
                // Slides[1], Slides[2] and Slides[3].
                for (int i = 0; i < presentation.Slides.Count; i++)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in presentation.Slides[i + 1].Shapes)
                    {
                        // Only shapes that can hold text and actually contain some are used, each
                        // adding its text plus a newline in slide-then-shape order.
                        if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                string text = shape.TextFrame.TextRange.Text;
                                content = content + text + "\n";
                            }
                        }
                    }
                }
                presentation.Close();
                app.Quit();
                // After Quit, every process named powerpnt is killed as well.
                System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("powerpnt");


                for (int i = 0; i < ps.Count(); i++)
                {
                    ps[i].Kill();
                }
                return content;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        public string PDF_to_Text(string path)
        {
            // doc is declared outside the try so that the finally block can close it whether
            // extraction succeeded or threw.
            PDDocument doc = null; try
            {
                doc = PDDocument.load(path);
                PDFTextStripper stripper = new PDFTextStripper();
                // With default settings, getText reads every page of the loaded document into one
                // string.
                return stripper.getText(doc);
            }
            catch (Exception e)
            {
                return string.Empty;
            }
            finally
            {
                if (doc != null)
                {
                    doc.close();
                }
            }
        }
        /// <summary>
        /// 用于将数字转换成英文字母
        /// </summary>
        /// <param name="num">数字</param>
        /// <returns>英文字母</returns>
        public string englishCounter(int num)
        {
            // Maps num to an uppercase letter by ASCII code, where 65 is 'A': 0 gives A, 25 gives
            // Z, and 27 wraps to 1 + 65 = 66, which is B.
            return Convert.ToChar(num % 26 + 65).ToString();
        }

        /// <summary>
        /// Converts a Word file to a PDF at target, returning an empty string on success or the
        /// exception message on failure.
        /// </summary>
        public string Word2Pdf(string source, string target)
        {
            try
            {
                Microsoft.Office.Interop.Word._Application application = new Microsoft.Office.Interop.Word.Application();

                //Source string格式路径，Target是string格式路径  
                //打开文档返回Document类型，命名空间Microsoft.Office.Interop.Word  
                Microsoft.Office.Interop.Word.Documents documents = application.Documents;

                object Source = source;
                object oMissing = System.Reflection.Missing.Value;
                object oTrue = true;

                // The third Open argument is ReadOnly, set true so the source file is not
                // modified; the rest are left missing.
                Microsoft.Office.Interop.Word.Document document
                    = documents.Open(ref Source, ref oMissing, ref oTrue, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                    ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing
                        );

                object Target = target;


                // Saving with wdFormatPDF writes the PDF to the target path.
                document.SaveAs(ref Target, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF, oMissing, oMissing, oMissing, oMissing
                    , oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                application.Visible = false;
                //退出  
                application.Quit(ref oMissing, ref oMissing, ref oMissing);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #region Excel2Pdf
        /// <summary>
        /// Follows the same contract as Word2Pdf: an empty string on success, or the exception
        /// message on failure.
        /// </summary>
        public string Excel2Pdf(string source, string target)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application oExcel = new Microsoft.Office.Interop.Excel.Application();
                Object oMissing = System.Reflection.Missing.Value;
                //指定string路径下的文档
                Microsoft.Office.Interop.Excel.Workbook oBook = oExcel.Workbooks.Open(source,
               oMissing, oMissing, oMissing, oMissing, oMissing,
               oMissing, oMissing, oMissing, oMissing, oMissing,
               oMissing, oMissing, oMissing, oMissing);
                //XlFileFormat为excel支持存储的格式，这里指定PDF格式  
                Microsoft.Office.Interop.Excel.XlFileFormat xlFormat = (Microsoft.Office.Interop.Excel.XlFileFormat)57;
                //将oBook另存为（SaveAs）路径path下的PDF文档
                oBook.SaveAs(target, xlFormat, oMissing, oMissing,
                oMissing, oMissing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                oMissing, oMissing, oMissing, oMissing, oMissing);
                oExcel.Visible = false;
                //退出  
                oExcel.Quit();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion


        #region PowerPoint2Pdf
        public  string PowerPoint2Pdf(string source, string target)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application powerPoint = new Microsoft.Office.Interop.PowerPoint.Application();
                // Opens the file without a window and saves it in one expression, passing
                // msoTriStateMixed as the EmbedTrueTypeFonts argument.
                powerPoint.Presentations.Open(source, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse).SaveAs(target, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsPDF, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                powerPoint.Quit();
                // Releases the runtime callable wrapper so that the COM reference count drops and
                // the PowerPoint process can end after Quit.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(powerPoint);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion


    }
}
