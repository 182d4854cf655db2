// STAND-IN: replaces the maker's PDF toolkit (Pelnemex.TNG) that 004 Wrappers/TNGWrapper.cs calls.
// Only the members TNGWrapper uses are here. They do the real work by handing on to Debian's
// qpdf (page counts, linearization, annotations, merging, splitting, document information),
// poppler's pdftotext (text on a page) and Ghostscript (JPEG recompression). Document(key) takes
// its key; the toolkit has no licence logic of its own. Failures come back as Error.ERR_DOCUMENT.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Microsoft.Win32;
using Pelnemex.TNG.Enum;

namespace Pelnemex.TNG.Enum
{
    public enum Error
    {
        ERR_OK = 0,
        ERR_DOCUMENT = 1,
    }

    public enum Linearize
    {
        LINEARIZE_NONE = 0,
        LINEARIZE_DEFAULT = 1,
    }

    public enum SplitMode
    {
        PAGES = 0,
    }

    public enum TextExtractStyle
    {
        Image = 0,
    }
}

namespace Pelnemex.TNG
{
    /// <summary>
    /// Facts about one PDF, opened with Password when it has one.
    /// </summary>
    public class PdfInfo
    {
        public string Path { get; set; }
        public string Password { get; set; }

        public Error GetPageCount(ref int pageCount)
        {
            int pages = Tools.PageCount(Path, Password);
            if (pages < 0)
            {
                return Error.ERR_DOCUMENT;
            }
            pageCount = pages;
            return Error.ERR_OK;
        }

        public Error IsLinearized(ref bool linearized)
        {
            string output;
            if (!Tools.IsPdf(Path) || !Tools.Qpdf("--check-linearization" + Tools.Password(Password) + " " + Tools.Quote(Path), out output))
            {
                return Error.ERR_DOCUMENT;
            }
            linearized = output.Contains("no linearization errors");
            return Error.ERR_OK;
        }

        /// <summary>
        /// The words on one page (numbered from 1); an image-only page has none.
        /// </summary>
        public PdfText GetText(TextExtractStyle style, int pageNumber, ref Error error)
        {
            string password = string.IsNullOrEmpty(Password) ? string.Empty : " -opw " + Tools.Quote(Password) + " -upw " + Tools.Quote(Password);
            string text;
            if (!Tools.IsPdf(Path) || Tools.Run("pdftotext", "-q -f " + pageNumber + " -l " + pageNumber + password + " " + Tools.Quote(Path) + " -", out text) != 0)
            {
                error = Error.ERR_DOCUMENT;
                return null;
            }
            error = Error.ERR_OK;
            return new PdfText(text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        /// <summary>
        /// Adds every annotation of every page to the list.
        /// </summary>
        public Error GetAnnotations(ref ArrayList annotations)
        {
            Dictionary<string, object> objects = Tools.Objects(Path, Password);
            if (objects == null)
            {
                return Error.ERR_DOCUMENT;
            }
            foreach (object entry in objects.Values)
            {
                Dictionary<string, object> value = Tools.Value(entry);
                if (value != null && "/Page".Equals(Tools.Get(value, "/Type")))
                {
                    object pageAnnotations = Tools.Get(value, "/Annots");
                    if (pageAnnotations is string)
                    {
                        pageAnnotations = Tools.Get(Tools.Get(objects, "obj:" + pageAnnotations) as Dictionary<string, object>, "value");
                    }
                    if (pageAnnotations is IList)
                    {
                        annotations.AddRange((IList)pageAnnotations);
                    }
                }
            }
            return Error.ERR_OK;
        }
    }

    /// <summary>
    /// The text found on a page.
    /// </summary>
    public class PdfText
    {
        internal PdfText(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    public class Inputs
    {
        internal readonly List<KeyValuePair<string, string>> Files = new List<KeyValuePair<string, string>>();

        public void Add(string path, string password)
        {
            Files.Add(new KeyValuePair<string, string>(path, password));
        }
    }

    public class Output
    {
        internal Output(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public class Outputs : IEnumerable
    {
        internal readonly List<Output> Files = new List<Output>();

        public void Add(string path)
        {
            Files.Add(new Output(path));
        }

        public int Count
        {
            get { return Files.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Files.GetEnumerator();
        }
    }

    public class DocInfo
    {
        internal readonly Dictionary<string, string> Entries = new Dictionary<string, string>();

        public bool Enabled { get; set; }

        public void Add(string key, string value)
        {
            Entries[key] = value;
        }
    }

    public class Split
    {
        public bool Enabled { get; set; }
        public SplitMode Mode { get; set; }
        public int PagesPerFile { get; set; }
    }

    /// <summary>
    /// Joins its inputs in order into one document and writes it to each output, or, split, into
    /// parts of PagesPerFile pages that replace the outputs (name-1.pdf, name-2.pdf, ...).
    /// </summary>
    public class Document
    {
        private static readonly string JPEG_LEVEL_SUBKEY = @"SOFTWARE\Pelnemex\Pelnemex OCR\1.0.0";

        public Document(string unlockKey)
        {
            Inputs = new Inputs();
            Outputs = new Outputs();
            DocInfo = new DocInfo();
            Split = new Split();
            Linearize = Linearize.LINEARIZE_NONE;
        }

        public Inputs Inputs { get; private set; }
        public Outputs Outputs { get; private set; }
        public DocInfo DocInfo { get; private set; }
        public Split Split { get; private set; }
        public Linearize Linearize { get; set; }

        public Error Process()
        {
            List<string> temporary = new List<string>();
            try
            {
                if (Inputs.Files.Count == 0 || Outputs.Count == 0 || Inputs.Files.Any(input => Tools.PageCount(input.Key, input.Value) < 1))
                {
                    return Error.ERR_DOCUMENT;
                }
                string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Outputs.Files[0].Path));
                Func<string> work = () => { string path = System.IO.Path.Combine(folder, Guid.NewGuid().ToString("N") + ".pdf"); temporary.Add(path); return path; };

                // One document from the inputs; a single input keeps its encryption.
                string current = Inputs.Files[0].Key;
                string password = Inputs.Files[0].Value;
                string output;
                if (Inputs.Files.Count > 1)
                {
                    StringBuilder pages = new StringBuilder("--empty --pages");
                    foreach (KeyValuePair<string, string> input in Inputs.Files)
                    {
                        pages.Append(" ").Append(Tools.Quote(input.Key)).Append(Tools.Password(input.Value)).Append(" 1-z");
                    }
                    current = work();
                    password = null;
                    if (!Tools.Qpdf(pages + " -- " + Tools.Quote(current), out output))
                    {
                        return Error.ERR_DOCUMENT;
                    }
                }

                int jpegLevel = JpegCompressionLevel();
                if (jpegLevel >= 1 && jpegLevel <= 100)
                {
                    string recompressed = work();
                    string encrypted = work();
                    string gsPassword = string.IsNullOrEmpty(password) ? string.Empty : " -sPDFPassword=" + Tools.Quote(password);
                    if (Tools.Run("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=pdfwrite -dPassThroughJPEGImages=false -dAutoFilterColorImages=false -dAutoFilterGrayImages=false -dColorImageFilter=/DCTEncode -dGrayImageFilter=/DCTEncode -dJPEGQ=" + jpegLevel + gsPassword + " -sOutputFile=" + Tools.Quote(recompressed) + " " + Tools.Quote(current), out output) != 0
                        || !Tools.Qpdf(Tools.Quote(recompressed) + " --copy-encryption=" + Tools.Quote(current) + (string.IsNullOrEmpty(password) ? string.Empty : " --encryption-file-password=" + Tools.Quote(password)) + " " + Tools.Quote(encrypted), out output))
                    {
                        return Error.ERR_DOCUMENT;
                    }
                    current = encrypted;
                }

                if (DocInfo.Enabled && DocInfo.Entries.Count > 0)
                {
                    string described = work();
                    if (!WriteDocInfo(current, password, described, work()))
                    {
                        return Error.ERR_DOCUMENT;
                    }
                    current = described;
                }

                string options = Tools.Password(password) + (Linearize == Linearize.LINEARIZE_DEFAULT ? " --linearize" : string.Empty);
                if (Split.Enabled)
                {
                    int pageCount = Tools.PageCount(current, password);
                    int perFile = Math.Max(1, Split.PagesPerFile);
                    string template = Outputs.Files[0].Path;
                    List<string> parts = new List<string>();
                    for (int first = 1; first <= pageCount; first += perFile)
                    {
                        string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(template), System.IO.Path.GetFileNameWithoutExtension(template) + "-" + (parts.Count + 1) + ".pdf");
                        parts.Add(path);
                        temporary.Add(path);
                        if (!Tools.Qpdf(Tools.Quote(current) + options + " --pages . " + first + "-" + Math.Min(pageCount, first + perFile - 1) + " -- " + Tools.Quote(path), out output))
                        {
                            return Error.ERR_DOCUMENT;
                        }
                    }
                    // The parts are kept only when all were written.
                    temporary.RemoveAll(parts.Contains);
                    Outputs.Files.Clear();
                    parts.ForEach(Outputs.Add);
                }
                else
                {
                    foreach (Output target in Outputs.Files)
                    {
                        if (!Tools.Qpdf(Tools.Quote(current) + options + " " + Tools.Quote(target.Path), out output))
                        {
                            return Error.ERR_DOCUMENT;
                        }
                    }
                }
                return Error.ERR_OK;
            }
            catch (Exception)
            {
                return Error.ERR_DOCUMENT;
            }
            finally
            {
                foreach (string path in temporary)
                {
                    try { File.Delete(path); } catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// The JPEG quality (1 to 100) that callers leave in the registry for the next Process.
        /// </summary>
        private static int JpegCompressionLevel()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(JPEG_LEVEL_SUBKEY))
            {
                object value = key == null ? null : key.GetValue("JpegCompressionLevel");
                return value is int ? (int)value : 0;
            }
        }

        /// <summary>
        /// Writes source to target with DocInfo's entries added to its document information.
        /// </summary>
        private bool WriteDocInfo(string source, string password, string target, string jsonPath)
        {
            string output;
            if (!Tools.Qpdf("--json=2 --json-key=qpdf --json-object=trailer" + Tools.Password(password) + " " + Tools.Quote(source), out output))
            {
                return false;
            }
            JavaScriptSerializer json = new JavaScriptSerializer();
            IList qpdf = (IList)((Dictionary<string, object>)json.DeserializeObject(output))["qpdf"];
            Dictionary<string, object> header = (Dictionary<string, object>)qpdf[0];
            Dictionary<string, object> trailer = Tools.Value(((Dictionary<string, object>)qpdf[1])["trailer"]);

            Dictionary<string, object> info = new Dictionary<string, object>();
            if (trailer.ContainsKey("/Info"))
            {
                Dictionary<string, object> existing = Tools.Value(Tools.Get(Tools.Objects(source, password), "obj:" + trailer["/Info"]));
                if (existing != null)
                {
                    info = existing;
                }
            }
            foreach (KeyValuePair<string, string> entry in DocInfo.Entries)
            {
                info["/" + entry.Key] = "u:" + entry.Value;
            }
            string infoObject = (Convert.ToInt32(header["maxobjectid"]) + 1) + " 0 R";
            trailer["/Info"] = infoObject;

            Dictionary<string, object> update = new Dictionary<string, object>();
            update["obj:" + infoObject] = new Dictionary<string, object> { { "value", info } };
            update["trailer"] = new Dictionary<string, object> { { "value", trailer } };
            File.WriteAllText(jsonPath, json.Serialize(new Dictionary<string, object> { { "qpdf", new object[] { header, update } } }));
            return Tools.Qpdf(Tools.Password(password) + " " + Tools.Quote(source) + " --update-from-json=" + Tools.Quote(jsonPath) + " " + Tools.Quote(target), out output);
        }
    }

    /// <summary>
    /// Runs the Debian tools that do the toolkit's work.
    /// </summary>
    internal static class Tools
    {
        internal static string Quote(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        internal static string Password(string password)
        {
            return string.IsNullOrEmpty(password) ? string.Empty : " --password=" + Quote(password);
        }

        /// <summary>
        /// True for an existing file that starts like a PDF.
        /// </summary>
        internal static bool IsPdf(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            byte[] header = new byte[5];
            using (FileStream stream = File.OpenRead(path))
            {
                return stream.Read(header, 0, 5) == 5 && Encoding.ASCII.GetString(header) == "%PDF-";
            }
        }

        /// <summary>
        /// The number of pages, or -1 when the file is no PDF or does not open.
        /// </summary>
        internal static int PageCount(string path, string password)
        {
            string output;
            int pages;
            return IsPdf(path) && Qpdf("--show-npages" + Password(password) + " " + Quote(path), out output) && int.TryParse(output.Trim(), out pages) ? pages : -1;
        }

        /// <summary>
        /// Every object of the PDF as qpdf's JSON shows it, by "obj:N G R", or null.
        /// </summary>
        internal static Dictionary<string, object> Objects(string path, string password)
        {
            string output;
            if (!IsPdf(path) || !Qpdf("--json=2 --json-key=qpdf" + Password(password) + " " + Quote(path), out output))
            {
                return null;
            }
            JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return (Dictionary<string, object>)((IList)((Dictionary<string, object>)json.DeserializeObject(output))["qpdf"])[1];
        }

        /// <summary>
        /// The dictionary of a JSON object entry ({"value": ...} or {"stream": {"dict": ...}}).
        /// </summary>
        internal static Dictionary<string, object> Value(object entry)
        {
            Dictionary<string, object> wrapper = entry as Dictionary<string, object>;
            if (wrapper == null)
            {
                return null;
            }
            if (wrapper.ContainsKey("stream"))
            {
                return Get((Dictionary<string, object>)wrapper["stream"], "dict") as Dictionary<string, object>;
            }
            return Get(wrapper, "value") as Dictionary<string, object>;
        }

        internal static object Get(Dictionary<string, object> dictionary, string key)
        {
            object value;
            return dictionary != null && key != null && dictionary.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Runs qpdf; true when it succeeded, with or without warnings (exit 0 or 3).
        /// </summary>
        internal static bool Qpdf(string arguments, out string output)
        {
            int code = Run("qpdf", arguments, out output);
            return code == 0 || code == 3;
        }

        internal static int Run(string tool, string arguments, out string output)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            try
            {
                using (Process process = Process.Start(start))
                {
                    System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                    output = process.StandardOutput.ReadToEnd();
                    error.Wait();
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception exception)
            {
                output = exception.Message;
                return -1;
            }
        }
    }
}
