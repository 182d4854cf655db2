using System;

namespace Envision.OCRExceptionClasses
{
    /// <summary>
    /// The GeneralOCRException class provides a general exception message, from any method which does not necessarily have any contextual ties to
    /// being defined as a method which support any unique requirement, needing its own message for unique circumstances required to meet exception handling.
    /// </summary>
    /// <remarks>The GeneralOCRException object class exception defintions.</remarks>
    internal class GeneralOCRException : System.ApplicationException
    {
        /// <summary>An Integer value holder for the custom error code generated.</summary>
        private int m_intErrorCode;

        /// <summary>A String value holder for the custom error message generated.</summary>
        private string m_strErrorMsg;

        /// <summary>The GeneralOCRException() class default constructor.</summary>
        /// <remarks>
        /// The default constructor uses the OCRError.OCRERR_GENERAL_ERROR value.
        /// </remarks>
        public GeneralOCRException() : this(OCREnum.OCRError.OCRERR_GENERAL_ERROR) { }

        /// <summary>
        /// The GeneralOCRException(enumValue) class constructor.
        /// Sets the error code and sets the message field to the
        /// description of the error code.
        /// </summary>
        /// <param name="enumValue">An enumValue represents an OCRError enum type to map to.</param>
        public GeneralOCRException(OCREnum.OCRError enumValue) : base(OCRUtil.GetInstance.GetDescription(enumValue)) {
            // The code is the enum's integer value, and the message is the same description passed
            // to the base exception.
            this.CustomErrorCode = (int)enumValue;
            this.CustomErrorMessage = OCRUtil.GetInstance.GetDescription(enumValue);
        }

        /// <summary>
        /// The GeneralOCRException(strMessage, enumValue) class constructor.
        /// Sets the custom error messages according to source messages.
        /// </summary>
        /// <param name="strMessage">An String message (provided) for the exception thrown.</param>
        /// <param name="enumValue">An enumValue represents an OCRError enum type to map to.</param>
        public GeneralOCRException(string strMessage, OCREnum.OCRError enumValue)
            : base(strMessage)
        {
            this.CustomErrorCode = (int)enumValue;
            // Here the caller's message is used for both the base Message and CustomErrorMessage,
            // with no description lookup.
            this.CustomErrorMessage = strMessage;
        }
        
        /// <summary>
        /// The CustomErrorMessage setter and getter property get and set accessor methods.
        /// </summary>
        /// <value>
        /// A private String value member property accessor methods. A Custom Error Message at the General OCR Exception (OCR  Side) class layer.
        /// </value>
        public string CustomErrorMessage
        {
            set
            {
                // A null message is ignored, so the field stays null if the very first value set
                // is null.
                if (value != null)
                {
                    m_strErrorMsg = value;
                }
            }
            get
            {
                return m_strErrorMsg;
            }
        }

        /// <summary>
        /// The CustomErrorCode setter and getter property get and set accessor methods.
        /// </summary>
        /// <value>
        /// A private Int32 value member property accessor methods. A Custom Error Code at the General OCR Exception (OCR  Side) class layer.
        /// </value>
        public int CustomErrorCode
        {
            set
            {
                m_intErrorCode = value;
            }
            get
            {
                return m_intErrorCode;
            }
        }
    }
}
