// Replacement for the outside DocumentConverter library, which can't be had: only the members that
// the program calls, converting for real by handing on to LibreOffice.
using System;
using System.IO;

namespace com.gmail.nishantsinhaindia.DocumentConverter
{
    public enum ContentType
    {
        UNKNOWN,
        PDF,
        // The types that the converter takes: those that the program's Browse filters offer.
        DOC, DOCX, TXT, RTF, XML, XLS, XLSX, CSV, PPT, PPTX, VSD, VDX
    }

    public enum ConversionType
    {
        INPUTFILE_TO_PDF
    }

    public static class Util
    {
        // 0 and the file's type when the converter takes it; UNKNOWN and -1 else.
        public static Int16 getFileExtension(String fileName, out ContentType contentType)
        {
            String extension = Path.GetExtension(fileName).TrimStart('.').ToUpperInvariant();
            contentType = Enum.IsDefined(typeof(ContentType), extension) ? (ContentType)Enum.Parse(typeof(ContentType), extension) : ContentType.UNKNOWN;
            if (contentType > ContentType.PDF)
            {
                return 0;
            }
            contentType = ContentType.UNKNOWN;
            return -1;
        }

        public static String getTargetFileName(String folder, String inputFile, ContentType contentType)
        {
            return Path.Combine(folder, Path.GetFileNameWithoutExtension(inputFile) + "." + contentType.ToString().ToLowerInvariant());
        }
    }

    public interface IConverter
    {
        Int16 convert(String inputFile, String outputFile, ContentType contentType);
    }

    public interface IDocumentConverterFactory
    {
        IConverter getConverter(ConversionType conversionType);
    }

    public class DocumentConverterFactory : IDocumentConverterFactory
    {
        public IConverter getConverter(ConversionType conversionType)
        {
            return new PdfConverter();
        }
    }

    class PdfConverter : IConverter
    {
        // 0 once the PDF stands at outputFile; -1 when LibreOffice made none.
        public Int16 convert(String inputFile, String outputFile, ContentType contentType)
        {
            return (Int16)(LibreOffice.ConvertToPdf(inputFile, outputFile) ? 0 : -1);
        }
    }
}
