/*
 * Tests the OCR class in a setting where, as the first test shows, the engine licence is missing.
 * Construction logs the missing licence and leaves the instance not alive, Init fails, and
 * recognition and image output then return the unauthorized-use code. The other tests cover calls
 * that answer without the engine: error and extension queries, page lists, searchable-PDF checks
 * and file-type detection. They use PDFs from PdfFiles and images from PDFToImageConverter. One
 * test changes log settings under HKEY_LOCAL_MACHINE and restores them in a finally block.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Microsoft.Win32;
using ObneTor;
using Xunit;

namespace Envision.Tests
{
    public class PelnemexOCRTests
    {
        private static readonly int UnauthorizedUse = (int)OCREnum.OCRError.OCRERR_UNAUTHORIZED_USE;

        /// <summary>
        /// The Logs folder next to the assembly that holds the OCR class, where its default process
        /// log is written.
        /// </summary>
        private static string LogsBesideEnvision()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(PelnemexOCR).Assembly.Location), "Logs");
        }

        [Fact]
        public void NewPelnemexOCRLogsTheMissingEngineLicenceAndIsNotAlive()
        {
            string log = Path.Combine(LogsBesideEnvision(), "Vendor OCR Process Log.txt");
            // Deleting first means the checked text comes only from this construction; File.Delete
            // does not throw when the file is absent.
            File.Delete(log);

            PelnemexOCR ocr = new PelnemexOCR();

            Assert.False(ocr.IsPelnemexOCRAlive);
            string text = File.ReadAllText(log);
            Assert.Contains("Error: " + OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.OCRERR_MISSING_LIC_FILE), text);
            Assert.Contains("Fatal Error: Disposing Pelnemex OCR", text);
            // Calling Dispose on an instance that never came alive leaves it not alive.
            ocr.Dispose();
            Assert.False(ocr.IsPelnemexOCRAlive);
        }

        [Fact]
        public void LogSettingsFromTheRegistryGiveAnXmlProcessLog()
        {
            string folder = TestFolder.Create();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(OCRUtil.OCR_LOG_SETTINGS_SUBKEY))
            {
                // ProcessLogFormat 1 selects the XML process log, and ProcessLogFolder sends it to
                // the test folder. Writing under HKEY_LOCAL_MACHINE needs administrative rights.
                key.SetValue("ProcessLogFormat", 1, RegistryValueKind.DWord);
                key.SetValue("ProcessLogFolder", folder, RegistryValueKind.String);
            }
            try
            {
                new PelnemexOCR().Dispose();
            }
            finally
            {
                // The values are removed even if construction throws, so later tests fall back to
                // the text log beside the assembly.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OCRUtil.OCR_LOG_SETTINGS_SUBKEY, true))
                {
                    key.DeleteValue("ProcessLogFormat");
                    key.DeleteValue("ProcessLogFolder");
                }
            }

            Assert.Equal("JOBS", XDocument.Load(Path.Combine(folder, "Vendor OCR Process Log.xml")).Root.Name.LocalName);
            // Only the XML log was written to the folder, with no text log beside it.
            Assert.Single(Directory.GetFiles(folder));
        }

        [Fact]
        public void InitRefusesAnUnknownCompanyOrSerial()
        {
            PelnemexOCR ocr = new PelnemexOCR();

            // An unknown company and serial, empty strings and nulls all make Init return false
            // rather than throw.
            Assert.False(ocr.Init("Another Company", "00000000-0000-0000-0000-000000000000"));
            Assert.False(ocr.Init(string.Empty, string.Empty));
            Assert.False(ocr.Init(null, null));
        }

        [Fact]
        public void RecognizeAndImageOutputAreRefusedWithoutRegistration()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "in.pdf", 1);
            PelnemexOCR ocr = new PelnemexOCR();
            // Init fails here, so every call below is refused.
            ocr.Init("Another Company", "1234");
            ocr.DocInputs = new DocInputs();
            ocr.DocOutputs = new DocOutputs();
            ocr.DocInputs.AddDocInput(pdf, string.Empty, string.Empty);
            ocr.DocOutputs.AddDocOutput(OCREnum.OutputType.PDF, Path.Combine(folder, "out.pdf"));

            Assert.Equal(UnauthorizedUse, ocr.Recognize());
            Assert.Equal(UnauthorizedUse, ocr.OutputToImage(pdf, Path.Combine(folder, "out.tif"), string.Empty));
            Assert.Equal(UnauthorizedUse, ocr.OutputCollectionToImage());
            // The refused calls write nothing: the input PDF is still the only file.
            Assert.Equal(new[] { pdf }, Directory.GetFiles(folder));
        }

        [Fact]
        public void ErrorAndOutputTypeQueriesAnswerWithoutTheEngine()
        {
            PelnemexOCR ocr = new PelnemexOCR();

            // unchecked lets the literal, which exceeds int.MaxValue, be cast to a negative int.
            Assert.True(ocr.IsThresholdError(unchecked((int)0x80050021)));
            Assert.False(ocr.IsThresholdError(UnauthorizedUse));
            Assert.Equal("pdf", ocr.GetOutputTypeExtension(OCREnum.OutputType.PDFOnly));
            Assert.Equal("xml", ocr.GetOutputTypeExtension(OCREnum.OutputType.WordML2003));
            Assert.Equal("doc", ocr.GetOutputTypeExtension(OCREnum.OutputType.RTF2000SWord));
            Assert.Equal("tif", ocr.GetOutputTypeExtension(OCREnum.OutputType.TIFF));
            // Without the engine, GetErrorString returns an empty string, while OCRUtil still
            // describes codes from its own table.
            Assert.Equal(string.Empty, ocr.GetErrorString(UnauthorizedUse));
            Assert.Equal("Invalid input file type", OCRUtil.GetInstance.GetDescription(OCRUtil.GetInstance.OCRErrorMaxValue));
        }

        [Fact]
        public void PageListsReplacementsAndIniValuesFollowTheirRules()
        {
            // "odd" over 6 pages gives 1, 3, 5. The keyword is matched without regard to case, and
            // 0 pages give an empty list.
            Assert.Equal(new[] { 1, 3, 5 }, OCRUtil.GetInstance.GetPageList("odd", 6));
            Assert.Empty(OCRUtil.GetInstance.GetPageList("ODD", 0));
            // Each row of the array is a find/replace pair applied to the same string: a→b, c→d
            // and e→f.
            Assert.Equal("b-d-f", OCRUtil.GetInstance.ReplaceMultipleStrings("a-c-e", new[,] { { "a", "b" }, { "c", "d" }, { "e", "f" } }));
            // A missing INI file yields the default value passed last.
            Assert.Equal("fallback", Envision.Wrappers.IniFileParser.getInstance.GetIniKeyValue(Path.Combine(TestFolder.Create(), "missing.ini"), "ZoneSettings", "ZoneName1", "fallback"));
        }

        [Fact]
        public void IsSearchableDocumentTellsTextFromImageOnlyPdfs()
        {
            string folder = TestFolder.Create();
            string text = PdfFiles.Write(folder, "text.pdf", 2);
            string protectedPdf = PdfFiles.Qpdf(text, "--encrypt secret owner 256 --", Path.Combine(folder, "protected.pdf"));
            File.WriteAllText(Path.Combine(folder, "notes.pdf"), "plain text");
            PelnemexOCR ocr = new PelnemexOCR();

            // The result is 0 for a PDF with text and 1 for image-only pages. It is 2 for a
            // missing file, for plain text with a .pdf name, and for a wrong password.
            Assert.Equal(0, ocr.IsSearchableDocument(text, string.Empty));
            Assert.Equal(1, ocr.IsSearchableDocument(PdfFiles.Write(folder, "scan.pdf", 2, imageOnly: true), string.Empty));
            Assert.Equal(2, ocr.IsSearchableDocument(Path.Combine(folder, "missing.pdf"), string.Empty));
            Assert.Equal(2, ocr.IsSearchableDocument(Path.Combine(folder, "notes.pdf"), string.Empty));
            // With its user password, the encrypted PDF is read like the plain one and reports
            // text.
            Assert.Equal(0, ocr.IsSearchableDocument(protectedPdf, "secret"));
            Assert.Equal(2, ocr.IsSearchableDocument(protectedPdf, "guess"));
        }

        [Fact]
        public void IsOCRFileKnowsFilesByTheirContent()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "page.pdf", 1);
            PDFToImageConverter converter = new PDFToImageConverter();
            converter.Resolution = PDFToImageConverter.ImageResolution.DPI_75;
            converter.Convert(pdf, Path.Combine(folder, "page.tif"), string.Empty);
            converter.OutputType = PDFToImageConverter.ImageOutputType.PNG;
            converter.Compression = PDFToImageConverter.ImageCompressionType.PNG_GRAYSCALE;
            converter.Convert(pdf, Path.Combine(folder, "page.png"), string.Empty);
            converter.OutputType = PDFToImageConverter.ImageOutputType.JPEG;
            converter.Compression = PDFToImageConverter.ImageCompressionType.JPEG_COLOR;
            converter.Convert(pdf, Path.Combine(folder, "page.jpg"), string.Empty);
            File.WriteAllBytes(Path.Combine(folder, "dot.gif"), Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs="));
            File.WriteAllBytes(Path.Combine(folder, "dot.bmp"), Convert.FromBase64String("Qk06AAAAAAAAADYAAAAoAAAAAQAAAAEAAAABABgAAAAAAAQAAAAAAAAAAAAAAAAAAAAAAAAA////AA=="));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "plain text", Encoding.ASCII);
            // Plain text under a .pdf name: IsOCRFile judges by content, so this file is rejected
            // just like notes.txt.
            File.WriteAllText(Path.Combine(folder, "notes.pdf"), "plain text", Encoding.ASCII);
            PelnemexOCR ocr = new PelnemexOCR();

            foreach (string image in new[] { "page.pdf", "page.tif", "page.png", "page.jpg", "dot.gif", "dot.bmp" })
            {
                // The file name is the assertion message, so a failure names the format that was
                // not recognised.
                Assert.True(ocr.IsOCRFile(Path.Combine(folder, image)), image);
            }
            Assert.False(ocr.IsOCRFile(Path.Combine(folder, "notes.txt")));
            Assert.False(ocr.IsOCRFile(Path.Combine(folder, "notes.pdf")));
            Assert.False(ocr.IsOCRFile(Path.Combine(folder, "missing.pdf")));
        }

        [Fact]
        public void AnInputMadeFromAnotherDocumentIsProcessedAsADocument()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "printed.pdf", 1);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "\uFEFFtext", Encoding.Unicode);
            DocumentDetector detector = DocumentDetector.getInstance;

            Assert.Equal(OCREnum.ProcessingFileType.PDF, detector.DetectProcessingFileType(new DocInput(pdf, string.Empty, string.Empty), OCREnum.RecognizableFileTypes.PDF));
            // The third DocInput argument names another file. A .doc there makes the PDF a
            // DOCUMENT, while the PDF itself there, with TIFF_LE as the detected type, gives
            // IMAGE.
            Assert.Equal(OCREnum.ProcessingFileType.DOCUMENT, detector.DetectProcessingFileType(new DocInput(pdf, string.Empty, Path.Combine(folder, "letter.doc")), OCREnum.RecognizableFileTypes.PDF));
            Assert.Equal(OCREnum.ProcessingFileType.IMAGE, detector.DetectProcessingFileType(new DocInput(pdf, string.Empty, pdf), OCREnum.RecognizableFileTypes.TIFF_LE));
            // The Unicode text file is detected as UNICODE, yet its processing type is UNKNOWN.
            Assert.Equal(OCREnum.RecognizableFileTypes.UNICODE, detector.DetectDocumentType(folder, "notes.txt"));
            Assert.Equal(OCREnum.ProcessingFileType.UNKNOWN, detector.DetectProcessingFileType(new DocInput(Path.Combine(folder, "notes.txt"), string.Empty, string.Empty), OCREnum.RecognizableFileTypes.UNICODE));
        }
    }
}
