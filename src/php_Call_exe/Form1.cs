/*
 * Runs as a one-shot converter that finishes inside the constructor and exits the process before
 * the form is ever shown. The constructor decodes a hex-encoded file path and copies that file
 * next to the executable under a new name. It then converts Word or PowerPoint files to PDF there
 * through the shared fileType instance. The decoding helpers and copyFile support this flow.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace php_Call_exe
{
    public partial class Form1 : Form
    {
        ReadFile.fileType type = new ReadFile.fileType();
        
        public Form1(string filePath, string fileName)
        {
            InitializeComponent();
            try
            {
                // filePath arrives as hex digit pairs of UTF-8 bytes; for example
                // "433A2F612E646F63" decodes to "C:/a.doc". A bad pair throws, which skips every
                // step that follows.
                filePath = Byte_to_String(filePath);
                filePath = System.Text.RegularExpressions.Regex.Replace(filePath, @"\t|\n|\r", "");
                fileName = fileName.Trim(' ').Trim('\r').Trim('\n');
                // Dots become underscores so that the only dot in the copied name is the one added
                // before the suffix; "r.v1" becomes "r_v1".
                fileName = fileName.Replace(".", "_");

                // The path is split on forward slashes only: "C:/up/a.b.docx" gives old_fileName
                // "a.b.docx", suffix "docx" and path "C:/up".
                string[] pathParts = filePath.Split('/');
                string old_fileName = pathParts[pathParts.Length - 1];
                string[] nameParts = old_fileName.Split('.');
                string suffix = nameParts[nameParts.Length - 1];
                string path = filePath.Replace('/' + old_fileName, "");

                
                copyFile(old_fileName, fileName + "." + suffix, path, Application.StartupPath);
                
                // Every WINWORD process is killed both before and after the conversion.
                foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcessesByName("WINWORD"))
                {
                    proc.Kill();
                }
                
                string source = Application.StartupPath + @"\" + fileName + "." + suffix;
                string target = Application.StartupPath + @"\" + fileName + ".pdf";
                
                // Contains matches both forms of each extension, so doc and docx go to Word, and
                // ppt and pptx to PowerPoint. Any other suffix is copied but not converted, and
                // the converters' returned error text is ignored.
                if (suffix.Contains("doc"))
                {
                    type.Word2Pdf(source, target);
                }
                else if (suffix.Contains("ppt"))
                {
                    type.PowerPoint2Pdf(source, target);
                }

                foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcessesByName("WINWORD"))
                {
                    proc.Kill();
                }
            }
            catch (Exception e)
            {

            }
            // Exit runs after both success and failure, so the form never appears.
            Environment.Exit(Environment.ExitCode);
        }

        public void copyFile(string old_fileName, string new_fileName , string sourcePath, string targetPath)
        {
            // The parts are joined with '/', which Windows file APIs accept alongside the
            // backslash paths built in the constructor.
            string fileNameExt = sourcePath + @"/" + old_fileName;
            string newFileNameExt = targetPath + @"/" + new_fileName;
            if (!System.IO.Directory.Exists(targetPath))
            {
                System.IO.Directory.CreateDirectory(targetPath);
            }
            // Passing true overwrites any existing file with the same name.
            System.IO.File.Copy(fileNameExt, newFileNameExt, true); 
        }

        public string String_to_Byte(string text)
        {
            // BitConverter produces dash-separated pairs, and this method joins them with commas
            // instead, so "ab" becomes "61,62". Byte_to_String reads unseparated pairs, not this
            // comma form.
            string[] hexPairs = BitConverter.ToString(Encoding.UTF8.GetBytes(text)).Split('-');
            string hex = "";
            for (int i = 0; i < hexPairs.Length; i++)
            {
                hex += hexPairs[i] + ",";
            }
            hex = hex.Trim(',');
            return hex;
        }

        public string Byte_to_String(string bytes)
        {
            string[] hexPairs = fixedSplit(bytes, 2);
            byte[] result = new byte[hexPairs.Length];
            for (int i = 0; i < hexPairs.Length; i++)
            {
                // Each pair is parsed as base 16 and then narrowed to a byte; text that is not hex
                // throws FormatException.
                result[i] = (byte)Convert.ToInt16(hexPairs[i], 16);
            }
            return Encoding.UTF8.GetString(result);
        }

        public string[] fixedSplit(string text,int len)
        {
           
            // Integer division already rounds down, so a trailing odd character is dropped:
            // "61626" with len 2 gives two parts, "61" and "62". A len of 0 throws
            // DivideByZeroException.
            int m = Convert.ToInt16(Math.Floor((double)(text.Length / len)));
            string[] result = new string[m];
            for (int i = 0; i < m; i++)
            {
                result[i] = text.Substring(i * len, len);
            }
            return result;
        }
    }
 }
