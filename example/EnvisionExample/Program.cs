/*
 * Runs the Envision libraries once, from the command line, on one PDF. After checking that the PDF
 * and the output folder exist, it prints the OCR object's status and what it reports about the
 * file, renders the PDF to a TIFF in the folder, then queues the PDF with a PDF output and calls
 * Recognize. Each step's result is printed, and once the arguments pass, the program returns 0
 * whatever the steps report.
 */
using System;
using System.IO;
using Envision;
using ObneTor;

namespace EnvisionExample
{
    /// <summary>
    /// Shows the Envision libraries the way a caller uses them, on one PDF.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2 || !File.Exists(args[0]) || !Directory.Exists(args[1]))
            {
                Console.WriteLine("Usage: EnvisionExample <PDF file> <output folder> [<company> <serial>]");
                return 1;
            }
            string pdf = Path.GetFullPath(args[0]);
            string folder = Path.GetFullPath(args[1]);
            string name = Path.GetFileNameWithoutExtension(pdf);

            PelnemexOCR ocr = new PelnemexOCR();
            // Init runs only when both company and serial are given; otherwise the object stays as
            // its constructor left it.
            if (args.Length >= 4)
            {
                Console.WriteLine("Init: " + ocr.Init(args[2], args[3]));
            }
            Console.WriteLine("IsPelnemexOCRAlive: " + ocr.IsPelnemexOCRAlive);
            Console.WriteLine("IsOCRFile: " + ocr.IsOCRFile(pdf));
            Console.WriteLine("IsSearchableDocument: " + ocr.IsSearchableDocument(pdf, string.Empty) + " (0 yes, 1 no, 2 unknown)");

            PDFToImageConverter converter = new PDFToImageConverter();
            string tiff = Path.Combine(folder, name + ".tif");
            int converted = converter.Convert(pdf, tiff, string.Empty);
            Console.WriteLine("PDF to TIFF: " + converted + " " + converter.GetErrorDetail(converted) + ": " + tiff);

            // Input and output are queued only for a live engine, but Recognize runs either way,
            // so its code and message are printed in both cases.
            if (ocr.IsPelnemexOCRAlive)
            {
                ocr.DocInputs.AddDocInput(pdf, string.Empty, string.Empty);
                ocr.DocOutputs.AddDocOutput(OCREnum.OutputType.PDF, Path.Combine(folder, name + ".ocr.pdf"));
            }
            int recognized = ocr.Recognize();
            Console.WriteLine("Recognize: " + recognized + " " + ocr.GetErrorString(recognized));

            LogSettings log = new LogSettings();
            Console.WriteLine("Process log: " + Path.Combine(log.ProcessLogFolder, log.ProcessLogFileName));
            ocr.Dispose();
            return 0;
        }
    }
}
