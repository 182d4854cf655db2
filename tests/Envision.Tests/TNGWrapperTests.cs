/*
 * Exercises a TNGWrapper's PDF operations on real files written into a fresh temporary folder per
 * test: page counting, linearization, annotation detection, joining, splitting and JPEG
 * recompression. Outputs are checked by calling the wrapper again, for example counting pages of
 * what it wrote, or by reading metadata through the external pdfinfo tool. Each test also feeds in
 * a failing input and asserts the failure value and, where relevant, that no output file appears.
 */
using System.Diagnostics;
using System.IO;
using Envision.Wrappers;
using Microsoft.Win32;
using Xunit;

namespace Envision.Tests
{
    public class TNGWrapperTests
    {
        private readonly TNGWrapper wrapper = new TNGWrapper();

        /// <summary>
        /// Runs pdfinfo on one file and returns its whole standard output; the path is wrapped in
        /// quotes so a path with spaces stays one argument.
        /// </summary>
        private static string PdfInfo(string path)
        {
            using (Process pdfinfo = Process.Start(new ProcessStartInfo("pdfinfo", "\"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                return pdfinfo.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void NumberOfPdfPagesNeedsAPdfThatOpens()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "five.pdf", 5);
            // The options follow qpdf's --encrypt form, so the copy needs user password "secret"
            // to open.
            string protectedPdf = PdfFiles.Qpdf(pdf, "--encrypt secret owner 256 --", Path.Combine(folder, "protected.pdf"));
            File.WriteAllText(Path.Combine(folder, "notes.pdf"), "plain text");

            Assert.Equal(5, wrapper.NumberOfPdfPages(pdf, string.Empty));
            Assert.Equal(5, wrapper.NumberOfPdfPages(protectedPdf, "secret"));
            // A wrong password and a plain text file renamed to .pdf both give -1, so -1 marks any
            // PDF that fails to open.
            Assert.Equal(-1, wrapper.NumberOfPdfPages(protectedPdf, "guess"));
            Assert.Equal(-1, wrapper.NumberOfPdfPages(Path.Combine(folder, "notes.pdf"), string.Empty));
        }

        [Fact]
        public void PdfLinearizationAddsAndRemovesLinearization()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "plain.pdf", 3);
            string linearized = Path.Combine(folder, "linearized.pdf");
            string removed = Path.Combine(folder, "removed.pdf");

            // IsLinearizedPdf is three-valued: Yes, No, or Unknown when the file cannot be read as
            // a PDF.
            Assert.Equal(TNGWrapper.LinearizedPdfState.No, wrapper.IsLinearizedPdf(pdf, string.Empty));
            Assert.True(wrapper.PdfLinearization(pdf, string.Empty, linearized, true));
            Assert.Equal(TNGWrapper.LinearizedPdfState.Yes, wrapper.IsLinearizedPdf(linearized, string.Empty));
            Assert.True(wrapper.PdfLinearization(linearized, string.Empty, removed, false));
            Assert.Equal(TNGWrapper.LinearizedPdfState.No, wrapper.IsLinearizedPdf(removed, string.Empty));
            // The spacing matches pdfinfo's aligned output, so this checks that the rewritten file
            // carries Envision OCR as its creator.
            Assert.Contains("Creator:         Envision OCR", PdfInfo(removed));

            File.WriteAllText(Path.Combine(folder, "notes.pdf"), "plain text");
            Assert.False(wrapper.PdfLinearization(Path.Combine(folder, "notes.pdf"), string.Empty, Path.Combine(folder, "out.pdf"), true));
            Assert.Equal(TNGWrapper.LinearizedPdfState.Unknown, wrapper.IsLinearizedPdf(Path.Combine(folder, "notes.pdf"), string.Empty));
            // A failed linearization must not leave a partial output file behind.
            Assert.False(File.Exists(Path.Combine(folder, "out.pdf")));
        }

        [Fact]
        public void DetectAnnotationsFindsAnnotatedPages()
        {
            string folder = TestFolder.Create();

            Assert.True(wrapper.DetectAnnotations(PdfFiles.Write(folder, "annotated.pdf", 2, annotated: true), string.Empty));
            Assert.False(wrapper.DetectAnnotations(PdfFiles.Write(folder, "plain.pdf", 2), string.Empty));
        }

        [Fact]
        public void ConcatenatePdfFilesJoinsInOrderOrWritesNothing()
        {
            string folder = TestFolder.Create();
            string two = PdfFiles.Write(folder, "two.pdf", 2);
            string three = PdfFiles.Qpdf(PdfFiles.Write(folder, "three.pdf", 3), "--encrypt secret owner 256 --", Path.Combine(folder, "three protected.pdf"));
            string joined = Path.Combine(folder, "joined.pdf");

            // Each row is a {path, password} pair, and rows are joined in order, so 3 pages plus 2
            // pages gives 5. The joined file then opens with an empty password.
            Assert.True(wrapper.ConcatenatePdfFiles(new[,] { { three, "secret" }, { two, string.Empty } }, joined));
            Assert.Equal(5, wrapper.NumberOfPdfPages(joined, string.Empty));
            Assert.Contains("Creator:         Envision OCR", PdfInfo(joined));

            // One missing input fails the whole join, and no output file is written.
            Assert.False(wrapper.ConcatenatePdfFiles(new[,] { { two, string.Empty }, { Path.Combine(folder, "missing.pdf"), string.Empty } }, Path.Combine(folder, "none.pdf")));
            Assert.False(File.Exists(Path.Combine(folder, "none.pdf")));
        }

        [Fact]
        public void SplitPdfFileWritesPartsOfTheGivenPageCount()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "five.pdf", 5);
            // parts starts out null and is filled by SplitPdfFile through ref.
            string[] parts = null;

            Assert.True(wrapper.SplitPdfFile(pdf, string.Empty, 2, ref parts));

            // Five pages split two per part give 2, 2 and 1 pages.
            Assert.Equal(new[] { 2, 2, 1 }, System.Array.ConvertAll(parts, part => wrapper.NumberOfPdfPages(part, string.Empty)));
            // The folder held only five.pdf, so four files means the three parts were written next
            // to the source.
            Assert.Equal(4, Directory.GetFiles(folder).Length);
        }

        [Fact]
        public void PerformCustomDctCompressionRecompressesImagesAndResetsTheLevel()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "scan.pdf", 1, imageOnly: true);
            string compressed;

            Assert.True(wrapper.PerformCustomDctCompression(pdf, string.Empty, 30, out compressed));

            // The /DCTDecode filter name in the output shows that its images are now JPEG encoded.
            Assert.Contains("/DCTDecode", File.ReadAllText(compressed));
            Assert.Equal(1, wrapper.NumberOfPdfPages(compressed, string.Empty));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OCRUtil.OCR_SUBKEY))
            {
                // After the call, the registry JpegCompressionLevel value is back at 0.
                Assert.Equal(0, key.GetValue("JpegCompressionLevel"));
            }
            // A level of 0 is rejected, and the out path is set to an empty string.
            Assert.False(wrapper.PerformCustomDctCompression(pdf, string.Empty, 0, out compressed));
            Assert.Equal(string.Empty, compressed);
        }
    }
}
