using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using Envision.OCRExceptionClasses;
using IProPlus;
using Envision.Wrappers;
using EnvisionLogger = Pelnemex.EnvisionLogger;



namespace Envision
{
    public partial class PelnemexOCR : IDisposable
	{

		/// <summary>
		/// Runs the whole conversion and returns one status code for all documents. The code starts
		/// at -1. A success replaces it only while it is still 0 or -1, but every caught failure
		/// overwrites it, so after several documents the code of the last failure wins over any
		/// success. Each DocOutput gets its own ErrorNumber and ErrorMessage on success, and also
		/// on failure in per-document mode. Callers can therefore read per-output results there
		/// even when the returned code is an error.
		/// </summary>
		public int Recognize()
		{
			// -1 means that no document has produced a result yet. Every place that records a
			// success treats -1 and 0 alike as values it may replace with SUCCESS.
			int hr = -1;
			// Decided per document from the split mode and the page count after loading. When
			// true, ProcessSplit takes over recognition and conversion for that pair, and the
			// unsplit steps below are not run for it.
			bool doSplit = false;
			// Built only after all validation passes, then shared by every document for the
			// searchable-PDF test, annotation detection and DCT compression. It is null until
			// then, and the annotation step tests it before use.
			TNGWrapper pdfIproPlus = null;
			// Declared at method level, not inside the loops, so the catch blocks can log the path
			// of the input being handled. The per-document catch also uses it to tell whether a
			// path is available at all.
			DocInput di = null;
			// Set per pair in per-document mode and per output in merge mode. When it is still
			// null, the per-document catch fetches it by index, so the error is recorded on the
			// pair's output.
			DocOutput dout = null;
			// Holds the document statistics between collecting them and the page-count and
			// error-threshold checks. It is set back to null after a document succeeds.
			Statistics stats = null;
			// Page count of the loaded engine document, taken before any blank page is removed. It
			// drives the split decision and is passed to ProcessSplit for its log line.
			int pageCount = 0;
			// Both logs get an entry before any check runs, with every text field empty. Unlike
			// the step entries that follow, this pair passes true in the last flag before the
			// event type.
			WriteToDocumentLog(System.DateTime.Now, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, true, EnvisionLogger.Enum.LogEventType.NormalEvent);
            WriteToProcessLog(System.DateTime.Now, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, true, EnvisionLogger.Enum.LogEventType.NormalEvent);

			// Carry the previous merged input's detected types into the next iteration, so that
			// each input can be compared with the one before it. After the loop they hold the last
			// input's types, and processingType then chooses how the merged engine document is set
			// up.
			OCREnum.RecognizableFileTypes documentType = OCREnum.RecognizableFileTypes.UNKNOWN;
			OCREnum.ProcessingFileType processingType = OCREnum.ProcessingFileType.UNKNOWN;
			

			// Catches everything not handled per document: validation failures, any error in merge
			// mode and the final matrix check. That handler only sets the return code and writes
			// the logs; it writes nothing to the DocOutputs.
			try
			{
				
				//Check if user is registered
				if (!IsRegisteredUser)
				{
					// Registration is checked before anything else, so an unregistered caller gets
					// OCRERR_UNAUTHORIZED_USE before any engine call or file access.
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_UNAUTHORIZED_USE);
				}

				//Check if settings are valid
				if (this.Settings == null)
				{
					// Every later step reads Settings or one of its child objects, so a null
					// Settings stops the run here with its own error code.
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_OCR_SETTINGS); 
				}


				//Check if the engine is properly set to us
				if (ScansoftEngine.CaptureEngineObj == null)
				{
					// CaptureEngineObj must already be attached to ScansoftEngine by the caller;
					// nothing in this method creates it.
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_ENGINE); 
				}

				//Check if the number of DocInputs = number of DocOut-input/Outputs/s
				if ((DocInputs.Count() != DocOutputs.Count()) && !Settings.MergeDocInputs)
				{
					// Inputs and outputs must pair one to one unless MergeDocInputs is set. With
					// merging, any number of outputs each receive the whole merged document. For
					// example, three inputs and one output are refused here when merging is off,
					// but accepted when it is on.
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_CONVERSION_MATRIX);
				}

				//Check if the DocInput collection is empty...Can't do anything with an empty collection
				if (DocInputs.Count() <= 0)
				{
					// Reached with zero inputs when merging, or when both collections are empty,
					// because the pairing rule above lets two equal counts of zero through.
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUTS_EMPTY);
				}
				//Check if the DocOutput collection is empty..Can't do anything with an empty collection
				if (DocOutputs.Count() <= 0)
				{
					// Only merge mode can get here with no outputs, since without merging unequal
					// counts have already failed above. The merged result needs at least one
					// target.
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCOUTPUTS_EMPTY);
				}

                // The wrapper is created only once every precondition has passed, so a refused run
                // never builds it.
                pdfIproPlus = new TNGWrapper();
				
				// Engine-wide options are set from Settings once, before either mode creates an
				// engine document.
				ScansoftEngine.SetEngineOptions(Settings);

				// Merge mode: a first pass validates all inputs, then they are loaded into one
				// engine document and recognized once, and that result is converted to every
				// output.
				if (this.Settings.MergeDocInputs)
				{





                    // Reset so the first input is compared with nothing; the mismatch test applies
                    // only from the second input on.
                    documentType = OCREnum.RecognizableFileTypes.UNKNOWN;
                    processingType = OCREnum.ProcessingFileType.UNKNOWN;

                    // First pass, validation only. Nothing is loaded into the engine until every
                    // input has passed, so one bad input fails the whole merge before recognition
                    // starts.
                    for (int x = 0; x < this.DocInputs.Count(); x++)
                    {
                        di = this.DocInputs.GetDocInputAt(x);

                        if (di == null)
                        {
                            // A null entry fails the whole merged run. Unlike per-document mode,
                            // no single input can fail on its own here.
                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUT_NULL);
                        }
                        if (!di.doesDocumentExist())
                        {
                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUT_NOT_FOUND);
                        }

                        // Detection writes FileType and ProcessingFileType onto the DocInput
                        // itself. The engine setup, the converter options and the rest of this
                        // loop read the values from there.
                        di.FileType = DocumentDetector.getInstance.DetectDocumentType(di.Folder, di.FileName);
                        di.ProcessingFileType = DocumentDetector.getInstance.DetectProcessingFileType(di, di.FileType);

                        if ((di.FileType == OCREnum.RecognizableFileTypes.UNKNOWN) || (di.FileType == OCREnum.RecognizableFileTypes.UNICODE) || (di.FileType == OCREnum.RecognizableFileTypes.UTF7) || (di.FileType == OCREnum.RecognizableFileTypes.UTF8))
                        {
                            // UNKNOWN and the three text encodings are refused as unsupported, and
                            // that ends the merged run.
                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_FILETYPE_NOT_SUPPORTED);
                        }
                        else if ((x > 0) && (documentType != di.FileType) && (processingType != di.ProcessingFileType))
                        {
                            // From the second input on, an input is refused only when both its
                            // file type and its processing type differ from the previous input's.
                            // Inputs that differ in just one of the two pass.
                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUTS_FILETYPE_MISMATCH);
                        }
                        else
                        {
                            // Make sure the settings for the current document align with the conversion matrix so we can throw an error if it doesn't
                            if ((this.Settings.DocumentProcessing != null) && (this.Settings.PdfProcessing != null) && (this.Settings.ImageProcessing != null))
                            {
                                // Checks per processing type. A disabled category is refused
                                // unless everything is output as an image-only PDF, and an
                                // ImageOnly document type refuses an input that is already
                                // searchable. Any other processing type passes without a settings
                                // check.
                                switch (di.ProcessingFileType)
                                {
                                    case OCREnum.ProcessingFileType.DOCUMENT:
                                        if (!this.Settings.DocumentProcessing.Enabled && !Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOC_PROC_DISABLED);
                                        }
                                        // The searchable test opens the input with its own PDF
                                        // password. Only a Yes answer refuses the input, so No or
                                        // any other state lets it through.
                                        if ((this.Settings.DocumentProcessing.DocumentType == OCREnum.DocumentType.ImageOnly) && (pdfIproPlus.IsSearchableDocument(di.Path, di.PDFPassword) == TNGWrapper.SearchablePDFState.Yes))
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOC_PROC_IMG_ONLY_SET);
                                        }
                                        break;
                                    case OCREnum.ProcessingFileType.IMAGE:
                                        if (!this.Settings.ImageProcessing.Enabled && !Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_IMG_PROC_DISABLED);
                                        }
                                        break;
                                    case OCREnum.ProcessingFileType.PDF:
                                        if (!this.Settings.PdfProcessing.Enabled && !Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_PDF_PROC_DISABLED);
                                        }
                                        if ((this.Settings.PdfProcessing.DocumentType == OCREnum.DocumentType.ImageOnly) && (pdfIproPlus.IsSearchableDocument(di.Path, di.PDFPassword) == TNGWrapper.SearchablePDFState.Yes))
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_PDF_PROC_IMG_ONLY_SET);
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // All three processing settings objects must exist before any
                                // input can be matched against them, otherwise the run ends with
                                // OCRERR_SETTINGS_CHILD_OBJECT_NULL.
                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_SETTINGS_CHILD_OBJECT_NULL);
                            }

                        }
                        // Recorded only after the input passed every check, so the next iteration
                        // compares against the last accepted input.
                        documentType = di.FileType;
                        processingType = di.ProcessingFileType;
                    }

                    // If we need to process images separate from each other
                    if ((documentType != di.FileType) && (processingType != di.ProcessingFileType))
                    {
                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUTS_FILETYPE_MISMATCH);
                    }
                    else
                    {
                        // The engine is emptied first, so the merged document is the only one.
                        // CurrentDocument is shared state that every later engine call in this
                        // branch reads.
                        ScansoftEngine.ClearDocuments();
                        ScansoftEngine.CurrentDocument = ScansoftEngine.AddDocument();
                        if (ScansoftEngine.CurrentDocument != null)
                        {
                            // Document setup gets Languages in both branches. Recognition
                            // languages are set only when the collection is non-null and
                            // non-empty, so a null Languages leaves them unset by this branch.
                            if (this.Languages != null)
                            {
                                ScansoftEngine.SetDocumentObject(processingType, ScansoftEngine.CurrentDocument, this.Settings, this.Languages);

                                if (this.Languages.Count > 0)
                                {
                                    ScansoftEngine.SetDocumentRecognitionLanguages(this.Languages);
                                }
                            }
                            else
                            {
                                ScansoftEngine.SetDocumentObject(processingType, ScansoftEngine.CurrentDocument, this.Settings, this.Languages);
                            }
                            // Second pass: every input is loaded into the same engine document, in
                            // DocInputs order, before anything is recognized.
                            for (int x = 0; x < this.DocInputs.Count(); x++)
                            {
                                di = this.DocInputs.GetDocInputAt(x);
                                ScansoftEngine.CurrentDocument.LoadImage(di.Path);
                                
                            }



                            // Blank pages are dropped only when RecognitionSettings asks for it.
                            // This happens before recognition, so a removed page is never
                            // recognized or converted.
                            if ((this.Settings.RecognitionSettings != null) && (this.Settings.RecognitionSettings.RemoveBlankPages))
                            {
                                for (int y = 0; y < ScansoftEngine.CurrentDocument.Pages.Count; y++)
                                {
                                    if (ScansoftEngine.CurrentDocument.Pages[y].Image.IsBlank())
                                    {
                                        ScansoftEngine.CurrentDocument.Pages.Remove(y);
                                        // Stepping back after a removal makes the loop look at
                                        // index y again, which now holds the next page. For
                                        // example, with pages 0 to 3 and page 1 blank, y becomes 0
                                        // after the removal, the loop raises it to 1, and the
                                        // former page 2 is checked next.
                                        y--;
                                    }
                                }
                            }

                            // get the input and convert it to output
                            ScansoftEngine.CurrentDocument.Recognize(ScansoftEngine.CurrentDocument.Pages);


                            // Recognition has already run once for the merged document. Each
                            // output only picks a converter for its own FileFormat and writes the
                            // same recognized pages.
                            for (int x = 0; x < this.DocOutputs.Count(); x++) {
                                dout = this.DocOutputs.getDocOutputAt(x);
                                ScansoftEngine.CurrentConverter = ScansoftEngine.GetConverter(dout.FileFormat);
                                if (ScansoftEngine.CurrentConverter != null) {

                                    // Converter options take the processing type of the first
                                    // input. The first pass compared each input with the one
                                    // before it, so this stands for the whole merged set.
                                    ScansoftEngine.SetConverterOptions(ScansoftEngine.CurrentConverter, this.Settings, DocInputs.GetDocInputAt(0).ProcessingFileType);



                                    // A locked output file is refused before ConvertResults tries
                                    // to write to it.
                                    if (OCRUtil.GetInstance.CheckIfFileIsLocked(dout.Path))
                                    {
                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCOUTPUT_LOCKED);
                                    }
                                    ScansoftEngine.CurrentDocument.ConvertResults(dout.Path, ScansoftEngine.CurrentConverter, ScansoftEngine.CurrentDocument.Pages);

                                    // Success is judged only by the output file existing after
                                    // conversion; nothing else from ConvertResults is examined.
                                    if (dout.doesDocumentExist())
                                    {
                                        dout.ErrorMessage = OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.SUCCESS);
                                        dout.ErrorNumber = (int)OCREnum.OCRError.SUCCESS;

                                        // A success replaces hr only while it is still 0 or the
                                        // initial -1.
                                        if ((hr == 0) || (hr == -1)) {
                                            hr = (int)OCREnum.OCRError.SUCCESS;
										}
									} else {
										// A missing output stops all the remaining outputs. The
										// exception leaves the loop for the outer catch, which
										// sets hr but does not mark this DocOutput. The message
										// names the converter that was used.
										throw new GeneralOCRException(OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.OCRERR_CONVERSION_FAILED)+" to "+ScansoftEngine.CurrentConverter.Name+" document",OCREnum.OCRError.OCRERR_CONVERSION_FAILED);
									}
                                }
                                else
                               {
                                    // GetConverter returned nothing for this output's FileFormat,
                                    // which ends the merged run.
                                    throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_CONVERTER);
                                }
                            }
                        }
                        else
                        {
                            // AddDocument returned null, so there is no engine document to load
                            // the inputs into.
                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_DOCUMENT);
                        }



					}
				}
				else
				{



                    // process each document independent of one another
                    if (DocInputs.Count() == DocOutputs.Count())
                    {
                        // Per-document mode: input x is paired with output x. The try block is
                        // inside the loop, so each pair fails on its own. Flattening swaps in its
                        // own image processing settings, which each document starts without.
                        ImageProcessingSettings originalImageProcessing = this.Settings.ImageProcessing;
                        // x indexes both collections, and the catch below also uses it to find
                        // this pair's output when dout was never set.
                        for (int x = 0; x < DocInputs.Count(); x++)
                        {
                            di = DocInputs.GetDocInputAt(x);
                            dout = DocOutputs.getDocOutputAt(x);
                            // Assigned before the try, so even a pair that fails at its first
                            // check starts from the configured settings and not from a previous
                            // pair's replacement.
                            this.Settings.ImageProcessing = originalImageProcessing;


                            // Any failure inside this try is caught for this pair only, recorded
                            // on its output and in hr, and the loop then goes on to the next pair.
                            try
                            {

                                // If either entry is null, the else branch at the end of this try
                                // reports which one.
                                if ((di != null) && (dout != null))
                                {


                                    if ((this.Info != null))
                                    {
                                        // The Info flags are reset for every document and raised
                                        // again only from this document's OPI zones, so after the
                                        // run they describe the last document processed.
                                        this.Info.Barcode = false;
                                        this.Info.OpticalMark = false;
                                    }

                                    // The input file and the output folder must both exist;
                                    // otherwise the else branch further down names the one that is
                                    // missing.
                                    if ((di.doesDocumentExist())&&(dout.doesDestinationFolderExist()))
                                    {


                                        // In calls like this one, the flag after the path is the
                                        // one WriteToLogs calls isDebugEvent. Main milestones pass
                                        // false and detail steps pass true.
                                        WriteToDocumentLog(System.DateTime.Now, "Detecting Document File Type", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                        WriteToProcessLog(System.DateTime.Now, "Detecting Document File Type", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);


                                        // Detected again for each pair and stored on the DocInput.
                                        // Flattening may later overwrite these values for the rest
                                        // of this document.
                                        di.FileType = DocumentDetector.getInstance.DetectDocumentType(di.Folder, di.FileName);
                                        di.ProcessingFileType = DocumentDetector.getInstance.DetectProcessingFileType(di, di.FileType);



                                        WriteToDocumentLog(System.DateTime.Now, "Document File Type: " + OCRUtil.GetInstance.GetDescription(di.FileType), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                        WriteToProcessLog(System.DateTime.Now, "Document File Type: " + OCRUtil.GetInstance.GetDescription(di.FileType), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                        // Both detections must give a known type; an unknown type
                                        // in either ends this pair with
                                        // OCRERR_FILETYPE_NOT_SUPPORTED.
                                        if ((di.FileType != OCREnum.RecognizableFileTypes.UNKNOWN) && (di.ProcessingFileType != OCREnum.ProcessingFileType.UNKNOWN))
                                        {

                                            // Make sure the settings for the current document align with the conversion matrix so we can throw an error if it doesn't
                                            if ((this.Settings.DocumentProcessing != null) && (this.Settings.PdfProcessing != null) && (this.Settings.ImageProcessing != null) && (this.Settings.PdfOutputSettings != null))
                                            {

                                                // Modificatio for 1435 - Don't check this block of code if the We only need to output an image only PDF.
                                                // Reason:  If we acutally detect the document as an image, we can skip PDF-only settings.
                                                if (!Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                                {
                                                    // This switch runs only when OutputAsImageOnlyPdf is
                                                    // false, so each case comes down to two rules. The
                                                    // category must be enabled, and an ImageOnly
                                                    // document type refuses an input that is already
                                                    // searchable. With image-only PDF output, no
                                                    // per-category settings check is made at all.
                                                    switch (di.ProcessingFileType)
                                                    {
                                                        case OCREnum.ProcessingFileType.DOCUMENT:
                                                            if (!this.Settings.DocumentProcessing.Enabled && !Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOC_PROC_DISABLED);
                                                            }
                                                            if ((this.Settings.DocumentProcessing.DocumentType == OCREnum.DocumentType.ImageOnly) && (pdfIproPlus.IsSearchableDocument(di.Path, di.PDFPassword) == TNGWrapper.SearchablePDFState.Yes)&&(!Settings.PdfOutputSettings.OutputAsImageOnlyPdf))
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOC_PROC_IMG_ONLY_SET);
                                                            }
                                                            break;
                                                        case OCREnum.ProcessingFileType.IMAGE:
                                                            if (!this.Settings.ImageProcessing.Enabled && !Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_IMG_PROC_DISABLED);
                                                            }
                                                            break;
                                                        case OCREnum.ProcessingFileType.PDF:
                                                            if (!this.Settings.PdfProcessing.Enabled && !Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_PDF_PROC_DISABLED);
                                                            }
                                                            if ((this.Settings.PdfProcessing.DocumentType == OCREnum.DocumentType.ImageOnly) && (pdfIproPlus.IsSearchableDocument(di.Path, di.PDFPassword) == TNGWrapper.SearchablePDFState.Yes)&&(!Settings.PdfOutputSettings.OutputAsImageOnlyPdf))
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_PDF_PROC_IMG_ONLY_SET);
                                                            }
                                                            break;
                                                    }
                                                }



                                                // Progress notice to the performance monitor. The
                                                // same call, with 0, follows each main stage of the
                                                // document.
                                                CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);

                                                //------MODIFICATION 1230 ---- Flattening output as image PDF may delete all annotations
                                                if (di.FileType == OCREnum.RecognizableFileTypes.PDF) //implies the the file is PDF
                                                {

                                                    WriteToDocumentLog(System.DateTime.Now, "Detecting PDF Annotations", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    WriteToProcessLog(System.DateTime.Now, "Detecting PDF Annotations", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                    // Flattening applies only to a PDF input in which
                                                    // the wrapper finds annotations. The PDF is rendered
                                                    // to a temporary TIFF, and that TIFF replaces it as
                                                    // the input for the rest of this document.
                                                    if (pdfIproPlus != null)
                                                    {
                                                        if (pdfIproPlus.DetectAnnotations(di.Path, di.PDFPassword))
                                                        {
                                                            WriteToDocumentLog(System.DateTime.Now, "PDF Annotations Found - Flattening", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "PDF Annotations Found - Flattening", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            //At this point, its the expensive PDF file, and its output will have annotations removed since in the next step, we flatten it

                                                            ImageOutputSettings tempIos = new ImageOutputSettings();
                                                            // Saved so the temporary image output settings below
                                                            // can be undone once the flattening attempt is over,
                                                            // whether it succeeded or not.
                                                            ImageOutputSettings originalIosSettings = Settings.ImageOutputSettings;
                                                            // Color for the fresh ImageProcessingSettings used
                                                            // after flattening. It stays Monochrome unless the
                                                            // color source chosen below is set to something
                                                            // else.
                                                            OCREnum.ConversionColor pdfIaoPdfColorMode = OCREnum.ConversionColor.Monochrome;
                                                            // With image-only PDF output, the target color
                                                            // decides. Otherwise the color of the
                                                            // DocumentProcessing or PdfProcessing settings
                                                            // decides, by processing type. Monochrome gives
                                                            // CCITT G4 compression and keeps Monochrome; any
                                                            // other color gives PackBits and carries that color
                                                            // over.
                                                            if (Settings.PdfOutputSettings.OutputAsImageOnlyPdf)
                                                            {
                                                                switch (Settings.PdfOutputSettings.OutputAsImageOnlyPdfColor)
                                                                {
                                                                    case OCREnum.ConversionColor.Monochrome:
                                                                        tempIos.Compression = OCREnum.ImageCompressionType.TIFF_CCITT_G4;
                                                                        break;
                                                                    default:
                                                                        pdfIaoPdfColorMode = Settings.PdfOutputSettings.OutputAsImageOnlyPdfColor;
                                                                        tempIos.Compression = OCREnum.ImageCompressionType.TIFF_COLOR_PACKBITS;
                                                                        break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // An input whose processing type is neither DOCUMENT
                                                                // nor PDF matches no case, so tempIos keeps the
                                                                // compression it was constructed with and the color
                                                                // stays Monochrome.
                                                                switch (di.ProcessingFileType)
                                                                {
                                                                    case OCREnum.ProcessingFileType.DOCUMENT:
                                                                        switch (Settings.DocumentProcessing.Color)
                                                                        {
                                                                            case OCREnum.ConversionColor.Monochrome:
                                                                                tempIos.Compression = OCREnum.ImageCompressionType.TIFF_CCITT_G4;
                                                                                break;
                                                                            default:
                                                                                pdfIaoPdfColorMode = Settings.DocumentProcessing.Color;
                                                                                tempIos.Compression = OCREnum.ImageCompressionType.TIFF_COLOR_PACKBITS;
                                                                                break;
                                                                        }
                                                                        break;
                                                                    case OCREnum.ProcessingFileType.PDF:
                                                                        switch (Settings.PdfProcessing.Color)
                                                                        {
                                                                            case OCREnum.ConversionColor.Monochrome:
                                                                                tempIos.Compression = OCREnum.ImageCompressionType.TIFF_CCITT_G4;
                                                                                break;
                                                                            default:
                                                                                pdfIaoPdfColorMode = Settings.PdfProcessing.Color;
                                                                                tempIos.Compression = OCREnum.ImageCompressionType.TIFF_COLOR_PACKBITS;
                                                                                break;
                                                                        }
                                                                        break;
                                                                }
                                                            }

                                                            // The TIFF is rendered at 200 DPI with Merge set.
                                                            // tempIos stays in Settings only for the
                                                            // OutputToImage attempt below and is replaced by the
                                                            // saved settings right after it.
                                                            tempIos.Resolution = OCREnum.ImageResolution.DPI_200;
                                                            tempIos.Merge = true;
                                                            this.Settings.ImageOutputSettings = tempIos;

                                                            // The temporary TIFF goes into the output folder
                                                            // under a generated name with the TIFF extension.
                                                            string flatingPath = System.IO.Path.Combine(dout.Folder, OCRUtil.GetInstance.GenerateTempFileName(OCRUtil.GetInstance.GetExtension(OCREnum.OutputType.TIFF)));

                                                            // Only an exact SUCCESS from OutputToImage counts.
                                                            // Any other code is just logged, and processing goes
                                                            // on with the original PDF, annotations included.
                                                            if (OutputToImage(di.Path, flatingPath, di.PDFPassword) == ((int)OCREnum.OCRError.SUCCESS))
                                                            {
                                                                WriteToDocumentLog(System.DateTime.Now, "Flattening Successful", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Flattening Successful", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                //We have taken the master PDF and converted it to something we can re-process.
                                                                di.Path = flatingPath;
                                                                di.PDFPassword = String.Empty; //Technically there should be no password
                                                                // The input now describes the TIFF. The PDF-only
                                                                // steps below, linearization detection and the
                                                                // loaded page-count check, are therefore skipped for
                                                                // it, and converter options are set for an image.
                                                                di.FileType = OCREnum.RecognizableFileTypes.TIFF_LE;
                                                                di.ProcessingFileType = OCREnum.ProcessingFileType.IMAGE;

                                                                // A new, enabled ImageProcessingSettings with the
                                                                // chosen color replaces the configured one. The loop
                                                                // puts the original back at the next pair and again
                                                                // after the last pair.
                                                                this.Settings.ImageProcessing = new ImageProcessingSettings();
                                                                this.Settings.ImageProcessing.Enabled = true;
                                                                this.Settings.ImageProcessing.Color = pdfIaoPdfColorMode;
                                                            }
                                                            else
                                                            {
                                                                WriteToDocumentLog(System.DateTime.Now, "Flattening Failed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Flattening Failed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            }
                                                            //Restore the original image output settings
                                                            this.Settings.ImageOutputSettings = originalIosSettings;
                                                        }
                                                        else
                                                        {
                                                            WriteToDocumentLog(System.DateTime.Now, "PDF Annotations Not Found", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "PDF Annotations Not Found", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        }

                                                    }
                                                }


                                                CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);



                                                // Lets set up the linearization
                                                if (di.FileType == OCREnum.RecognizableFileTypes.PDF)
                                                {


                                                    WriteToDocumentLog(System.DateTime.Now, "Detecting PDF Linearization", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    WriteToProcessLog(System.DateTime.Now, "Detecting PDF Linearization", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    // The detection result sets the flag: Yes and No set
                                                    // IsLinearizedPdf accordingly, and Unknown ends the
                                                    // pair with OCRERR_DETECT_LINEARIZATION_FAILED. The
                                                    // flag stays on the DocInput so the output can be
                                                    // linearized again after conversion.
                                                    switch (DetectLinearization(di.Path, di.PDFPassword))
                                                    {
                                                        case TNGWrapper.LinearizedPdfState.Yes:
                                                            WriteToDocumentLog(System.DateTime.Now, "PDF Linearization Found - Removing", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "PDF Linearization Found - Removing", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            di.IsLinearizedPdf = true;
                                                            break;
                                                        case TNGWrapper.LinearizedPdfState.No:
                                                            WriteToDocumentLog(System.DateTime.Now, "PDF Linearization Not Found", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "PDF Linearization Not Found", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            di.IsLinearizedPdf = false;
                                                            break;
                                                        case TNGWrapper.LinearizedPdfState.Unknown:
                                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DETECT_LINEARIZATION_FAILED);
                                                    }
                                                }


                                                // We do need to remove it
                                                if (di.IsLinearizedPdf)
                                                {
                                                    string tempPath = String.Empty;
                                                    // Called with false here and with true when the
                                                    // output is linearized later, matching the Removed
                                                    // and Added log entries. The copy is written to the
                                                    // output folder and becomes the input path. A false
                                                    // return ends the pair with
                                                    // OCRERR_PDF_LINEARIZATION_FAILED.
                                                    if (LinearizePdf(di.Path, di.PDFPassword, dout.Folder, false, out tempPath))
                                                    {
                                                        WriteToDocumentLog(System.DateTime.Now, "PDF Linearization Removed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "PDF Linearization Removed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        di.Path = tempPath;
                                                    }
                                                    else
                                                    {
                                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_PDF_LINEARIZATION_FAILED);
                                                    }
                                                }




                                                CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);



                                                //  This is the part where we start recognition
                                                // We clear the pages left from the previous document

                                                WriteToDocumentLog(System.DateTime.Now, "Document Initialization - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                WriteToProcessLog(System.DateTime.Now, "Document Initialization - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false,EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                // The engine is emptied before the new document is
                                                // added, so the previous pair's or a split's
                                                // document is not reused for this input.
                                                ScansoftEngine.ClearDocuments();

                                                //We create a new document
                                                ScansoftEngine.CurrentDocument = ScansoftEngine.AddDocument();

                                                WriteToDocumentLog(System.DateTime.Now, "Document Initialization - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                WriteToProcessLog(System.DateTime.Now, "Document Initialization - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                if (ScansoftEngine.CurrentDocument != null)
                                                {

                                                    WriteToDocumentLog(System.DateTime.Now, "Document Options - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    WriteToProcessLog(System.DateTime.Now, "Document Options - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                    if (this.Settings.RecognitionSettings != null)
                                                    {
                                                        
                                                        int iThreadCount = -1; // storage for Int32 value of thread count dword
                                                        object oThreadCount; // temp holder for registry value;

                                                        // get the thread count from the registry

                                                        oThreadCount = OCRUtil.GetInstance.GetHiveKeyValue("ThreadCount", OCRUtil.OCR_RECOGNITION_SETTINGS_SUBKEY, OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE, OCRUtil.WindowsRegistryValueType.DWORD, null, false);
                                                        // Only an Int32 registry value counts. A missing
                                                        // value or one of another type leaves -1, which the
                                                        // range test below refuses.
                                                        if ((oThreadCount != null) && (oThreadCount is Int32)) {
                                                            iThreadCount = (Int32)oThreadCount;
														}

                                                        // The processor count is both the default thread
                                                        // count and the base for the upper limit on a
                                                        // registry value.
                                                        int iMaxThreadCount = OCRUtil.GetInstance.GetProcessorCount();

                                                        // Written into the shared Settings, so the value
                                                        // stays for later pairs and reaches the engine
                                                        // document through SetDocumentObject below.
                                                        this.Settings.RecognitionSettings.ThreadCountHandling = OCREnum.ThreadCountHandling.Defined;
                                                        this.Settings.RecognitionSettings.ThreadCount = iMaxThreadCount;

                                                        // A registry value is used when it lies between 0
                                                        // and twice the processor count. For example, with 8
                                                        // processors 12 is used, 20 is refused and 8 stays,
                                                        // and -1 (no value) is refused and 8 stays.
                                                        if ((iThreadCount >= 0) && (iThreadCount <= (iMaxThreadCount * 2))) {
                                                            this.Settings.RecognitionSettings.ThreadCount = iThreadCount;
                                                        }
                                                    }

                                                    // With Languages set, the document gets them, and
                                                    // recognition languages are applied only when there
                                                    // is at least one. With none set, an empty Languages
                                                    // object is created and applied instead.
                                                    if (this.Languages != null)
                                                    {
                                                        ScansoftEngine.SetDocumentObject(di.ProcessingFileType, ScansoftEngine.CurrentDocument, this.Settings, this.Languages);

                                                        // The logged thread count is read back from the
                                                        // engine document after setup, so it shows the value
                                                        // the document holds, not the Settings value.
                                                        WriteToDocumentLog(System.DateTime.Now, "Recognition Thread Count: " + Convert.ToString(ScansoftEngine.CurrentDocument.OCRThreadCount), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Recognition Thread Count: " + Convert.ToString(ScansoftEngine.CurrentDocument.OCRThreadCount), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        WriteToDocumentLog(System.DateTime.Now, "Document Options - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Document Options - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        if (this.Languages.Count > 0)
                                                        {
                                                            WriteToDocumentLog(System.DateTime.Now, "Recognition Languages - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Recognition Languages - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                            ScansoftEngine.SetDocumentRecognitionLanguages(this.Languages);

                                                            WriteToDocumentLog(System.DateTime.Now, "Recognition Languages - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Recognition Languages - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ScansoftEngine.SetDocumentObject(di.ProcessingFileType, ScansoftEngine.CurrentDocument, this.Settings, this.Languages);

                                                        WriteToDocumentLog(System.DateTime.Now, "Recognition Thread Count: " + Convert.ToString(ScansoftEngine.CurrentDocument.OCRThreadCount), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Recognition Thread Count: " + Convert.ToString(ScansoftEngine.CurrentDocument.OCRThreadCount), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        WriteToDocumentLog(System.DateTime.Now, "Document Options - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Document Options - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToDocumentLog(System.DateTime.Now, "Recognition Languages not set - Correcting", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Recognition Languages not set - Correcting", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        // The new object is stored on the instance, so later
                                                        // pairs, and ProcessSplit, see a non-null Languages.
                                                        this.Languages = new Languages();
                                                        ScansoftEngine.SetDocumentRecognitionLanguages(this.Languages);
                                                    }


                                                    // Here we load the document to the recognition engine
                                                    
                                                    WriteToDocumentLog(System.DateTime.Now, "Loading Document", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    WriteToProcessLog(System.DateTime.Now, "Loading Document", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);



                                                    // LoadImage reports failure through the engine's
                                                    // DidErrorOccur flag, which is checked right after
                                                    // the status update.
                                                    ScansoftEngine.CurrentDocument.LoadImage(di.Path);

                                                    CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);

                                                    if (ScansoftEngine.DidErrorOccur == true)
                                                    {
                                                        // The flag is cleared before throwing, so the next
                                                        // document's load is not judged by this error.
                                                        ScansoftEngine.ClearProcessError();

                                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_IMAGE_LOAD_FAILED);
                                                    }

                                                    WriteToDocumentLog(System.DateTime.Now, "Document Loaded", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    WriteToProcessLog(System.DateTime.Now, "Document Loaded", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);


                                                    //We need to count the pages to differentiate if splitting is nessesary
                                                    pageCount = ScansoftEngine.CurrentDocument.Pages.Count;


                                                    // For a PDF, the engine's page count must match what
                                                    // IsValidPageCount reads from the file itself.
                                                    // Different and Unknown both end the pair with
                                                    // OCRERR_INVALID_PAGE_COUNT.
                                                    if (di.FileType == OCREnum.RecognizableFileTypes.PDF)
                                                    {
                                                        WriteToDocumentLog(System.DateTime.Now, "Validating Page Count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Validating Page Count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        switch (IsValidPageCount(di.Path, di.PDFPassword, pageCount))
                                                        {
                                                            case OCREnum.PageCountState.Same:
                                                                WriteToDocumentLog(System.DateTime.Now, "Page Count Valid", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Page Count Valid", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                break;
                                                            case OCREnum.PageCountState.Different:
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_PAGE_COUNT);
                                                            case OCREnum.PageCountState.Unknown:
                                                                WriteToDocumentLog(System.DateTime.Now, "Error: Unable to validate page count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Error: Unable to validate page count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_PAGE_COUNT);
                                                        }
                                                    }

                                                    int splitLargeFilesRegValue = -1;
                                                    // When the SplitLargeFiles registry value is an
                                                    // Int32, it overrides Settings.SplitMode for this
                                                    // and every later pair: 1 gives Automatic and any
                                                    // other number gives None. A missing value or one of
                                                    // another type leaves the configured mode.
                                                    object splitLargeFilesRegValueTemp = OCRUtil.GetInstance.GetHiveKeyValue("SplitLargeFiles", OCRUtil.OCR_RECOGNITION_SETTINGS_SUBKEY, OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE, OCRUtil.WindowsRegistryValueType.DWORD, null, false);
                                                    // means its not null
                                                    if (splitLargeFilesRegValueTemp != null)
                                                    {
                                                        if (splitLargeFilesRegValueTemp.GetType() == Type.GetType("System.Int32"))
                                                        {
                                                            splitLargeFilesRegValue = (int)splitLargeFilesRegValueTemp;
                                                            if (splitLargeFilesRegValue == 1)
                                                            {
                                                                Settings.SplitMode = OCREnum.SplitMode.Automatic;
                                                            }
                                                            else
                                                            {
                                                                Settings.SplitMode = OCREnum.SplitMode.None;
                                                            }
                                                        }
                                                    }

                                                    // Automatic and Defined split the same way, only
                                                    // when the page count is above SplitPagesPerSection.
                                                    // For example, with 100 pages per section, a
                                                    // 250-page document is split and a document of
                                                    // exactly 100 pages is not.
                                                    switch (this.Settings.SplitMode)
                                                    {
                                                        case OCREnum.SplitMode.Automatic:
                                                            doSplit = pageCount > this.Settings.SplitPagesPerSection;
                                                            break;
                                                        case OCREnum.SplitMode.Defined:
                                                            doSplit = pageCount > this.Settings.SplitPagesPerSection;
                                                            break;
                                                        case OCREnum.SplitMode.None:
                                                            doSplit = false;
                                                            break;
                                                    }

                                                    if (doSplit)
                                                    {
                                                        WriteToDocumentLog(System.DateTime.Now, "Document Requires Splitting", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Document Requires Splitting", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        // ProcessSplit reloads the input section by section
                                                        // into new engine documents and records its own
                                                        // result on the output. Blank-page removal, OPI
                                                        // zones, DCT compression and re-linearization from
                                                        // the other branch are not part of that path. Its
                                                        // GeneralOCRException failures come back as a return
                                                        // code, not as an exception.
                                                        int splitHr = ProcessSplit(di, this.DocOutputs.getDocOutputAt(x), di.FileType, di.ProcessingFileType, Settings, Languages, pageCount);
                                                        // As for unsplit documents, success does not hide an earlier document's error.
                                                        if ((hr == 0) || (hr == -1) || (splitHr != (int)OCREnum.OCRError.SUCCESS))
                                                        {
                                                            // Example: hr is still -1 and the split returns an
                                                            // error, so the first condition holds and hr takes
                                                            // the error. If hr already holds an earlier error
                                                            // and the split returns SUCCESS, no condition holds
                                                            // and the error stays.
                                                            hr = splitHr;
                                                        }
                                                        WriteToDocumentLog(System.DateTime.Now, "Splitting Complete", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Splitting Complete", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                    }
                                                    else
                                                    {

                                                        //Remove blank pages because splitting is notrequired.
                                                        if ((this.Settings.RecognitionSettings != null) && (this.Settings.RecognitionSettings.RemoveBlankPages))
                                                        {
                                                            //We only need to check, if we don't have  autozone file...there's no need to do so anyway, because there'd be no pages
                                                            if (!OCRUtil.GetInstance.FileExists(this.Settings.RecognitionSettings.OPIPath))
                                                            {
                                                                WriteToDocumentLog(System.DateTime.Now, "Removing Blank Pages - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Removing Blank Pages - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                // Skipped when the OPI file exists, which keeps
                                                                // every page at the index whose one-based number
                                                                // ApplyZones receives below. After a removal, y
                                                                // steps back so the page now at slot y is checked
                                                                // too.
                                                                for (int y = 0; y < ScansoftEngine.CurrentDocument.Pages.Count; y++)
                                                                {
                                                                    if (ScansoftEngine.CurrentDocument.Pages[y].Image.IsBlank())
													{
														ScansoftEngine.CurrentDocument.Pages.Remove(y);
                                                                        y--;
                                                                    }
                                                                }
                                                                WriteToDocumentLog(System.DateTime.Now, "Removing Blank Pages - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Removing Blank Pages - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            }
                                                        }


                                                        // Zones from the previous document are discarded
                                                        // first. With no OPI path configured, the collection
                                                        // stays empty and every zone step below does
                                                        // nothing.
                                                        Zones.Clear();
                                                        // An OPI path that is set but names no existing file
                                                        // is an error, not something to ignore.
                                                        if ((this.Settings.RecognitionSettings != null) && (this.Settings.RecognitionSettings.OPIPath != null) && (this.Settings.RecognitionSettings.OPIPath.Length > 0)) {
                                                            if (OCRUtil.GetInstance.FileExists(this.Settings.RecognitionSettings.OPIPath)) {

                                                                WriteToDocumentLog(System.DateTime.Now, "Reading OPI File", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Reading OPI File", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                                // ReadOpticalProcessingInfo fills Zones for the
                                                                // current page count. Any code other than SUCCESS is
                                                                // thrown as it stands, and SUCCESS with no zones is
                                                                // refused as well.
                                                                OCREnum.OCRError temp = ReadOpticalProcessingInfo(this.Settings.RecognitionSettings.OPIPath, Zones, ScansoftEngine.CurrentDocument.Pages.Count);
                                                                if (temp == OCREnum.OCRError.SUCCESS)
                                                                {
                                                                    if ((Zones != null) && (Zones.Length > 0))
                                                                    {

                                                                        for (int y = 0; y < ScansoftEngine.CurrentDocument.Pages.Count; y++)
                                                                        {
                                                                            // Zones are applied before recognition, each page
                                                                            // getting its one-based number.
                                                                            ApplyZones(ScansoftEngine.CurrentDocument.Pages[y], Zones, y + 1);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NO_OPI_ZONES_CREATED);
                                                                    }


                                                                }
                                                                else
                                                                {
                                                                    throw new GeneralOCRException(temp);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_OPI_FILE_NOT_FOUND);
                                                            }
                                                        }




                                                        // And we apply the zones and recognize it.
                                                        WriteToDocumentLog(System.DateTime.Now, "Recognizing Document", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Recognizing Document", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        ScansoftEngine.CurrentDocument.Recognize(ScansoftEngine.CurrentDocument.Pages);
                                                        CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);
                                                        WriteToDocumentLog(System.DateTime.Now, "Recognition Complete", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Recognition Complete", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        DocumentStatistics.Clear(); //clear it, for each document in case we are merging inputs without using the Pdf Iprofile
                                                        // A page's time is the sum of image load,
                                                        // preprocessing, decomposition and recognition
                                                        // times, which the TimeSpan constructor reads as
                                                        // milliseconds. The span is formatted and cut to 16
                                                        // characters. For example, 120 + 30 + 50 + 800 =
                                                        // 1000 gives a one-second span.
                                                        for (int y = 0; y < ScansoftEngine.CurrentDocument.Pages.Count; y++)
                                                        {
                                                            int totalProcessingTimePerPage = ScansoftEngine.CurrentDocument.Pages[y].Statistics.ImageLoadTime +
                                                                                            ScansoftEngine.CurrentDocument.Pages[y].Statistics.PreprocTime +
                                                                                            ScansoftEngine.CurrentDocument.Pages[y].Statistics.DecompTime +
                                                                                            ScansoftEngine.CurrentDocument.Pages[y].Statistics.RecognitionTime;
                                                            string totalProcessingTimePerPageStr = OCRUtil.GetInstance.SafeSubString(OCRUtil.GetInstance.FormatedTimeSpan(new TimeSpan(0, 0, 0, 0, totalProcessingTimePerPage)), 0, 16);

                                                            // Page numbers are logged one-based, as PageNumber +
                                                            // 1.
                                                            WriteToDocumentLog(System.DateTime.Now, "Page Statistics", Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].PageNumber + 1), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.ZoneNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.CharNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.RejectedCharNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.WordNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.SuspectWordNum), totalProcessingTimePerPageStr, di.Path, true, false, EnvisionLogger.Enum.LogEventType.PageStatisticsEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Page Statistics", Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].PageNumber + 1), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.ZoneNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.CharNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.RejectedCharNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.WordNum), Convert.ToString(ScansoftEngine.CurrentDocument.Pages[y].Statistics.SuspectWordNum), totalProcessingTimePerPageStr, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.PageStatisticsEvent);


                                                            // Each page is also added to DocumentStatistics with
                                                            // the same one-based number. The totals built from
                                                            // these entries feed the document log, the output
                                                            // page-count check and the error threshold.
                                                            DocumentStatistics.AddStatisticsViaParamsReturnsInt32(ScansoftEngine.CurrentDocument.Pages[y].Statistics.CharNum, ScansoftEngine.CurrentDocument.Pages[y].Statistics.RejectedCharNum, ScansoftEngine.CurrentDocument.Pages[y].Statistics.GraphicsNum, ScansoftEngine.CurrentDocument.Pages[y].PageNumber + 1, totalProcessingTimePerPage, ScansoftEngine.CurrentDocument.Pages[y].Statistics.TableNum, ScansoftEngine.CurrentDocument.Pages[y].Statistics.WordNum, ScansoftEngine.CurrentDocument.Pages[y].Statistics.SuspectWordNum, ScansoftEngine.CurrentDocument.Pages[y].Statistics.ZoneNum);

                                                            if ((Zones != null) && (Zones.Length > 0))
                                                            {


                                                                // Zone results are read back after recognition, page
                                                                // by page, with the same one-based numbering used
                                                                // when the zones were applied.
                                                                ReadZones(ScansoftEngine.CurrentDocument.Pages[y], Zones, y + 1);

                                                            }
                                                        }



                                                        // Totals over all kept pages of this document. A
                                                        // null result is only logged and does not stop the
                                                        // conversion.
                                                        stats = DocumentStatistics.GetDocumentStatistics();
                                                        if (stats != null)
                                                        {
                                                            string totalDocProcessingTimePerPageStr = OCRUtil.GetInstance.SafeSubString(OCRUtil.GetInstance.FormatedTimeSpan(new TimeSpan(0, 0, 0, 0, stats.PageProcessingTime)), 0, 16);
                                                            WriteToDocumentLog(System.DateTime.Now, "Document Statistics", Convert.ToString(stats.PageNumber), Convert.ToString(stats.NumberOfZones), Convert.ToString(stats.NumberOfCharacters), Convert.ToString(stats.NumberOfCharactersRejected), Convert.ToString(stats.NumberOfWords), Convert.ToString(stats.NumberOfWordsCorrected), totalDocProcessingTimePerPageStr, di.Path, false, false, EnvisionLogger.Enum.LogEventType.DocumentStatisticsEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Document Statistics", Convert.ToString(stats.PageNumber), Convert.ToString(stats.NumberOfZones), Convert.ToString(stats.NumberOfCharacters), Convert.ToString(stats.NumberOfCharactersRejected), Convert.ToString(stats.NumberOfWords), Convert.ToString(stats.NumberOfWordsCorrected), totalDocProcessingTimePerPageStr, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.DocumentStatisticsEvent);
                                                        }
                                                        else
                                                        {
                                                        WriteToDocumentLog(System.DateTime.Now, "No Document Statistics", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "No Document Statistics", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        }

                                                        if ((this.Zones != null)&&(this.Zones.Length>0)) {

                                                            WriteToDocumentLog(System.DateTime.Now, "OPI Zone Status - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "OPI Zone Status - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                            foreach (Zone z in Zones) {
                                                                if (z != null) {
                                                                    // Every zone is logged: a warning when its
                                                                    // WarningStatus is set, an info entry when data was
                                                                    // found, and an error entry otherwise. None of these
                                                                    // entries stops the conversion.
                                                                    if (z.WarningStatus != OCREnum.ZoneWarningStatus.NoWarning)
                                                                    {
                                                                        WriteToDocumentLog(System.DateTime.Now, "Warning: (" + z.ZoneName + ") " + OCRUtil.GetInstance.GetDescription(z.WarningStatus) + " Page: " + Convert.ToString(z.ZonePage), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        WriteToProcessLog(System.DateTime.Now, "Warning: (" + z.ZoneName + ") " + OCRUtil.GetInstance.GetDescription(z.WarningStatus) + " Page: " + Convert.ToString(z.ZonePage), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    }

                                                                    if (z.ErrorStatus == OCREnum.ZoneErrorStatus.ZoneDataFound) {
                                                                        WriteToDocumentLog(System.DateTime.Now, "Info: (" + z.ZoneName + ") " + OCRUtil.GetInstance.GetDescription(OCREnum.ZoneErrorStatus.ZoneDataFound) + " Page: " + Convert.ToString(z.ZonePage), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        WriteToProcessLog(System.DateTime.Now, "Info: (" + z.ZoneName + ") " + OCRUtil.GetInstance.GetDescription(OCREnum.ZoneErrorStatus.ZoneDataFound) + " Page: " + Convert.ToString(z.ZonePage), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    }
                                                                    else {
                                                                        WriteToDocumentLog(System.DateTime.Now, "Error: (" + z.ZoneName + ") " + OCRUtil.GetInstance.GetDescription(z.ErrorStatus) + " Page: " + Convert.ToString(z.ZonePage), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        WriteToProcessLog(System.DateTime.Now, "Error: (" + z.ZoneName + ") " + OCRUtil.GetInstance.GetDescription(z.ErrorStatus) + " Page: " + Convert.ToString(z.ZonePage), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    }



                                                                    // Barcode and 2D barcode zones raise Info.Barcode
                                                                    // and OMR zones raise Info.OpticalMark. Other
                                                                    // filling methods leave the flags as they were reset
                                                                    // for this document.
                                                                    switch (z.ZoneFillingMethod)
                                                                    {
                                                                        case OCREnum.ZoneFillingMethod.FM_BARCODE:
                                                                            this.Info.Barcode = true;
                                                                            break;
                                                                        case OCREnum.ZoneFillingMethod.FM_BARCODE2D:
                                                                            this.Info.Barcode = true;
                                                                            break;
                                                                        case OCREnum.ZoneFillingMethod.FM_OMR:
                                                                            this.Info.OpticalMark = true;
                                                                            break;
                                                                    }
                                                                }
                                                            }

                                                            WriteToDocumentLog(System.DateTime.Now, "OPI Zone Status - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "OPI Zone Status - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);


                                                            // The zone data file is written only when a
                                                            // non-empty path is configured, and only after all
                                                            // zones have been read back.
                                                            if ((this.Settings.ZoneDataSettings != null) && (this.Settings.ZoneDataSettings.Path != null) && (this.Settings.ZoneDataSettings.Path.Length > 0))
                                                            {
                                                                Zones.CreateZoneDataFile(this.Settings.ZoneDataSettings);
                                                            }
													}




                                                        WriteToDocumentLog(System.DateTime.Now, "Converting Document", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Converting Document", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        //we have a converter here
                                                        WriteToDocumentLog(System.DateTime.Now, "Converter Initialization - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Converter Initialization - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false,false,EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        // The converter is chosen from the output's
                                                        // FileFormat; a null converter ends the pair with
                                                        // OCRERR_NULL_SS_CONVERTER.
                                                        ScansoftEngine.CurrentConverter = ScansoftEngine.GetConverter(dout.FileFormat);

                                                        WriteToDocumentLog(System.DateTime.Now, "Converter Initialization - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                        WriteToProcessLog(System.DateTime.Now, "Converter Initialization - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                        if (ScansoftEngine.CurrentConverter != null)
                                                        {
                                                            WriteToDocumentLog(System.DateTime.Now, "Converter: " + ScansoftEngine.CurrentConverter.Name, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Converter: " + ScansoftEngine.CurrentConverter.Name, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                            WriteToDocumentLog(System.DateTime.Now, "Converter Options - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Converter Options - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            // Options follow the input's current processing
                                                            // type, which is IMAGE if the PDF was flattened
                                                            // above.
                                                            ScansoftEngine.SetConverterOptions(ScansoftEngine.CurrentConverter, this.Settings, di.ProcessingFileType);
                                                            WriteToDocumentLog(System.DateTime.Now, "Converter Options - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Converter Options - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);


                                                            WriteToDocumentLog(System.DateTime.Now, "Document Conversion - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Document Conversion - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);


                                                            //This is where we write the files
                                                            if (OCRUtil.GetInstance.CheckIfFileIsLocked(dout.Path))
                                                            {
                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCOUTPUT_LOCKED);
                                                            }

                                                            // The output is written directly to dout.Path once
                                                            // the lock check has passed, and every later step
                                                            // works on that file.
                                                            ScansoftEngine.CurrentDocument.ConvertResults(dout.Path, ScansoftEngine.CurrentConverter, ScansoftEngine.CurrentDocument.Pages);
                                                            CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);

                                                            WriteToDocumentLog(System.DateTime.Now, "Document Conversion - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                            WriteToProcessLog(System.DateTime.Now, "Document Conversion - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);


                                                            // Perform DCT Compression
                                                            if (Settings.PdfOutputSettings.PerformDctCompression)
                                                            {

                                                                // The compressed copy comes back through an out path
                                                                // and replaces the output, by delete and move, only
                                                                // if that file exists. A false return is only logged
                                                                // and leaves the uncompressed output in place. The
                                                                // output's security password is used to open it.
                                                                string DctCompressedpath = String.Empty;
                                                                WriteToDocumentLog(System.DateTime.Now, "Perform DCT Compression - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Perform DCT Compression - Start", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                if (pdfIproPlus.PerformCustomDctCompression(dout.Path, Settings.PdfOutputSettings.Security.SecurityPassword, Settings.PdfOutputSettings.DctCompressionLevel, out DctCompressedpath))
                                                                {
                                                                    // 1221 MODIFICATION - FILE MANAGEMENT
                                                                    // Move the file into where it needs to go's folder.
                                                                    if (File.Exists(DctCompressedpath))
                                                                    {
                                                                        File.Delete(dout.Path);
                                                                        File.Move(DctCompressedpath, dout.Path);
                                                                        WriteToDocumentLog(System.DateTime.Now, "DCT Compression - Successful", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        WriteToProcessLog(System.DateTime.Now, "DCT Compression - Successful", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    WriteToDocumentLog(System.DateTime.Now, "DCT Compression - Failed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    WriteToProcessLog(System.DateTime.Now, "DCT Compression - Failed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                }



                                                                WriteToDocumentLog(System.DateTime.Now, "Perform DCT Compression - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Perform DCT Compression - Exit", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                           

                                                            }



                                                            CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);

                                                            // Existence of the output file is the success test
                                                            // for the conversion; without the file the pair
                                                            // fails with OCRERR_CONVERSION_FAILED.
                                                            if (dout.doesDocumentExist())
                                                            {
                                                                
                                                                // PDF outputs get two more checks: the page count
                                                                // against the collected statistics, then
                                                                // re-linearization when the input had been
                                                                // linearized.
                                                                if (dout.IsOutputTypePDF)
                                                                {
                                                                    // Check if the number of pages is equal for both input and output
                                                                    stats = DocumentStatistics.GetDocumentStatistics();

                                                                    WriteToDocumentLog(System.DateTime.Now, "Validating Page Count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    WriteToProcessLog(System.DateTime.Now, "Validating Page Count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    // The output is opened with its security password
                                                                    // and compared with the PageNumber of the collected
                                                                    // statistics. Anything but Same ends the pair with
                                                                    // OCRERR_INVALID_PAGE_COUNT.
                                                                    switch (IsValidPageCount(dout.Path, Settings.PdfOutputSettings.Security.SecurityPassword, stats.PageNumber))
                                                                    {
                                                                        
                                                                        case OCREnum.PageCountState.Different:
                                                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_PAGE_COUNT);
                                                                        case OCREnum.PageCountState.Same:
                                                                            WriteToDocumentLog(System.DateTime.Now, "Page Count Valid", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                            WriteToProcessLog(System.DateTime.Now, "Page Count Valid", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                            break;
                                                                        case OCREnum.PageCountState.Unknown:
                                                                            WriteToDocumentLog(System.DateTime.Now, "Error: Unable to validate page count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                            WriteToProcessLog(System.DateTime.Now, "Error: Unable to validate page count", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_PAGE_COUNT);
                                                                    }



                                                                    
                                                                    // Linearization removed from the input is added back
                                                                    // to the output. The linearized copy replaces the
                                                                    // output only if that file exists, and a false
                                                                    // return from LinearizePdf ends the pair.
                                                                    if ((di != null) && (di.IsLinearizedPdf))
                                                                    {
                                                                        WriteToDocumentLog(System.DateTime.Now, "PDF Linearization Required", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        WriteToProcessLog(System.DateTime.Now, "PDF Linearization Required", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        string tempPath = String.Empty;

                                                                        if (LinearizePdf(dout.Path, Settings.PdfOutputSettings.Security.SecurityPassword, dout.Folder, true, out tempPath))
                                                                        {
                                                                            if (File.Exists(tempPath))
                                                                            {

                                                                            WriteToDocumentLog(System.DateTime.Now, "PDF Linearization Added", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                        WriteToProcessLog(System.DateTime.Now, "PDF Linearization Added", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                                        File.Delete(dout.Path);  //delete the old output
                                                                        File.Move(tempPath, dout.Path); //Replace the path with the new one
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_PDF_LINEARIZATION_FAILED);
                                                                        }
                                                                    }
                                                                }


                                                                CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);


                                                                // A threshold of 0 or below turns this check off.
                                                                // Otherwise freshly fetched statistics decide
                                                                // whether the pair fails with
                                                                // OCRERR_OVER_REC_THRESHOLD.
                                                                if (Settings.ErrorSettings.Threshold > 0)
                                                                {
                                                                    WriteToDocumentLog(System.DateTime.Now, "Validating Recognition Error Threshold: " + Convert.ToString(Settings.ErrorSettings.Threshold) + "%", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    WriteToProcessLog(System.DateTime.Now, "Validating Recognition Error Threshold: " + Convert.ToString(Settings.ErrorSettings.Threshold) + "%", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    if ((DocumentStatistics.Length > 0) && (Settings.ErrorSettings != null))
                              {
                                      stats = DocumentStatistics.GetDocumentStatistics();
                                      if ((stats!=null)&&(DocumentStatistics.IsDocumentOverErrorThreshold(stats, Settings.ErrorSettings)))
				      {
                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_OVER_REC_THRESHOLD);
                                      }
                              }
                                                                    WriteToDocumentLog(System.DateTime.Now, "Recognition Error Under Threshold", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                    WriteToProcessLog(System.DateTime.Now, "Recognition Error Under Threshold", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, true, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                }

                                                                // Cleared so nothing from this document is carried
                                                                // over to the next one.
                                                                stats = null;

                                                                WriteToDocumentLog(System.DateTime.Now, "Conversion Complete - Successful", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Conversion Complete - Successful", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                // Success is recorded on this output before hr is
                                                                // looked at.
                                                                dout.ErrorMessage= OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.SUCCESS);
                                                                dout.ErrorNumber = (int)OCREnum.OCRError.SUCCESS;
                                                                
                                                                if ((hr == 0) || (hr == -1))
                                                                {
                                                                    hr = (int)OCREnum.OCRError.SUCCESS;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                WriteToDocumentLog(System.DateTime.Now, "Conversion Complete - Failed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                                                WriteToProcessLog(System.DateTime.Now, "Conversion Complete - Failed", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false,false, EnvisionLogger.Enum.LogEventType.NormalEvent);

                                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_CONVERSION_FAILED);
                                                            }
                                                        }
                                                        else
                                                        {

                                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_CONVERTER);
                                                        }
                                                    }
                                                }
                                                else
                                                {

                                                    throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_DOCUMENT);
                                                }



                                            }
                                            else
                                            {
                                                // Here PdfOutputSettings is required as well,
                                                // because later steps read it for every document.
                                                throw new GeneralOCRException(OCREnum.OCRError.OCRERR_SETTINGS_CHILD_OBJECT_NULL);
                                            }
                                        }
                                        else
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_FILETYPE_NOT_SUPPORTED);
                                        }


                                    }
                                    else
                                    {
                                        // Works out which of the two preconditions failed. If both
                                        // now hold, the pair ends with a general error instead.
                                        if (!di.doesDocumentExist())
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUT_NOT_FOUND);
                                        }
                                        if (!dout.doesDestinationFolderExist())
                                        {
                                            throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCOUTPUT_FOLDER_NOT_FOUND);
                                        }


										throw new GeneralOCRException(OCREnum.OCRError.OCRERR_GENERAL_ERROR);
									
									}
                            }
                                else
                                {
                                    // Names the null side, checking the input first. The general
                                    // error is kept for a case where neither is null.
                                    if (di == null)
                                    {
                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCINPUT_NULL);
                                    }
                                    else if (dout == null)
                                    {
                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCOUTPUT_NULL);
                                    }
                                    else
                                    {
                                        throw new GeneralOCRException(OCREnum.OCRError.OCRERR_GENERAL_ERROR);
                                    }
                                }
                        }
                    catch (Exception ex)
                    {
                        //Not sure how this would ever happen anyway, but just in case.
                        if (dout == null)
                        {
                            // Uses the loop index, so the error lands on this pair's output even
                            // when the failure came before dout was set.
                            dout = DocOutputs.getDocOutputAt(x);
                        }

                        // Three kinds of failure are recorded alike, on the output and in hr. A
                        // GeneralOCRException gives its custom code and message, a COMException
                        // gives its HRESULT and message, and anything else gives
                        // OCRERR_GENERAL_ERROR. hr takes each failure's code, so the last failing
                        // pair decides the return value.
                        if (ex is GeneralOCRException)
                        {
                            GeneralOCRException oe = (GeneralOCRException)ex;
                            if (di != null)
                            {
                                WriteToDocumentLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                WriteToProcessLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                            }
                            else
                            {
                                WriteToDocumentLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                WriteToProcessLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                            }

                            if (dout != null)
                            {
                                dout.ErrorNumber = oe.CustomErrorCode;
                                dout.ErrorMessage = oe.CustomErrorMessage;
                            }

                            hr = oe.CustomErrorCode;
                        }
                        else if (ex is COMException)
                        {
                            COMException ce = (COMException)ex;
                            if (di != null)
                            {
                                WriteToDocumentLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                WriteToProcessLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                            }
                            else
                            {
                                WriteToDocumentLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                WriteToProcessLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                            }

                            if (dout != null)
                            {
                                dout.ErrorNumber = ce.ErrorCode;
                                dout.ErrorMessage = ce.Message;
                            }

                            hr = ce.ErrorCode;
                        }
                        else
                        {
                            if (di != null)
                            {
                                WriteToDocumentLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                WriteToProcessLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                            }
                            else
                            {
                                WriteToDocumentLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                                WriteToProcessLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                            }

                            if (dout != null)
                            {
                                dout.ErrorNumber =  (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR;
                                dout.ErrorMessage = OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.OCRERR_GENERAL_ERROR);
                            }

                            hr = (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR;
                        }
                    }
                }
                // Restores the configured image processing settings after the last pair, in case
                // flattening replaced them for that pair.
                this.Settings.ImageProcessing = originalImageProcessing;
				}
				else
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_CONVERSION_MATRIX); 

				}

				
				}
			}
			catch(Exception ex)
			{
                // Errors from validation, from merge mode and from the matrix check end the whole
                // run. The code goes to hr and to the logs, and the DocOutputs keep whatever they
                // held.
                if (ex is GeneralOCRException)
                {
                    GeneralOCRException oe = (GeneralOCRException)ex;
                    if (di != null)
                    {
                        WriteToDocumentLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                        WriteToProcessLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                    }
                    else
                    {
                        WriteToDocumentLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                        WriteToProcessLog(System.DateTime.Now, "Error: " + oe.CustomErrorMessage, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                    }

                    hr = oe.CustomErrorCode;
                }
                else if (ex is COMException)
                {
                    COMException ce = (COMException)ex;
                    if (di != null)
                    {
                        WriteToDocumentLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                        WriteToProcessLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                    }
                    else
                    {
                        WriteToDocumentLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                        WriteToProcessLog(System.DateTime.Now, "Error: " + ce.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                    }

                    hr = ce.ErrorCode;
                }
                else
                {
                    if (di != null)
                    {
                        WriteToDocumentLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                        WriteToProcessLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, di.Path, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                    }
                    else
                    {
                        WriteToDocumentLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                        WriteToProcessLog(System.DateTime.Now, "Error: " + ex.Message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
                    }

                    hr = (int)OCREnum.OCRError.OCRERR_GENERAL_ERROR;
                }
			}

			// The combined result; the detail for each output is on its DocOutput.
			return hr;
		}

		/// <summary>
		/// Recognizes a PDF that has more pages than SplitPagesPerSection section by section: the
		/// PDF is split into sections of that many pages, each section is loaded, recognized and
		/// converted on its own as Recognize does with a document, and the converted sections are
		/// joined into the output, which must therefore be a PDF. Returns SUCCESS or the error
		/// code, which is also recorded on the output. No temporary section is left behind.
		/// </summary>
		private int ProcessSplit(DocInput docInput, DocOutput docOutput, OCREnum.RecognizableFileTypes fileType, OCREnum.ProcessingFileType processingFileType, Settings settings, Languages languages, int pageCount)
		{
			// Starts at SUCCESS and changes only in the catch, so any GeneralOCRException becomes
			// the return value. Other exception types leave this method after the cleanup below
			// and reach the caller's catch.
			int hr = (int)OCREnum.OCRError.SUCCESS;
			// A wrapper of its own, used here for splitting the input and joining the converted
			// sections.
			TNGWrapper objTNGWrapper = new TNGWrapper();
			// Empty until the split succeeds, so the cleanup loop has nothing to delete when
			// splitting never happens.
			string[] sections = new string[0];

			// Both collections are cleared on entry and again on exit. In between they list this
			// document's section inputs and temporary section outputs.
			SplitDocInputs.Clear();
			SplitDocOutputs.Clear();
			try
			{
				// Checked before any splitting, because the converted sections are rejoined with
				// ConcatenatePdfFiles.
				if (!docOutput.IsOutputTypePDF)
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_SPLIT_FAIL_OUTPUT_NOT_PDF);
				}

				// Only a PDF input can be split into sections.
				WriteToLogs("Splitting Document - Start", docInput.Path, true);
				// A non-PDF input is refused without calling SplitPdfFile. Otherwise the wrapper
				// splits at SplitPagesPerSection pages and fills sections with the section file
				// paths, and a false return gives the same error.
				if ((fileType != OCREnum.RecognizableFileTypes.PDF) || !objTNGWrapper.SplitPdfFile(docInput.Path, docInput.PDFPassword, settings.SplitPagesPerSection, ref sections))
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_SPLIT_PROCESSING_FAILED);
				}
				// The log names the section count and the whole document's page count, in the form
				// "3 Sections of 250 Pages".
				WriteToLogs("Splitting Document - Exit: " + Convert.ToString(sections.Length) + " Sections of " + Convert.ToString(pageCount) + " Pages", docInput.Path, true);

				// One row per section: the converted path, and the password to open it. The
				// password is the output security password, since every section is converted with
				// the same settings.
				string[,] convertedSections = new string[sections.Length, 2];
				// Cleared once before the first section, so the statistics add up over the whole
				// document.
				DocumentStatistics.Clear();
				for (int x = 0; x < sections.Length; x++)
				{
					// Each section gets a DocInput with the original document's password and
					// OriginalPath, and a temporary output in the output folder named with the
					// output format's extension. Listing them here is what lets the cleanup find
					// them.
					DocInput sectionInput = SplitDocInputs.AddDocInput(sections[x], docInput.PDFPassword, docInput.OriginalPath);
					DocOutput sectionOutput = SplitDocOutputs.AddDocOutput(docOutput.FileFormat, Path.Combine(docOutput.Folder, OCRUtil.GetInstance.GenerateTempFileName(OCRUtil.GetInstance.GetExtension(docOutput.FileFormat))));
					WriteToLogs("Recognizing Section " + Convert.ToString(x + 1) + " of " + Convert.ToString(sections.Length), docInput.Path, false);

					// Each section gets a new engine document with the document's options.
					ScansoftEngine.ClearDocuments();
					ScansoftEngine.CurrentDocument = ScansoftEngine.AddDocument();
					if (ScansoftEngine.CurrentDocument == null)
					{
						throw new GeneralOCRException(OCREnum.OCRError.OCRERR_NULL_SS_DOCUMENT);
					}
					// Set up as for an unsplit document. languages is non-null here because
					// Recognize replaces a null Languages before calling this method, and
					// recognition languages are applied only when there is at least one.
					ScansoftEngine.SetDocumentObject(processingFileType, ScansoftEngine.CurrentDocument, settings, languages);
					if (languages.Count > 0)
					{
						ScansoftEngine.SetDocumentRecognitionLanguages(languages);
					}

					ScansoftEngine.CurrentDocument.LoadImage(sectionInput.Path);
					// Load failure is read from DidErrorOccur, and the flag is cleared before
					// throwing, as Recognize does.
					if (ScansoftEngine.DidErrorOccur == true)
					{
						ScansoftEngine.ClearProcessError();
						throw new GeneralOCRException(OCREnum.OCRError.OCRERR_IMAGE_LOAD_FAILED);
					}
					ScansoftEngine.CurrentDocument.Recognize(ScansoftEngine.CurrentDocument.Pages);
					CallPerformanceMonitor(PelnemexPerformanceMonitor.PelnemexPerfomanceMonitorFunction.STATUS_UPDATE, 0);

					// Page numbers go on from the sections before.
					int firstPage = DocumentStatistics.Length;
					// firstPage is the number of entries added by earlier sections. For example,
					// with 100-page sections, the second section's first page has y equal to 0 and
					// is numbered 100 + 0 + 1 = 101.
					for (int y = 0; y < ScansoftEngine.CurrentDocument.Pages.Count; y++)
					{
						IProPlus.PageStatistics pageStatistics = ScansoftEngine.CurrentDocument.Pages[y].Statistics;
						// Same time sum as for an unsplit page: load, preprocessing, decomposition
						// and recognition, read as milliseconds.
						int totalProcessingTimePerPage = pageStatistics.ImageLoadTime + pageStatistics.PreprocTime + pageStatistics.DecompTime + pageStatistics.RecognitionTime;
						string totalProcessingTimePerPageStr = OCRUtil.GetInstance.SafeSubString(OCRUtil.GetInstance.FormatedTimeSpan(new TimeSpan(0, 0, 0, 0, totalProcessingTimePerPage)), 0, 16);
						WriteToDocumentLog(System.DateTime.Now, "Page Statistics", Convert.ToString(firstPage + y + 1), Convert.ToString(pageStatistics.ZoneNum), Convert.ToString(pageStatistics.CharNum), Convert.ToString(pageStatistics.RejectedCharNum), Convert.ToString(pageStatistics.WordNum), Convert.ToString(pageStatistics.SuspectWordNum), totalProcessingTimePerPageStr, docInput.Path, true, false, EnvisionLogger.Enum.LogEventType.PageStatisticsEvent);
						WriteToProcessLog(System.DateTime.Now, "Page Statistics", Convert.ToString(firstPage + y + 1), Convert.ToString(pageStatistics.ZoneNum), Convert.ToString(pageStatistics.CharNum), Convert.ToString(pageStatistics.RejectedCharNum), Convert.ToString(pageStatistics.WordNum), Convert.ToString(pageStatistics.SuspectWordNum), totalProcessingTimePerPageStr, docInput.Path, true, false, false, EnvisionLogger.Enum.LogEventType.PageStatisticsEvent);
						DocumentStatistics.AddStatisticsViaParamsReturnsInt32(pageStatistics.CharNum, pageStatistics.RejectedCharNum, pageStatistics.GraphicsNum, firstPage + y + 1, totalProcessingTimePerPage, pageStatistics.TableNum, pageStatistics.WordNum, pageStatistics.SuspectWordNum, pageStatistics.ZoneNum);
					}

					// The converter and its options are set again for every section, because each
					// section has its own new engine document.
					ScansoftEngine.CurrentConverter = ScansoftEngine.GetConverter(docOutput.FileFormat);
					ScansoftEngine.SetConverterOptions(ScansoftEngine.CurrentConverter, settings, processingFileType);
					// Each section is converted to its temporary path; a missing file ends the
					// split with OCRERR_CONVERSION_FAILED.
					ScansoftEngine.CurrentDocument.ConvertResults(sectionOutput.Path, ScansoftEngine.CurrentConverter, ScansoftEngine.CurrentDocument.Pages);
					if (!sectionOutput.doesDocumentExist())
					{
						throw new GeneralOCRException(OCREnum.OCRError.OCRERR_CONVERSION_FAILED);
					}
					convertedSections[x, 0] = sectionOutput.Path;
					convertedSections[x, 1] = settings.PdfOutputSettings.Security.SecurityPassword;
				}

				WriteToLogs("Joining Sections", docInput.Path, true);
				// The final output is checked for a lock only now, after all sections have been
				// converted.
				if (OCRUtil.GetInstance.CheckIfFileIsLocked(docOutput.Path))
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_DOCOUTPUT_LOCKED);
				}
				// Sections are joined in order into the final output path; a false return is
				// reported as OCRERR_SPLIT_PROCESSING_FAILED.
				if (!objTNGWrapper.ConcatenatePdfFiles(convertedSections, docOutput.Path))
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_SPLIT_PROCESSING_FAILED);
				}

				// As for an unsplit document: the document statistics, the output's page count and
				// the error threshold.
				Statistics stats = DocumentStatistics.GetDocumentStatistics();
				// Document totals over all sections. Any page-count state other than Same fails,
				// and the threshold check applies only when Threshold is above 0.
				string totalDocProcessingTimeStr = OCRUtil.GetInstance.SafeSubString(OCRUtil.GetInstance.FormatedTimeSpan(new TimeSpan(0, 0, 0, 0, stats.PageProcessingTime)), 0, 16);
				WriteToDocumentLog(System.DateTime.Now, "Document Statistics", Convert.ToString(stats.PageNumber), Convert.ToString(stats.NumberOfZones), Convert.ToString(stats.NumberOfCharacters), Convert.ToString(stats.NumberOfCharactersRejected), Convert.ToString(stats.NumberOfWords), Convert.ToString(stats.NumberOfWordsCorrected), totalDocProcessingTimeStr, docInput.Path, false, false, EnvisionLogger.Enum.LogEventType.DocumentStatisticsEvent);
				WriteToProcessLog(System.DateTime.Now, "Document Statistics", Convert.ToString(stats.PageNumber), Convert.ToString(stats.NumberOfZones), Convert.ToString(stats.NumberOfCharacters), Convert.ToString(stats.NumberOfCharactersRejected), Convert.ToString(stats.NumberOfWords), Convert.ToString(stats.NumberOfWordsCorrected), totalDocProcessingTimeStr, docInput.Path, false, false, false, EnvisionLogger.Enum.LogEventType.DocumentStatisticsEvent);
				if (IsValidPageCount(docOutput.Path, settings.PdfOutputSettings.Security.SecurityPassword, stats.PageNumber) != OCREnum.PageCountState.Same)
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_INVALID_PAGE_COUNT);
				}
				if ((settings.ErrorSettings.Threshold > 0) && DocumentStatistics.IsDocumentOverErrorThreshold(stats, settings.ErrorSettings))
				{
					throw new GeneralOCRException(OCREnum.OCRError.OCRERR_OVER_REC_THRESHOLD);
				}

				WriteToLogs("Conversion Complete - Successful", docInput.Path, false);
				// Success is recorded on the output only after the page-count and threshold checks
				// have passed.
				docOutput.ErrorMessage = OCRUtil.GetInstance.GetDescription(OCREnum.OCRError.SUCCESS);
				docOutput.ErrorNumber = (int)OCREnum.OCRError.SUCCESS;
			}
			catch (GeneralOCRException oe)
			{
				// Only GeneralOCRException is caught here. Its code and message go on the output
				// and become the return value.
				WriteToLogs("Error: " + oe.CustomErrorMessage, docInput.Path, false);
				docOutput.ErrorNumber = oe.CustomErrorCode;
				docOutput.ErrorMessage = oe.CustomErrorMessage;
				hr = oe.CustomErrorCode;
			}
			finally
			{
				// Runs on success and failure alike. The split section files and the temporary
				// section outputs are deleted, the final output is left in place, and both
				// collections are emptied.
				foreach (string section in sections)
				{
					OCRUtil.GetInstance.DeleteFile(section);
				}
				for (int x = 0; x < SplitDocOutputs.Count(); x++)
				{
					OCRUtil.GetInstance.DeleteFile(SplitDocOutputs.getDocOutputAt(x).Path);
				}
				SplitDocInputs.Clear();
				SplitDocOutputs.Clear();
			}
			return hr;
		}

		/// <summary>
		/// Writes a message to the document log and to the process log.
		/// </summary>
		private void WriteToLogs(string message, string currentProcessedDocument, bool isDebugEvent)
		{
			// Fills both logs with the message and the path, leaves every statistics field empty
			// and marks the entry as a NormalEvent. isDebugEvent goes into the same slot that the
			// inline log calls in Recognize use for it.
			WriteToDocumentLog(System.DateTime.Now, message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, currentProcessedDocument, isDebugEvent, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
			WriteToProcessLog(System.DateTime.Now, message, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, currentProcessedDocument, isDebugEvent, false, false, EnvisionLogger.Enum.LogEventType.NormalEvent);
		}






      }
}
