// Stand-in for Microsoft Word's interop (Word is a host program and is not rebuilt): only the members
// that the program calls; a document's PDF export is handed on to LibreOffice.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdExportFormat { wdExportFormatPDF }

    public enum WdExportOptimizeFor { wdExportOptimizeForPrint }

    public enum WdExportRange { wdExportAllDocument }

    public enum WdExportItem { wdExportDocumentContent }

    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks }

    public class Application
    {
        public Documents Documents { get; } = new Documents();
    }

    public class Documents
    {
        public Document Open(String fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The document could not be opened.", fileName);
            }
            return new Document(fileName);
        }
    }

    public class Document
    {
        readonly String fileName;

        public Document(String fileName)
        {
            this.fileName = fileName;
        }

        // Writes the whole document as PDF to outputFileName; the other settings are the ones that
        // the program always passes, and the stand-in has no other way to export.
        public void ExportAsFixedFormat(String outputFileName, WdExportFormat exportFormat, bool openAfterExport,
            WdExportOptimizeFor optimizeFor, WdExportRange range, int from, int to, WdExportItem item,
            bool includeDocProps, bool keepIrm, WdExportCreateBookmarks createBookmarks, bool docStructureTags,
            bool bitmapMissingFonts, bool useIso19005_1, object fixedFormatExtClassPtr)
        {
            if (!LibreOffice.ConvertToPdf(fileName, outputFileName))
            {
                throw new IOException("The document could not be exported as PDF.");
            }
        }
    }
}
