/*
 * Checks the image converter end to end. PDFs written by PdfFiles are converted with different
 * output types, compressions, resolutions and merge settings, and ImageFiles reads the headers of
 * the images written. Convert returns 0 on success and an error code otherwise; the last test ties
 * codes 2, 5 and 11 to their texts.
 */
using System.IO;
using ObneTor;
using Xunit;

namespace Envision.Tests
{
    public class PDFToImageConverterTests
    {
        [Fact]
        public void ConvertByDefaultWritesOneG4TiffWithEveryPageAt300Dpi()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "three pages.pdf", 3);
            string tiff = Path.Combine(folder, "out.tif");

            Assert.Equal(0, new PDFToImageConverter().Convert(pdf, tiff, string.Empty));

            // Default settings give one TIFF holding all three pages. Each page has compression 4
            // (CCITT Group 4), one sample per pixel and a width of 2550 pixels, because a Letter
            // page is 612 points wide and 612 / 72 × 300 = 2550.
            Assert.Equal(new[] { new[] { 4, 2550, 1 }, new[] { 4, 2550, 1 }, new[] { 4, 2550, 1 } }, ImageFiles.TiffPages(tiff));
            Assert.Single(Directory.GetFiles(folder, "*.tif"));
        }

        [Fact]
        public void ConvertWritesPngAndJpegInTheChosenColourAndSize()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "one page.pdf", 1);
            PDFToImageConverter converter = new PDFToImageConverter();
            converter.OutputType = PDFToImageConverter.ImageOutputType.PNG;
            converter.Compression = PDFToImageConverter.ImageCompressionType.PNG_COLOR;
            // At 75 dpi the width is 612 / 72 × 75 = 637.5, which the test expects as 638. PNG
            // colour type 2 is RGB.
            converter.Resolution = PDFToImageConverter.ImageResolution.DPI_75;
            Assert.Equal(0, converter.Convert(pdf, Path.Combine(folder, "page.png"), string.Empty));
            Assert.Equal(new[] { 638, 2 }, ImageFiles.Png(Path.Combine(folder, "page.png")));

            converter.OutputType = PDFToImageConverter.ImageOutputType.JPEG;
            converter.Compression = PDFToImageConverter.ImageCompressionType.JPEG_GRAYSCALE;
            // The same converter keeps its 75 dpi setting, but a fixed width of 306 pixels is set
            // and expected back, with one grayscale component.
            converter.ImageSizeX = 306;
            Assert.Equal(0, converter.Convert(pdf, Path.Combine(folder, "page.jpg"), string.Empty));
            Assert.Equal(new[] { 306, 1 }, ImageFiles.Jpeg(Path.Combine(folder, "page.jpg")));
        }

        [Fact]
        public void ConvertWritesAFilePerPageUnlessTiffPagesAreMerged()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "two pages.pdf", 2);
            PDFToImageConverter converter = new PDFToImageConverter();
            // With merging off, each page goes to its own file, named after the target with _1 or
            // _2 added before the extension, and the target itself is not written.
            converter.Merge = false;
            converter.Compression = PDFToImageConverter.ImageCompressionType.TIFF_COLOR_LZW;

            Assert.Equal(0, converter.Convert(pdf, Path.Combine(folder, "out.tif"), string.Empty));

            // TIFF compression 5 is LZW and 3 samples per pixel is RGB, which matches
            // TIFF_COLOR_LZW.
            Assert.Equal(new[] { new[] { 5, 2550, 3 } }, ImageFiles.TiffPages(Path.Combine(folder, "out_1.tif")));
            Assert.Single(ImageFiles.TiffPages(Path.Combine(folder, "out_2.tif")));
            Assert.False(File.Exists(Path.Combine(folder, "out.tif")));
        }

        [Fact]
        public void ConvertOpensAProtectedPdfOnlyWithItsPassword()
        {
            string folder = TestFolder.Create();
            // qpdf encrypts the copy with 256-bit keys; the first word after --encrypt is the user
            // password that Convert must be given.
            string pdf = PdfFiles.Qpdf(PdfFiles.Write(folder, "plain.pdf", 1), "--encrypt secret owner 256 --", Path.Combine(folder, "protected.pdf"));
            PDFToImageConverter converter = new PDFToImageConverter();

            // A wrong or an empty password gives code 5, failed to open PDF. Only the user
            // password gives 0 and a one-page TIFF.
            Assert.Equal(5, converter.Convert(pdf, Path.Combine(folder, "wrong.tif"), "guess"));
            Assert.Equal(5, converter.Convert(pdf, Path.Combine(folder, "none.tif"), string.Empty));
            Assert.Equal(0, converter.Convert(pdf, Path.Combine(folder, "right.tif"), "secret"));
            Assert.Single(ImageFiles.TiffPages(Path.Combine(folder, "right.tif")));
        }

        [Fact]
        public void ConvertRefusesMissingFilesAndMismatchedSettings()
        {
            string folder = TestFolder.Create();
            string pdf = PdfFiles.Write(folder, "one page.pdf", 1);
            PDFToImageConverter converter = new PDFToImageConverter();

            // Code 2 is returned both for a missing input PDF and for an output path whose folder
            // does not exist.
            Assert.Equal(2, converter.Convert(Path.Combine(folder, "missing.pdf"), Path.Combine(folder, "out.tif"), string.Empty));
            Assert.Equal(2, converter.Convert(pdf, Path.Combine(folder, "missing", "out.tif"), string.Empty));
            converter.Compression = PDFToImageConverter.ImageCompressionType.PNG_COLOR;
            // A PNG compression with the default TIFF output type is refused with code 11, and no
            // TIFF is left in the folder.
            Assert.Equal(11, converter.Convert(pdf, Path.Combine(folder, "out.tif"), string.Empty));
            Assert.Empty(Directory.GetFiles(folder, "*.tif"));
        }

        [Fact]
        public void GetErrorDetailDescribesTheConverterCodes()
        {
            PDFToImageConverter converter = new PDFToImageConverter();

            Assert.Equal("Conversion successful", converter.GetErrorDetail(0));
            Assert.Equal("Invalid input or output file", converter.GetErrorDetail(2));
            Assert.Equal("Failed to open PDF", converter.GetErrorDetail(5));
            Assert.Equal("Exception occured in PDFtoIMG.dll", converter.GetErrorDetail(-1));
            // A code with no text, such as 9, gives an empty string.
            Assert.Equal(string.Empty, converter.GetErrorDetail(9));
            Assert.Equal("Invalid Image Settings", converter.GetErrorDetail(11));
        }
    }
}
