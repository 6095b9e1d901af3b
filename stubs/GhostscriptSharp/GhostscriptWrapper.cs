// Stand-in for the GhostscriptSharp library, which is not served here: only the call that
// BookCover makes, handed to Debian's gs (package ghostscript).
using System;
using System.Diagnostics;

namespace GhostscriptSharp
{
    public class GhostscriptWrapper
    {
        /// <summary>Renders one page of a PDF at the given resolution into an image file.</summary>
        public static void GeneratePageThumb(string inputPath, string outputPath, int page, int dpiX, int dpiY)
        {
            ProcessStartInfo info = new ProcessStartInfo("gs", string.Format(
                "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=bmp16m -dFirstPage={0} -dLastPage={0} -r{1}x{2} \"-sOutputFile={3}\" \"{4}\"",
                page, dpiX, dpiY, outputPath, inputPath));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process gs = Process.Start(info))
            {
                string output = gs.StandardOutput.ReadToEnd() + gs.StandardError.ReadToEnd();
                gs.WaitForExit();
                if (gs.ExitCode != 0)
                {
                    throw new InvalidOperationException("Ghostscript failed: " + output);
                }
            }
        }
    }
}
