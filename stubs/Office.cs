// Stand-in for Microsoft Office, which can't run here: the interop types hand their work to LibreOffice.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoTriStateMixed = -2 }

    /// <summary>Runs "soffice --headless --convert-to" with a profile of its own, and puts its output at target.</summary>
    internal static class LibreOffice
    {
        /// <summary>A path as the caller gave it, with Windows separators, made a full local path.</summary>
        public static string LocalPath(string path)
        {
            string full = Path.GetFullPath(path.Replace('\\', '/'));
            if (!File.Exists(full)) throw new FileNotFoundException("The file does not exist.", full);
            return full;
        }

        public static void Convert(string source, string target, string format)
        {
            string dir = Path.Combine(Path.GetTempPath(), "soffice-" + Guid.NewGuid().ToString("N"));
            try
            {
                var start = new ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to \""
                    + format + "\" --outdir \"" + dir + "\" \"" + source + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process soffice = Process.Start(start))
                {
                    soffice.StandardOutput.ReadToEnd();
                    soffice.WaitForExit();
                }
                string made = Path.Combine(dir, Path.GetFileNameWithoutExtension(source) + "." + format.Split(':')[0]);
                if (!File.Exists(made)) throw new IOException("LibreOffice could not convert " + source + " to " + format + ".");
                File.Copy(made, Path.GetFullPath(target.Replace('\\', '/')), true);
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
