// STAND-IN: replaces the PDF rendering component (PDFtoIMG) that 003 ObneTor.PDFToImageConverter
// drives. It has the members the converter sets and renders for real: poppler's pdfinfo opens the
// PDF (password, page count, page size) and Debian's Ghostscript (gs) writes the images.
// Return codes are those of ObneTor.PDFToImageConverter.ErrorCodes. Ghostscript writes baseline
// JPEG and non-interlaced PNG, so JPEGProgressive and PNGInterlaced are kept but not applied.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PDFtoIMG
{
    /// <summary>
    /// The rendering component's interface, as the converter sets it.
    /// </summary>
    public interface PDFtoImage
    {
        short Compression { get; set; }
        short OutputType { get; set; }
        int Resolution { get; set; }
        string DebugLogPath { get; set; }
        bool DebugMode { get; set; }
        string DestinationPath { get; set; }
        string SourcePath { get; set; }
        int ImageSizeX { get; set; }
        int ImageSizeY { get; set; }
        bool JPEGProgressive { get; set; }
        bool Merge { get; set; }
        string PDFOpenPassword { get; set; }
        bool PNGInterlaced { get; set; }
        bool PreserveAnnotations { get; set; }
        bool PreserveAspectRatio { get; set; }
        int Convert();
    }

    /// <summary>
    /// Renders SourcePath into DestinationPath. A TIFF with Merge holds every page; otherwise a
    /// one-page PDF goes to DestinationPath and a longer one to name_1.ext, name_2.ext, ...
    /// </summary>
    public class PDFtoImageClass : PDFtoImage
    {
        private const int SUCCESS = 0;
        private const int FAILURE = 1;
        private const int INIT_GS_FAILURE = 4;
        private const int OPEN_PDF_FAILURE = 5;
        private const int INVALID_IMG_SETTINGS = 11;

        // Ghostscript device and TIFF compression for each Compression value, by output type:
        // 0 TIFF (G3, G4, colour PackBits, colour LZW, colour none), 2 JPEG (grey, colour),
        // 1 PNG (grey, colour).
        private static readonly string[] TiffDevices = { "tiffg3", "tiffg4", "tiff24nc", "tiff24nc", "tiff24nc" };
        private static readonly string[] TiffCompressions = { null, null, "pack", "lzw", "none" };

        public short Compression { get; set; }
        public short OutputType { get; set; }
        public int Resolution { get; set; }
        public string DebugLogPath { get; set; }
        public bool DebugMode { get; set; }
        public string DestinationPath { get; set; }
        public string SourcePath { get; set; }
        public int ImageSizeX { get; set; }
        public int ImageSizeY { get; set; }
        public bool JPEGProgressive { get; set; }
        public bool Merge { get; set; }
        public string PDFOpenPassword { get; set; }
        public bool PNGInterlaced { get; set; }
        public bool PreserveAnnotations { get; set; }
        public bool PreserveAspectRatio { get; set; }

        public int Convert()
        {
            string device = Device();
            if (device == null)
            {
                return INVALID_IMG_SETTINGS;
            }

            string info;
            int code = Run("pdfinfo", Password(" -upw ") + " " + Quote(SourcePath), out info);
            if (code < 0)
            {
                return INIT_GS_FAILURE;
            }
            if (code != 0)
            {
                return OPEN_PDF_FAILURE;
            }
            int pages = int.Parse(Regex.Match(info, @"^Pages:\s*(\d+)", RegexOptions.Multiline).Groups[1].Value);

            bool oneFile = pages == 1 || (OutputType == 0 && Merge);
            string extension = Path.GetExtension(DestinationPath);
            string pagePattern = Path.Combine(Path.GetDirectoryName(DestinationPath), Path.GetFileNameWithoutExtension(DestinationPath) + "_%d" + extension);

            StringBuilder arguments = new StringBuilder("-q -dSAFER -dBATCH -dNOPAUSE");
            arguments.Append(" -sDEVICE=").Append(device);
            if (OutputType == 0 && TiffCompressions[Compression] != null)
            {
                arguments.Append(" -sCompression=").Append(TiffCompressions[Compression]);
            }
            arguments.Append(" ").Append(ResolutionArgument(info));
            if (!PreserveAnnotations)
            {
                arguments.Append(" -dShowAnnots=false");
            }
            arguments.Append(Password(" -sPDFPassword="));
            arguments.Append(" -sOutputFile=").Append(Quote(oneFile ? DestinationPath : pagePattern));
            arguments.Append(" ").Append(Quote(SourcePath));

            string output;
            code = Run("gs", arguments.ToString(), out output);
            if (code < 0)
            {
                return INIT_GS_FAILURE;
            }
            bool written = oneFile ? File.Exists(DestinationPath) : File.Exists(pagePattern.Replace("%d", pages.ToString(CultureInfo.InvariantCulture)));
            return (code == 0 && written) ? SUCCESS : FAILURE;
        }

        /// <summary>
        /// The Ghostscript device for OutputType and Compression, or null when they don't fit.
        /// </summary>
        private string Device()
        {
            switch (OutputType)
            {
                case 0:
                    return (Compression >= 0 && Compression <= 4) ? TiffDevices[Compression] : null;
                case 1:
                    return Compression == 7 ? "pnggray" : Compression == 8 ? "png16m" : null;
                case 2:
                    return Compression == 5 ? "jpeggray" : Compression == 6 ? "jpeg" : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Resolution in dpi, or, when ImageSizeX or ImageSizeY asks for a size in pixels, the
        /// resolution that gives the first page that size.
        /// </summary>
        private string ResolutionArgument(string info)
        {
            if (ImageSizeX <= 0 && ImageSizeY <= 0)
            {
                return "-r" + Resolution.ToString(CultureInfo.InvariantCulture);
            }
            Match size = Regex.Match(info, @"^Page size:\s*([\d.]+) x ([\d.]+) pts", RegexOptions.Multiline);
            double xResolution = ImageSizeX * 72.0 / double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture);
            double yResolution = ImageSizeY * 72.0 / double.Parse(size.Groups[2].Value, CultureInfo.InvariantCulture);
            if (ImageSizeX <= 0)
            {
                xResolution = yResolution;
            }
            else if (ImageSizeY <= 0)
            {
                yResolution = xResolution;
            }
            else if (PreserveAspectRatio)
            {
                xResolution = yResolution = Math.Min(xResolution, yResolution);
            }
            return string.Format(CultureInfo.InvariantCulture, "-r{0:0.###}x{1:0.###}", xResolution, yResolution);
        }

        private string Password(string option)
        {
            return string.IsNullOrEmpty(PDFOpenPassword) ? string.Empty : option + Quote(PDFOpenPassword);
        }

        private static string Quote(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Runs a tool and returns its exit code with what it printed, or -1 when it can't be
        /// started. In DebugMode the command and its output are appended to DebugLogPath.
        /// </summary>
        private int Run(string tool, string arguments, out string output)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            int code;
            try
            {
                using (Process process = Process.Start(start))
                {
                    System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                    output = process.StandardOutput.ReadToEnd() + error.Result;
                    process.WaitForExit();
                    code = process.ExitCode;
                }
            }
            catch (Exception exception)
            {
                output = exception.Message;
                code = -1;
            }
            if (DebugMode && !string.IsNullOrEmpty(DebugLogPath))
            {
                try
                {
                    File.AppendAllText(DebugLogPath, DateTime.Now.ToString("s") + " " + tool + " " + arguments + Environment.NewLine + "exit " + code + ": " + output + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
            return code;
        }
    }
}
