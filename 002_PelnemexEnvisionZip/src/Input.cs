using System;
using System.IO;
using System.Text;

namespace Pelnemex.EnvisionZip
{
    //Non Serializable
    //Non Reflectable
    /// <summary>
    /// This class represents a scanned document
    /// to be stored within a compressed Archive.
    /// </summary>
    internal class Input
    {
        #region Fields & Headers

        /// <summary>
        /// Set to empty when the file is missing at construction, never to null.
        /// </summary>
        private string path;
        /// <summary>
        /// A new GUID per instance; Equals compares only this, so two Inputs for the same file are
        /// never equal.
        /// </summary>
        private string objectGuid;

        /// <summary>
        /// Null when the file did not exist at construction, which makes FileName and Folder return
        /// empty strings.
        /// </summary>
        private System.IO.FileInfo fileInfo;

        #endregion

        #region Input

        /// <summary>
        /// Non-parameterized constructor.
        /// </summary>
        public Input()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// Requires an absolute path to the input.
        /// </summary>
        /// <param name="absolutePath"></param>
        public Input(string absolutePath)
        {
            this.Reset(absolutePath);
        }

        /// <summary>
        /// Destructor for this class.
        /// </summary>
        ~Input()
        {
            // Only clears the reference; FileInfo holds no handle that would need closing.
            this.FileInfo = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Getter/Setter to change the internal object's GUID.
        /// </summary>
        private string ObjectId
        {
            get
            {
                return objectGuid;
            }
            set
            {
                // Null is ignored, so the existing GUID is kept.
                if (value != null)
                {
                    objectGuid = value;
                }
            }
        }

        /// <summary>
        /// Getter to return the internal object's GUID.
        /// </summary>
        internal string GetObjectId
        {
            get
            {
                return objectGuid;
            }
        }

        /// <summary>
        /// Returns the Absolute path of the input.
        /// </summary>
        internal string Path
        {
            get
            {
                return path;
            }
            set
            {
                if (value != null)
                {
                    path = value;
                }
            }
        }

        /// <summary>
        /// Returns true if this.Path is not null or blank, and the
        /// item exists within the file system.
        /// Returns false otherwise.
        /// </summary>
        internal bool DoesInputExist()
        {
            bool exists = false;
            try
            {
                // Checked on each call, so the result can differ from what held at construction.
                exists = File.Exists(this.Path);
            }
            catch (System.Exception)
            {
            }
            return exists;
        }

        /// <summary>
        /// Getter/Setter to change the internal FileInfo object.
        /// </summary>
        private FileInfo FileInfo
        {
            get
            {
                return fileInfo;
            }
            set
            {
                fileInfo = value;
            }
        }

        internal string FileName
        {
            get
            {
                if (this.FileInfo != null)
                {
                    return this.FileInfo.Name;
                }
                return string.Empty;
            }
        }

        internal string Folder
        {
            get
            {
                if (this.FileInfo != null)
                {
                    return this.FileInfo.DirectoryName;
                }
                return string.Empty;
            }
        }

        #endregion

        #region Reset

        /// <summary>
        /// This method resets internal properties, and accepts a path to set internal properties.
        /// </summary>
        private void Reset(string absolutePath)
        {
            // Every Reset gives the instance a new identity, which affects Equals.
            this.ObjectId = Guid.NewGuid().ToString();
            try
            {
                // Path and FileInfo are set together, so either both describe an existing file or
                // Path is empty and FileInfo is null.
                if (File.Exists(absolutePath) == true)
                {
                    this.Path = absolutePath;
                    this.FileInfo = new System.IO.FileInfo(absolutePath);
                }
                else
                {
                    this.Path = string.Empty;
                    this.FileInfo = null;
                }
            }
            catch (System.Exception)
            {
                this.Path = string.Empty;
                this.FileInfo = null;
            }
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            StringBuilder Result = new StringBuilder();
            Result.Append(Environment.NewLine);
            Result.Append("Class Name: " + this.GetType().Name + Environment.NewLine);
            Result.Append("Property: GetObjectId: " + this.GetObjectId + Environment.NewLine);
            Result.Append("Property: Path: " + this.Path + Environment.NewLine);
            Result.Append("Property: FileName: " + this.FileName + Environment.NewLine);
            Result.Append("Property: Folder: " + this.Folder + Environment.NewLine);
            Result.Append("Method: DoesInputExist(): " + this.DoesInputExist().ToString());
            return Result.ToString();
        }

        #endregion

        #region Equals

        /// <summary>
        /// The comparison body is empty and the result stays false, whatever the inputs.
        /// </summary>
        internal bool Similar(object obj)
        {
            bool similar = false;
            Input objInput = null;

            if (obj is Input)
            {
                objInput = (Input)obj;
                if (this.FileName.Equals(objInput.FileName) && this.Folder.Equals(objInput.Folder) &&
                    this.DoesInputExist() == objInput.DoesInputExist() &&
                    this.Path.Equals(objInput.Path))
                {
                }
            }
            return similar;
        }

        /// <summary>
        /// GetHashCode is not overridden alongside this, so equal instances can still land in
        /// different hash buckets.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool equal = false;
            Input objInput = null;

            if (obj is Input)
            {
                objInput = (Input)obj;
                if (this.GetObjectId.Equals(objInput.GetObjectId))
                {
                    equal = true;
                }
            }
            return equal;
        }

        #endregion
    }
}
