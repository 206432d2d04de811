/*
 * Starts the built exe under Mono as the PHP page would, with the source path hex-encoded and a
 * new name. It then checks the files left in the exe's own folder. Run deletes that run's PDF
 * first, so an earlier run can't satisfy the assertions. Each source file is copied into a fresh
 * temp folder, so runs don't touch the data folder or each other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace php_Call_exe.Tests
{
    /// <summary>The program as a PHP page starts it: the exe under Mono, with the path in hex and a new name.</summary>
    public class ProgramTests
    {
        static readonly string exeDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Starts the program with path in hex, after removing the PDF that an earlier run left.</summary>
        static int Run(string path, string name, string pdf)
        {
            // File.Delete does not throw when the file is absent, so a first run needs no check.
            File.Delete(Path.Combine(exeDir, pdf));
            // Each UTF-8 byte becomes two lowercase hex digits, so a Chinese path stays plain
            // ASCII on the command line; for example, "/tmp" gives 2f746d70.
            string hex = string.Concat(Encoding.UTF8.GetBytes(path).Select(b => b.ToString("x2")));
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(exeDir, "php_Call_exe.exe") + "\" " + hex + " \"" + name + "\"")
            { UseShellExecute = false };
            // MONO_IOMAP=all makes Mono map Windows-style backslashes and letter case when it
            // opens files.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(start))
            {
                program.WaitForExit();
                return program.ExitCode;
            }
        }

        static string CopyOfData(string file, string folder, string name)
        {
            // A GUID-named folder per call keeps copies apart, and the prefix lets a test put
            // non-ASCII characters in the folder name.
            string dir = Path.Combine(Path.GetTempPath(), folder + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.Copy(Path.Combine(exeDir, "data", file), path);
            return path;
        }

        [Fact]
        public void WordFileBecomesPdfBesideTheExe()
        {
            // The spaced, dotted name " word.job " is expected to come out trimmed with its dot
            // made an underscore, as word_job.docx and word_job.pdf.
            Assert.Equal(0, Run(CopyOfData("report.docx", "in", "report.docx"), " word.job ", "word_job.pdf"));

            Assert.True(File.Exists(Path.Combine(exeDir, "word_job.docx")));
            string text = new ReadFile.fileType().PDF_to_Text(Path.Combine(exeDir, "word_job.pdf"));
            Assert.Contains("Quarterly report\nSales grew in the north.", text);
        }

        [Fact]
        public void PowerPointFileWithChinesePathBecomesPdfBesideTheExe()
        {
            Assert.Equal(0, Run(CopyOfData("slides.pptx", "演示", "幻灯片.pptx"), "deck", "deck.pdf"));

            string text = new ReadFile.fileType().PDF_to_Text(Path.Combine(exeDir, "deck.pdf"));
            Assert.Contains("First slide title", text);
            Assert.Contains("Second slide text", text);
        }

        [Fact]
        public void MissingFileWritesNothing()
        {
            // Exit code 0 is expected even for a missing file, so only the absence of both outputs
            // shows that nothing was written.
            Assert.Equal(0, Run("/tmp/no-such-folder/gone.docx", "gone", "gone.pdf"));

            Assert.False(File.Exists(Path.Combine(exeDir, "gone.docx")));
            Assert.False(File.Exists(Path.Combine(exeDir, "gone.pdf")));
        }
    }
}
