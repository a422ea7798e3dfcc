/*
 * Each test converts a file inside its own random temp folder, made by the constructor, and checks
 * the returned code and the output file.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace DOCTOPDF.Tests
{
    public class ConverterServicesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh folder name.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ConverterServicesTests()
        {
            Directory.CreateDirectory(folder);
        }

        // The Excel branch of btnConvert_Click: the PDF goes where the save dialog says.
        [Fact]
        public void ConvertsASpreadsheetToThePdfAtTheOutputPath()
        {
            string input = Path.Combine(folder, "sheet.csv");
            File.WriteAllText(input, "Item,Count\nApples,3\nPears,5\n");
            // The output has a different folder and name than the input, so the test shows that
            // the PDF lands at the given path.
            string output = Path.Combine(folder, "saved", "Report.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(output));

            Int16 result = new ConverterServices().convert(input, output);

            Assert.Equal(0, result);
            // Every PDF begins with the ASCII bytes "%PDF".
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(output), 0, 4));
        }

        [Fact]
        public void RefusesATypeTheConverterDoesNotTake()
        {
            string input = Path.Combine(folder, "picture.png");
            File.WriteAllText(input, "not a document");
            // PNG is not among the types the converter takes, so no file should appear here.
            string output = Path.Combine(folder, "picture.pdf");

            Int16 result = new ConverterServices().convert(input, output);

            Assert.NotEqual(0, result);
            Assert.False(File.Exists(output));
        }
    }
}
