using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using XceedZipLib;

namespace Pelnemex.EnvisionZip
{
    /// <summary>
    /// This class represents a compressed archive.
    /// </summary>
    public class Archive
    {
        /// <summary>
        /// Xceed ZIP Serial Key
        /// </summary>
        private static readonly string SERIAL_KEY = "YOUR-XCEED-ZIP-LICENSE-KEY";

        /// <summary>
        /// Holds only files that existed when they were added.
        /// </summary>
        private Inputs documentArchiveCollection;
        private string archivePath;


        #region Archive

        /// <summary>
        /// Non-parameterized constructor.
        /// </summary>
        public Archive()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// Requires an absolute path to be specified for the archive scope variable.
        /// </summary>
        public Archive(string archivePath)
        {
            // A null path is ignored by the setter, leaving archivePath null.
            Path = archivePath;
            this.DocumentArchiveCollection = new Inputs();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Archive()
        {
            // Runs on the finalizer thread; it only drops the reference and releases nothing.
            this.DocumentArchiveCollection = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This method returns the folderpath which is
        /// the scope variable 'archivePath'.
        /// </summary>
        public string Folder
        {
            get
            {
                string folder = string.Empty;
                try
                {
                    // An empty or null Path yields an empty folder, which makes
                    // DoesArchiveFolderExist false.
                    if (this.Path != null && this.Path.Equals(string.Empty) == false)
                    {
                        System.IO.FileInfo archiveFile = new System.IO.FileInfo(this.Path);
                        // A relative Path is resolved against the current working directory by
                        // FileInfo.
                        folder = archiveFile.DirectoryName;
                        archiveFile = null;
                    }
                }
                catch (System.Exception)
                {
                }
                return folder;
            }
        }

        /// <summary>
        /// This method returns the filename of the
        /// the scope variable 'archivePath'.
        /// </summary>
        public string FileName
        {
            get
            {
                string fileName = string.Empty;
                try
                {
                    if (this.Path != null && this.Path.Equals(string.Empty) == false)
                    {
                        System.IO.FileInfo archiveFile = new System.IO.FileInfo(this.Path);
                        fileName = archiveFile.Name;
                        archiveFile = null;
                    }
                }
                catch (System.Exception)
                {
                }
                return fileName;
            }
        }

        /// <summary>
        /// This method returns the absoluteFilePath 
        /// which is the scope variable 'archivePath'.
        /// </summary>
        public string Path
        {
            get
            {
                return archivePath;
            }
            set
            {
                // Null is ignored, so Path keeps its previous value, which may still be null from
                // construction.
                if (value != null)
                {
                    archivePath = value;
                }
            }
        }

        #endregion

        #region DoesArchiveExist

        /// <summary>
        /// Returns true if the Path property holds
        /// the absolute file path to an archive, and
        /// the archive exists in the filesystem.
        /// Otherwise, it returns false.
        /// </summary>
        /// <returns></returns>
        private bool DoesArchiveExist()
        {
            bool exists = false;
            try
            {
                // Used after zipping to confirm that the archive file was actually written.
                exists = File.Exists(this.Path);
            }
            catch (System.Exception)
            {
            }
            return exists;
        }

        #endregion

        #region DoesArchiveFolderExist

        /// <summary>
        /// Returns true if this.Folder is not null or empty
        /// and the path exists within the filesystem.
        /// Otherwise, it returns false.
        /// </summary>
        public bool DoesArchiveFolderExist()
        {
            bool exists = false;
            try
            {
                // Folder is recomputed from Path on every access.
                if (this.Folder != null && this.Folder.Equals(string.Empty) == false)
                {
                    exists = Directory.Exists(this.Folder);
                }
            }
            catch (System.Exception)
            {
            }
            return exists;
        }

        #endregion

        #region DocumentArchiveCollection

        /// <summary>
        /// Dynamically-sized resizeable collection.
        /// Stores all Input inputArchives as they are
        /// added to the Archive instance.
        /// </summary>
        private Inputs DocumentArchiveCollection
        {
            get
            {
                return documentArchiveCollection;
            }
            set
            {
                documentArchiveCollection = value;
            }
        }

        /// <summary>
        /// Accepts an absolute path to a document 
        /// i.e., C:\myforms\12345.pdf
        /// Returns true if added, and false if not added.
        /// </summary>
        public bool AddFileToArchive(string absolutePath)
        {
            bool added = false;
            try
            {
                // Add and AddInputViaParamsReturnsInt32 return -1 when nothing was added, so any
                // index of 0 or above means success.
                if (this.DocumentArchiveCollection.AddInputViaParamsReturnsInt32(absolutePath) >= 0)
                {
                    added = true;
                }
            }
            catch (Exception)
            {
            }
            return added;
        }

        #endregion

        #region CreateFileList

        /// <summary>
        /// This method should be safe
        /// Returns a string containing all file paths specified
        /// for archival, and separated by a pipeline bar (|)
        /// </summary>
        private string CreateFileList()
        {
            StringBuilder files = new StringBuilder();
            try
            {
                foreach (Input currentInput in this.DocumentArchiveCollection)
                {
                    // Files are checked again here, so anything deleted after it was added is
                    // dropped from the list.
                    if (currentInput.DoesInputExist() == true)
                    {
                        files.Append(currentInput.Path + "|");
                    }
                }
                // When no file qualifies, the builder is empty and indexing throws; the catch then
                // yields an empty string, which Create reports as NoFilesSpecifiedForArchive.
                if (files[files.Length - 1] == '|')
                {
                    files.Remove(files.Length - 1, 1);
                }
            }
            catch (Exception)
            {
            }
            return files.ToString();
        }

        #endregion

        #region Create

        /// <summary>
        /// Create method that requires Serial Number to be generated for Xceed.
        /// This method requires a non-null/empty string for archive location.
        /// This method requires a non-null/empty string of file paths.
        /// This method requires these file paths to be fully qualified, separated by a pipeline bar.
        /// i.e., C:\MyForms\12345.pdf|C:\MyForms\67890.pdf|C:\MyForms\323298429.pdf
        /// </summary>
        public Enum.Error Create()
        {
            // Kept outside the try so that finally can release the COM object.
            XceedZipClass objXceedZIPObj = null;
            Enum.Error envZipStatus = Enum.Error.UnknownError;

            // Built before the folder check, so the file system is touched even when the folder is
            // missing.
            string fileList = this.CreateFileList();

            try
            {
                if (this.DoesArchiveFolderExist() == true)
                {
                    // fileList is already non-null at this point; an empty list means every added
                    // file has vanished.
                    if (fileList.Equals(string.Empty) == false && fileList != null && this.DocumentArchiveCollection.Length > 0)
                    {
                        //Compression Code Logic
                        objXceedZIPObj = new XceedZipClass();
                        // License must be applied before any other call on the component.
                        objXceedZIPObj.License(SERIAL_KEY);
                        objXceedZIPObj.ZipFilename = this.Path;
                        objXceedZIPObj.FilesToProcess = fileList;
                        xcdError error = objXceedZIPObj.Zip();
                        // Success needs both a clean return code and the archive file actually on
                        // disk; any other outcome remains UnknownError.
                        if(error == xcdError.xcd_noerror && this.DoesArchiveExist() == true)
                        {
                            envZipStatus = Enum.Error.Success;
                        }
                    }
                    else
                    {
                        envZipStatus = Enum.Error.NoFilesSpecifiedForArchive;
                    }
                }
                else
                {
                    envZipStatus = Enum.Error.ArchiveFolderDoesNotExist;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (objXceedZIPObj != null)
                {
                    try
                    {
                        // Releases the COM reference right away instead of waiting for the
                        // finalizer of the runtime callable wrapper.
                        Marshal.ReleaseComObject(objXceedZIPObj);
                        objXceedZIPObj = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Forces collection and finalization so that leftover COM wrappers release their
                // native resources before returning.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return envZipStatus;
        }

        #endregion
    }
}
