// Part of the stand-ins in stubs/: the one call to LibreOffice that the Word stand-in and the
// DocumentConverter replacement both hand their conversions on to.
using System;
using System.Diagnostics;
using System.IO;

static class LibreOffice
{
    // Writes the PDF of inputFile to outputFile; false when LibreOffice made none.
    public static bool ConvertToPdf(String inputFile, String outputFile)
    {
        String outDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        ProcessStartInfo start = new ProcessStartInfo("soffice", "--headless --convert-to pdf --outdir \"" + outDir + "\" \"" + inputFile + "\"");
        start.UseShellExecute = false;
        start.CreateNoWindow = true;
        using (Process process = Process.Start(start))
        {
            process.WaitForExit();
        }
        String pdf = Path.Combine(outDir, Path.GetFileNameWithoutExtension(inputFile) + ".pdf");
        bool made = File.Exists(pdf);
        if (made)
        {
            File.Copy(pdf, outputFile, true);
        }
        if (Directory.Exists(outDir))
        {
            Directory.Delete(outDir, true);
        }
        return made;
    }
}
