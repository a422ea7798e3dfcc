/*
 * Converts one input file to PDF. It derives the content type from the file's extension, asks a
 * converter factory for an input-to-PDF converter and returns the status code of the last step
 * that ran.
 */
using System;
using com.gmail.nishantsinhaindia.DocumentConverter;

namespace DOCTOPDF
{
    public class ConverterServices
    {
        public Int16 convert(String inputFile, String outputFile)
        {
            Int16 returnValue = -1;
            ContentType contentType = ContentType.UNKNOWN;
            // The extension lookup writes the content type through the out parameter. Any non-zero
            // status skips conversion and is returned unchanged.
            returnValue = Util.getFileExtension(inputFile, out contentType);
            if (returnValue == 0)
            {
                IDocumentConverterFactory documentConverterFactory = new DocumentConverterFactory();
                IConverter converter = documentConverterFactory.getConverter(ConversionType.INPUTFILE_TO_PDF);
                if (converter != null)
                {
                    returnValue = converter.convert(inputFile, outputFile, contentType);
                }
            }
            return returnValue;           
        }
    }
}
