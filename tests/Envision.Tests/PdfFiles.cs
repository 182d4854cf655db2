/*
 * Builds minimal PDF files by hand for the tests. Write lists the object bodies, numbers them from
 * 1 in order, records each one's offset, and ends with a cross-reference table and trailer that
 * point back at them. Qpdf hands an existing file to the qpdf command-line tool to make encrypted
 * or otherwise rewritten copies.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Envision.Tests
{
    /// <summary>
    /// Writes small PDFs for the tests, and changes them with qpdf.
    /// </summary>
    internal static class PdfFiles
    {
        // A grey gradient of 100 x 100 pixels, large enough to stay an image object when rewritten.
        private static readonly string Grey = string.Concat(Enumerable.Range(0, 10000).Select(i => (i % 256).ToString("X2")));

        /// <summary>
        /// A Letter-size PDF whose pages each show "Page n" as text, or only a grey image.
        /// </summary>
        internal static string Write(string folder, string name, int pages, bool imageOnly = false, bool annotated = false)
        {
            // Objects 1 to 4 are shared: the catalog, the page tree, the font and the grey image.
            // Page n then takes object 5 + 2(n-1) and its content stream 6 + 2(n-1), so with 3
            // pages the Kids list is 5 7 9.
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(i => (5 + 2 * i) + " 0 R")) + "] /Count " + pages + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Type /XObject /Subtype /Image /Width 100 /Height 100 /ColorSpace /DeviceGray /BitsPerComponent 8 /Filter /ASCIIHexDecode /Length " + (Grey.Length + 1) + " >>\nstream\n" + Grey + ">\nendstream",
            };
            for (int page = 1; page <= pages; page++)
            {
                // Image-only pages scale the 100 × 100 image to 400 points square at (100, 200).
                // Other pages draw "Page n" as text, which is what the searchable-document tests
                // tell apart.
                string content = imageOnly ? "q 400 0 0 400 100 200 cm /Im1 Do Q" : "BT /F1 24 Tf 72 700 Td (Page " + page + ") Tj ET";
                string annotations = annotated ? " /Annots [<< /Type /Annot /Subtype /Text /Rect [100 100 120 120] /Contents (Note) >>]" : string.Empty;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> /XObject << /Im1 4 0 R >> >> /Contents " + (6 + 2 * (page - 1)) + " 0 R" + annotations + " >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // Each offset is taken before its object is appended. The file is written as
                // ASCII, so character positions equal byte positions.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the free head of the list, so Size is the object count plus one; each
            // entry is exactly 20 bytes long.
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");

            string path = Path.Combine(folder, name);
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        /// <summary>
        /// Runs qpdf on the file: for example "--encrypt user owner 256 --" or "--linearize".
        /// </summary>
        internal static string Qpdf(string source, string options, string target)
        {
            // Both paths are quoted, so names with spaces, such as "three pages.pdf", reach qpdf
            // as single arguments.
            using (Process qpdf = Process.Start(new ProcessStartInfo("qpdf", options + " \"" + source + "\" \"" + target + "\"") { UseShellExecute = false }))
            {
                // Waits for qpdf to exit, so the target file is complete when it is returned.
                qpdf.WaitForExit();
            }
            return target;
        }
    }
}
