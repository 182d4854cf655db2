using System;
using System.ComponentModel;

namespace Pelnemex.EnvisionZip
{
    /// <summary>
    /// This class is meant to be "wrapper" of all
    /// enums required to make the Pelnemex.EnvisionZip
    /// class library run.
    /// </summary>
    public class Enum
    {
        /// <summary>
        /// Values are returned by Archive.Create; UnableToCreateArchive is never returned there,
        /// and a failed Zip call reports UnknownError.
        /// </summary>
        public enum Error
        {
            [Description("Operation successful")]
            Success = 0,
            [Description("Unable to create archive")]
            UnableToCreateArchive,
            [Description("Archive folder does not exist")]
            ArchiveFolderDoesNotExist,
            [Description("No files specifed for archive")]
            NoFilesSpecifiedForArchive,
            [Description("Unknown error")]
            UnknownError
        }
    }
}
