/*
 * Wraps two external components for an OCR pipeline: a PDF wrapper that reports whether a file is
 * searchable or linearized and can write a linearized copy, and a recognition engine page on which
 * Envision zones are placed and then read back. ApplyZones must run before ReadZones for a page.
 * ApplyZones rescales each zone on that page to the image resolution, trims it to the image, and
 * marks it AppliedToPage when the engine accepts it. ReadZones only fills zones carrying that
 * status, copying back the engine's geometry and text. Every method catches all exceptions and
 * falls back to a default result or leaves zone state partly updated.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Schema;
using System.Windows.Forms;

using Envision.Wrappers;
using IProPlus;
using PelnemexAPI=ObneTor;
using Envision;

namespace Envision
{
    // This class is NOT safe for multiple threads
    // The threading should be done outside this class.

    public partial class PelnemexOCR : IDisposable
    {

        #region Business Methods

        /// <summary>
        /// Checks if the PDFFile is Searchable
        /// </summary>
        /// <param name="pdfFilePath">path to the pdf document</param>
        /// <returns>int</returns>
        public int IsSearchableDocument(String pdfFilePath, string pdfSecurityPassword)
        {
            // Stays Unknown when the file does not exist or the wrapper throws. Callers
            // receive the SearchablePDFState value cast to int.
            int returnValue = (int)Envision.Wrappers.TNGWrapper.SearchablePDFState.Unknown;
            TNGWrapper objTNGWrapper = null;
            
            try
            {
                //Check if file is valid PDF
                if (File.Exists(pdfFilePath))
                {
                    // The wrapper is created only after the existence check, so a missing path
                    // returns Unknown without touching the wrapper.
                    objTNGWrapper = new TNGWrapper();
                    Envision.Wrappers.TNGWrapper.SearchablePDFState searchablePDFState = objTNGWrapper.IsSearchableDocument(pdfFilePath, pdfSecurityPassword);
                    // The wrapper's enum is returned as its int value; any exception from the call
                    // leaves the Unknown value set above.
                    returnValue = (int)searchablePDFState;
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (null != objTNGWrapper)
                {
                    objTNGWrapper = null;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method Linearizes the PDf
        /// </summary>
        /// <param name="inputPdfFilePath"></param>
        /// <param name="applyLinearization"></param>
        /// <param name="outputPdfFilePath"></param>
        /// <param name="workFolder"></param>
        /// <param name="ownerPassword"></param>
    
        private bool LinearizePdf(string inputPdfFilePath, string ownerPassword, string workFolder, 
                                    bool applyLinearization, 
                                    out string outputPdfFilePath)
        {
            TNGWrapper objTNGWrapper = null;
            // Assigned first because an out parameter must be set on every path; callers get an
            // empty string when the preconditions below fail.
            outputPdfFilePath = string.Empty;
            bool returnValue = false;

            try
            {
                // Every input must be usable before any work is done: the work folder and the
                // input file must both exist. The password only has to be non-null, so an empty
                // password passes this check.
                if (null != workFolder
                    && Directory.Exists(workFolder)
                    && null != inputPdfFilePath
                    && null != ownerPassword
                    && File.Exists(inputPdfFilePath))
                {
                    // The output name is generated here and placed in the work folder with the PDF
                    // extension. It is assigned before the wrapper runs, so a false result from
                    // the wrapper, or an exception it throws, still leaves this non-empty path in
                    // the out parameter.
                    outputPdfFilePath = Path.Combine(workFolder, OCRUtil.GetInstance.GenerateTempFileName(OCRUtil.GetInstance.GetExtension(OCREnum.OutputType.PDF)));
                    objTNGWrapper = new TNGWrapper();
                    // The wrapper's boolean is the method's result; applyLinearization is passed
                    // through unchanged.
                    returnValue = objTNGWrapper.PdfLinearization(inputPdfFilePath,
                                                                    ownerPassword,
                                                                    outputPdfFilePath,
                                                                    applyLinearization);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (null != objTNGWrapper)
                {
                    objTNGWrapper = null;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method helps in checking threshold error
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns>bool</returns>
        public bool IsThresholdError(int errorCode)
        {
            bool isThresholdError = false;
            try
            {
                // The unchecked cast turns the hex constant, which is above int.MaxValue, into its
                // negative two's-complement int so it can be compared with a signed error code.
                // Only that exact value gives true.
                isThresholdError = (errorCode == unchecked((int)0x80050021) ? true : false);
            }
            catch (Exception)
            {
            }
            return isThresholdError;
        }

        /// <summary>
        /// This method implements OMR
        /// </summary>
        /// <param name="page"></param>
        /// <param name="zones"></param>
        private void ReadZones(IProPlus.Page page, Zones zones, int currentPageNumber)
        {
            Characters chars = null;
            StringBuilder outStr = null;
            // Position of the current entry in page.UserZones. A zone's NuanceUserZoneIndex is
            // compared against it, and it is also the index passed to get_Characters.
            Int32 zoneIndex = 0;
            // Code of the previous character written or skipped in the current zone; the CR/LF
            // handling below uses it to merge a CR followed by LF into one space.
            int charCode = -1;
            try
            {
                // A null page, null zones or an empty zone list skips all reading, and no zone
                // status changes.
                if ((null != page) && (null != zones) && (zones.Length > 0))
                {
                    // Cycle through the user zones
                    foreach (IProPlus.UserZone userZN in page.UserZones)
                    {
                        // Find a matching envision zone
                        for (Int32 i = 0; i < zones.Length; i++)
                        {
                            // Every user zone on the page is checked against every Envision zone.
                            // A zone matches only when it is on this page, was applied by
                            // ApplyZones, and its stored engine index equals the current position.
                            Zone envZone = zones.GetZoneAt(i);
                            // Is this a matching zone?
                            if (null != envZone && envZone.ZonePage == currentPageNumber && envZone.ErrorStatus == OCREnum.ZoneErrorStatus.AppliedToPage && envZone.NuanceUserZoneIndex == zoneIndex)
                            {

                                // Nuance's image can come out smaller than the bounding 
                                // rect. This can lead to re-application to image failing.
                                IProPlus.IPRORECT iProPlusRect = userZN.BoundingRect;
                                // The engine's bounding rectangle replaces the zone's geometry.
                                // Any edge or size that differs sets Cropped, and this replaces
                                // whatever warning ApplyZones set, such as Scaled.
                                if (envZone.ZoneLeft != iProPlusRect.left)
                                {
                                    envZone.WarningStatus = OCREnum.ZoneWarningStatus.Cropped;
                                }
                                envZone.ZoneLeft = iProPlusRect.left;

                                if (envZone.ZoneTop != iProPlusRect.top)
                                {
                                    envZone.WarningStatus = OCREnum.ZoneWarningStatus.Cropped;
                                }
                                envZone.ZoneTop = iProPlusRect.top;

                                if (envZone.ZoneHeight != iProPlusRect.Height)
                                {
                                    envZone.WarningStatus = OCREnum.ZoneWarningStatus.Cropped;
                                }
                                envZone.ZoneHeight = iProPlusRect.Height;

                                if (envZone.ZoneWidth != iProPlusRect.Width)
                                {
                                    envZone.WarningStatus = OCREnum.ZoneWarningStatus.Cropped;
                                }
                                envZone.ZoneWidth = iProPlusRect.Width;

                                // A new builder for each matched zone, so text from one zone never
                                // carries into the next.
                                outStr = new StringBuilder();
                                try
                                {
                                    // Characters are fetched by the user zone's position, not by
                                    // the Envision zone's list index i.
                                    chars = (IProPlus.Characters)page.get_Characters(zoneIndex, null);
                                    // Reset for each zone so a CR at the end of one zone cannot
                                    // suppress an LF at the start of the next.
                                    charCode = -1;
                                    if (null != chars)
                                    {
                                        foreach (IProPlus.Character chr in chars)
                                        {
                                            if (null != chr)
                                            {
                                                // Convert some special characters
                                                if (((chr.Code == Convert.ToInt32('\r')) || (chr.Code  == Convert.ToInt32('\n'))))
                                                {
                                                    // Handle DOS and Unix combined CRLFs
                                                    if ((chr.Code != Convert.ToInt32('\n')) || (charCode != Convert.ToInt32('\r')))
                                                    {
                                                        // Both CR and LF become a space, but an LF directly
                                                        // after a CR adds nothing. For example, A CR LF B
                                                        // gives "A B", while A LF LF B gives "A  B" with two
                                                        // spaces.
                                                        outStr.Append(' ');
                                                    }
                                                }
                                                else if (((chr.Code == 9286) ||
                                                    (chr.Code == 9287) ||
                                                    (chr.Code == 9288) ||
                                                    (chr.Code == 9289)) &&
                                                    ((envZone.ZoneFillingMethod == OCREnum.ZoneFillingMethod.FM_MICR) &&
                                                    (envZone.ZoneRecognitionModule == OCREnum.RecognitionModule.RM_MAT)))
                                                {
                                                    // ignore those types of characters

                                                }
                                                else if ((envZone.ZoneFillingMethod == OCREnum.ZoneFillingMethod.FM_OMR) && (envZone.ZoneRecognitionModule == OCREnum.RecognitionModule.RM_OMR))
                                                {

                                                    // In OMR zones read by the OMR module, only '0' and
                                                    // '1' pass through. For example, a recognised
                                                    // '0','X','1' becomes '0', the character with code
                                                    // 2, then '1'.
                                                    if ((chr.Code == Convert.ToInt32('0')) || (chr.Code == Convert.ToInt32('1')))
                                                    {
                                                        outStr.Append(Convert.ToChar(chr.Code));
                                                    }
                                                    else
                                                    {
                                                        // Any other code in an OMR zone is replaced by the
                                                        // character with code 2, so the output keeps one
                                                        // position for each mark.
                                                        outStr.Append(Convert.ToChar(2));
                                                    }
                                                }
                                                else
                                                {
                                                    outStr.Append(Convert.ToChar(chr.Code));
                                                }
                                                // Updated even for characters skipped in MICR zones,
                                                // so a skipped character between CR and LF stops the
                                                // two from merging.
                                                charCode = chr.Code;
                                            }
                                        }
                                    }
                                }
                                catch (System.Exception)
                                {
                                    // A failure while reading characters throws away any partial
                                    // text. The empty builder then sends the zone to DataNotFound
                                    // below.
                                    outStr = new StringBuilder();
                                }

                                // Text is stored only when at least one character was produced;
                                // otherwise ZoneData is cleared so no stale value stays on the
                                // zone.
                                if (outStr.Length > 0)
                                {
                                    envZone.ZoneData = outStr.ToString();
                                    envZone.ErrorStatus = OCREnum.ZoneErrorStatus.ZoneDataFound;
                                }
                                else
                                {
                                    envZone.ErrorStatus = OCREnum.ZoneErrorStatus.DataNotFound;
                                    envZone.ZoneData = string.Empty;
                                }
                                chars = null;

                            }
                        }
                        // Advanced once per user zone, whether or not any Envision zone matched,
                        // so it always tracks the position in page.UserZones.
                        zoneIndex++;
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (null != chars)
                {
                    chars = null;
                }
            }
        }

        /// <summary>
        /// This method helps in applying the zones to image
        /// </summary>
        /// <param name="page"></param>
        /// <param name="zones"></param>
        private void ApplyZones(IProPlus.Page page, Zones zones, int currentPageNumber)
        {
            int imgHt = 0;
            int imgWd = 0;
            int imgResX = 0;
            int imgResY = 0;
            int zleft = 0;
            int ztop = 0;
            int zheight = 0;
            int zwidth = 0;
            double zScaleX = 1.0;
            double zScaleY = 1.0;

            try
            {
                if ((null != page) && (null != zones))
                {
                    // The image size is used below to test and trim zones, and the DPI values are
                    // used to rescale zone coordinates recorded at another resolution.
                    imgHt = ((IProPlus.ImageInfo)page.Image.ImageInfo).Height;
                    imgWd = ((IProPlus.ImageInfo)page.Image.ImageInfo).Width;
                    imgResX = ((IProPlus.ImageInfo)page.Image.ImageInfo).DPIX;
                    imgResY = ((IProPlus.ImageInfo)page.Image.ImageInfo).DPIY;

                    // The scale stays 1.0 when the zones have no recorded resolution, when the
                    // image reports zero DPI, or when the two are equal, so coordinates pass
                    // unchanged.
                    zScaleX = 1.0;
                    // Compute scale factors if needed
                    if ((0 != zones.ImageResolutionX) &&
                        (imgResX != zones.ImageResolutionX) &&
                        (imgResX != 0))
                    {
                        // Ratio of image DPI to zone DPI. For example, zones recorded at 200 DPI
                        // on a 300 DPI image give a scale of 1.5.
                        zScaleX = (double)imgResX / (double)(zones.ImageResolutionX);
                    }

                    zScaleY = 1.0;
                    if ((0 != zones.ImageResolutionY) &&
                        (imgResY != zones.ImageResolutionY) &&
                        (imgResY != 0))
                    {
                        zScaleY = (double)imgResY / (double)(zones.ImageResolutionY);
                    }
                    // add user/field zones to the image
                    for (Int32 i = 0; i < zones.Length; i++)
                    {
                        Zone envZone = zones.GetZoneAt(i);

                        if ((null != envZone) && (envZone.ZonePage == currentPageNumber) && (envZone.ErrorStatus == OCREnum.ZoneErrorStatus.NotAppliedToPage))
                        {
                            // Adjust the dimensions to the final image size
                            // if necessary
                            zleft = Convert.ToInt32(Math.Round(((double)envZone.ZoneLeft * zScaleX), System.MidpointRounding.AwayFromZero));
                            // With a scale of 1.5, a left edge of 101 becomes 151.5, and rounding
                            // away from zero makes it 152. Banker's rounding would give 152 here
                            // too, but it would give 150 for 150.5.
                            zwidth = Convert.ToInt32(Math.Round(((double)envZone.ZoneWidth * zScaleX), System.MidpointRounding.AwayFromZero));

                            ztop = Convert.ToInt32(Math.Round(((double)envZone.ZoneTop * zScaleY), System.MidpointRounding.AwayFromZero));
                            zheight = Convert.ToInt32(Math.Round(((double)envZone.ZoneHeight * zScaleY), System.MidpointRounding.AwayFromZero));

                            // The zone is flagged Scaled only when rounding actually changed a
                            // value. At scale 1.0 the values stay the same and no warning is set.
                            if ((zleft != envZone.ZoneLeft) ||
                                (zwidth != envZone.ZoneWidth) ||
                                (ztop != envZone.ZoneTop) ||
                                (zheight != envZone.ZoneHeight))
                            {
                                envZone.WarningStatus = OCREnum.ZoneWarningStatus.Scaled;
                            }

                            // The zone keeps the scaled coordinates, replacing its original ones,
                            // before the bounds test below.
                            envZone.ZoneLeft = zleft;
                            envZone.ZoneWidth = zwidth;
                            envZone.ZoneTop = ztop;
                            envZone.ZoneHeight = zheight;

                            // only apply zone if zone coordinates intersect the image
                            if ((envZone.ZoneTop >= 0) && (envZone.ZoneTop < imgHt) &&
                                (envZone.ZoneLeft >= 0) && (envZone.ZoneLeft < imgWd))
                            {
                                // Nuance's image can come out smaller than the bounding rect.
                                // This can lead to re-application to image failing.
                                if ((envZone.ZoneTop + envZone.ZoneHeight) > imgHt)
                                {
                                    // The part extending past the image is cut off. For example,
                                    // an image height of 1000, a top of 900 and a height of 200
                                    // give a height of 100 and a Cropped warning.
                                    envZone.ZoneHeight = imgHt - envZone.ZoneTop;
                                    envZone.WarningStatus = OCREnum.ZoneWarningStatus.Cropped;
                                }
                                if ((envZone.ZoneLeft + envZone.ZoneWidth) > imgWd)
                                {
                                    envZone.ZoneWidth = imgWd - envZone.ZoneLeft;
                                    envZone.WarningStatus = OCREnum.ZoneWarningStatus.Cropped;
                                }

                                // With no engine, the zone keeps NotAppliedToPage even though its
                                // geometry has already been rescaled and trimmed.
                                if (null != ScansoftEngine)
                                {

                                    // The recognition module the zone needs is checked first. A
                                    // missing module gives RecModNotAvailable, and the engine is
                                    // never asked to add the zone.
                                    if (OCREnum.RecognitionModuleStatus.Available == ScansoftEngine.IsRecognitionModuleAvailable(envZone.ZoneRecognitionModule))
                                    {
                                        // Only AppliedToPage makes the zone eligible for
                                        // ReadZones. A refusal from the engine marks it
                                        // FailedToBeAppliedToPage.
                                        if (ScansoftEngine.ApplyUserZoneToPage(ref page, envZone))
                                        {
                                            envZone.ErrorStatus = OCREnum.ZoneErrorStatus.AppliedToPage;
                                        }
                                        else
                                        {
                                            envZone.ErrorStatus = OCREnum.ZoneErrorStatus.FailedToBeAppliedToPage;
                                        }
                                    }
                                    else
                                    {
                                        envZone.ErrorStatus = OCREnum.ZoneErrorStatus.RecModNotAvailable;
                                    }
                                }
                            }
                            else
                            {
                                envZone.ErrorStatus = OCREnum.ZoneErrorStatus.OutsidePageDimensions;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        
        /// <summary>
        /// This method checks for PDF linearization
        /// </summary>
        /// <param name="ownerPassword"></param>
        /// <param name="pdfFilePath"></param>
        /// <returns>Envision.Wrappers.TNGWrapper.LinearizedPdfState</returns>
        private Envision.Wrappers.TNGWrapper.LinearizedPdfState DetectLinearization(string pdfFilePath, string ownerPassword)
        {
            TNGWrapper objTNGWrapper = null;
            Envision.Wrappers.TNGWrapper.LinearizedPdfState linearizedPdfState = Envision.Wrappers.TNGWrapper.LinearizedPdfState.Unknown;

            try
            {
                // Unlike IsSearchableDocument, the file's existence is not checked here, so a bad
                // path depends on the wrapper's own handling and any exception it throws.
                objTNGWrapper = new TNGWrapper();
                linearizedPdfState = objTNGWrapper.IsLinearizedPdf(pdfFilePath, ownerPassword);
            }
            catch (Exception)
            {

            }
            finally
            {
                if (null != objTNGWrapper)
                {
                    objTNGWrapper = null;
                }
            }
            // Unknown is returned when the wrapper throws; otherwise its own linearization state
            // is returned.
            return linearizedPdfState;
        }

        #endregion Business Methods

    }
}
