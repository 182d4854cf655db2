// STAND-IN: replaces the licensed zip component that 002 Archive.cs calls (XceedZipLib).
// Only the members Archive.cs uses are here. The component's licence stays in force: this
// stand-in knows no valid key, so Zip() always answers xcd_notlicensed and writes nothing.
namespace XceedZipLib
{
    /// <summary>
    /// Result codes of Zip().
    /// </summary>
    public enum xcdError
    {
        xcd_noerror = 0,
        xcd_notlicensed = 1,
    }

    /// <summary>
    /// The zip component as Archive.Create drives it.
    /// </summary>
    public class XceedZipClass
    {
        /// <summary>
        /// Path of the archive to write.
        /// </summary>
        public string ZipFilename { get; set; }

        /// <summary>
        /// Files to put into the archive, separated by '|'.
        /// </summary>
        public string FilesToProcess { get; set; }

        /// <summary>
        /// Unlocks the component with a licence key. No key is valid for the stand-in.
        /// </summary>
        public void License(string key)
        {
        }

        /// <summary>
        /// Writes the archive once the component is licensed, which the stand-in never is.
        /// </summary>
        public xcdError Zip()
        {
            return xcdError.xcd_notlicensed;
        }
    }
}
