using System.Collections.Generic;
using System.IO;

namespace Envision.Tests
{
    /// <summary>
    /// Reads what the tests check in the images the converter writes.
    /// </summary>
    internal static class ImageFiles
    {
        /// <summary>
        /// For each page of a TIFF: its compression, width and samples per pixel.
        /// </summary>
        internal static List<int[]> TiffPages(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            bool little = data[0] == (byte)'I';
            List<int[]> pages = new List<int[]>();
            for (long ifd = Read(data, 4, 4, little); ifd != 0; ifd = Read(data, (int)(ifd + 2 + 12 * Read(data, (int)ifd, 2, little)), 4, little))
            {
                int[] page = { 1, 0, 1 };
                for (int entry = 0; entry < Read(data, (int)ifd, 2, little); entry++)
                {
                    int at = (int)ifd + 2 + 12 * entry;
                    int tag = (int)Read(data, at, 2, little);
                    int value = (int)Read(data, at + 8, Read(data, at + 2, 2, little) == 3 ? 2 : 4, little);
                    if (tag == 259) page[0] = value;
                    if (tag == 256) page[1] = value;
                    if (tag == 277) page[2] = value;
                }
                pages.Add(page);
            }
            return pages;
        }

        /// <summary>
        /// Width and colour type (0 grey, 2 RGB) of a PNG.
        /// </summary>
        internal static int[] Png(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            return new[] { (int)Read(data, 16, 4, false), data[25] };
        }

        /// <summary>
        /// Width and number of colour components of a JPEG, from its frame header.
        /// </summary>
        internal static int[] Jpeg(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            int at = 2;
            while (data[at + 1] < 0xC0 || data[at + 1] > 0xC2)
            {
                at += 2 + (int)Read(data, at + 2, 2, false);
            }
            return new[] { (int)Read(data, at + 7, 2, false), data[at + 9] };
        }

        private static long Read(byte[] data, int at, int length, bool little)
        {
            long value = 0;
            for (int i = 0; i < length; i++)
            {
                value |= (long)data[at + (little ? i : length - 1 - i)] << (8 * i);
            }
            return value;
        }
    }
}
