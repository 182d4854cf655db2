/*
 * Holds the PDF security settings for COM and .NET callers: eight permission flags, an encryption
 * mode, and an owner and user password, all kept in private fields behind plain properties. The
 * constructor calls Reset, so a new instance starts with every permission allowed, encryption set
 * to None and both passwords empty. The two password setters ignore null, so once a password has
 * been set it can only be replaced by another string, including an empty one, or cleared by
 * calling Reset.
 */
using System;
using System.Runtime.InteropServices;

namespace Envision
{
    /// <summary>
    /// The fixed Guid gives COM clients a stable class identity, and AutoDual generates a dual
    /// class interface that exposes the public properties and Reset to both early-bound and
    /// late-bound callers.
    /// </summary>
    [ComVisible(true)]
    [Guid("1561D940-A290-4617-8FE0-F2A81FFCC9B7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]

    public class Security
    {

        #region Private Fields

        bool changeAnnotation;
        bool documentAssembly;
        bool selectionCopying;
        bool contentAccessibility;
        bool formFieldFillIn;
        bool changingDocument;
        bool printing;
        bool highQualityPrinting;
        /// <summary>
        /// Backs SecurityPassword; it holds a string from construction onward, because Reset stores
        /// an empty string and the setter drops null.
        /// </summary>
        string ownerPassword;
        OCREnum.PdfEncryptionMode encryptionMode;
        /// <summary>
        /// Backs OpenPassword and follows the same non-null rule as ownerPassword.
        /// </summary>
        string userPassword;
        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// Reset supplies all initial values, so any new field also needs a default there.
        /// </summary>
        public Security()
        {
            Reset();
        }


        ~Security()
        {
        }

        #endregion


        #region Public Properties

        public bool AllowChangingAnnotation
        {
            get
            {
                return changeAnnotation;
            }
            set
            {
                changeAnnotation = value;
            }
        }

        public bool AllowDocumentAssembly
        {
            get
            {
                return documentAssembly;
            }
            set
            {
                documentAssembly = value;
            }
        }

        public bool AllowSelectionCopyingContent
        {
            get
            {
                return selectionCopying;
            }
            set
            {
                selectionCopying = value;
            }
        }

        public bool AllowContentAccessibility
        {
            get
            {
                return contentAccessibility;
            }
            set
            {
                contentAccessibility = value;
            }
        }

        public bool AllowFormFieldFillIn
        {
            get
            {
                return formFieldFillIn;
            }
            set
            {
                formFieldFillIn = value;
            }
        }

        public bool AllowChangingDocument
        {
            get
            {
                return changingDocument;
            }
            set
            {
                changingDocument = value;
            }
        }

        public bool AllowPrinting
        {
            get
            {
                return printing;
            }
            set
            {
                printing = value;
            }
        }

        public bool AllowHighQualityPrinting
        {
            get
            {
                return highQualityPrinting;
            }
            set
            {
                highQualityPrinting = value;
            }
        }

        public string SecurityPassword
        {
            get
            {
                return ownerPassword;
            }
            set
            {
                // Assigning null keeps the previous value instead of storing null; to clear the
                // password, assign an empty string.
                if (value != null)
                {
                    ownerPassword = value;
                }
            }
        }
        public OCREnum.PdfEncryptionMode EncryptionMode
        {
            get
            {
                return encryptionMode;
            }
            set
            {
                encryptionMode = value;
            }
        }

        public string OpenPassword
        {
            get
            {
                return userPassword;
            }
            set
            {
                // Same null rule as SecurityPassword: null leaves the current open password in
                // place, and an empty string clears it.
                if (value != null)
                {
                    userPassword = value;
                }
            }
        }

        /// <summary>
        /// Reset all fields
        /// </summary>
        public void Reset()
        {
            AllowChangingAnnotation = true;
            AllowChangingDocument = true;
            AllowContentAccessibility = true;
            AllowDocumentAssembly = true;
            AllowFormFieldFillIn = true;
            AllowHighQualityPrinting = true;
            AllowPrinting = true;
            AllowSelectionCopyingContent = true;
            // The passwords are set through their setters, and an empty string passes their null
            // check, so Reset really clears any earlier passwords.
            EncryptionMode = OCREnum.PdfEncryptionMode.None;
            OpenPassword = string.Empty;
            SecurityPassword = string.Empty;
        }

        #endregion
    }
}
