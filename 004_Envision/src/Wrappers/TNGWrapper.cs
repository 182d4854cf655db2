/*
 * Wraps the Pelnemex.TNG PDF library in synchronous helpers for merging, splitting, linearizing,
 * recompressing and inspecting PDF files. Each method builds a fresh Document or PdfInfo, sets its
 * inputs, outputs and options, calls Process or a query, and turns the library Error code plus a
 * check that the output file exists into a bool, count or state enum. Exceptions are swallowed, so
 * callers only ever see the failure value: false, -1 or Unknown. Methods that take a file first
 * check that it exists and, except for ConcatenatePdfFiles and PerformCustomDctCompression, that
 * DocumentDetector recognises it as a PDF.
 */
namespace Envision.Wrappers
{
	using System;
	using System.Collections;
	using System.ComponentModel;

	using Pelnemex.TNG;
	using Pelnemex.TNG.Enum;

	using Envision;
	using static Envision.OCREnum;

	internal class TNGWrapper
	{
		/// <summary>
		/// Passed to every Document constructor in this class.
		/// </summary>
		private static readonly string TNG_KEY = "Unlocked";
		/// <summary>
		/// Name of the document-info entry that gets the application title on every written PDF.
		/// </summary>
		private static readonly string APPLICATION_KEY = "Creator";

		public TNGWrapper()
		{
		}

		/// <summary>
		/// Each row of strFileArray is one input: column 0 is the file path and column 1 is passed
		/// as the second Inputs.Add argument, where the other methods pass a password. Rows are
		/// added in index order, so with three rows (upper bound 2) rows 0, 1 and 2 are merged in
		/// that order. If any listed file is missing, the method returns false before anything is
		/// written.
		/// </summary>
		internal bool ConcatenatePdfFiles(string[,] strFileArray, string strDestination)
		{
			bool blnFilesMerged = false;
			Document objDoc = null;

			try
			{
				objDoc = new Document(TNG_KEY);

				for (int intCounter = 0; intCounter <= strFileArray.GetUpperBound(0); intCounter++)
				{
					if (System.IO.File.Exists(strFileArray[intCounter, 0]))
					{
						objDoc.Inputs.Add(strFileArray[intCounter, 0], strFileArray[intCounter, 1]);
					}
					else
					{
						objDoc = null;
						return blnFilesMerged;
					}
				}

				objDoc.Outputs.Add(strDestination);
				objDoc.DocInfo.Enabled = true;
				objDoc.DocInfo.Add(APPLICATION_KEY, OCRUtil.GetInstance.AppTitle);

				Error error1 = objDoc.Process();

				objDoc = null;

				// Success needs both an ERR_OK result and the destination file actually being on
				// disk.
				if (error1 == Pelnemex.TNG.Enum.Error.ERR_OK)
				{
					if (System.IO.File.Exists(strDestination)) blnFilesMerged = true;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (objDoc != null)
				{
					objDoc = null;
				}
			}

			return blnFilesMerged;
		}

		/// <summary>
		/// Returns the page count, or -1 when the library reports an error or throws.
		/// </summary>
		internal int NumberOfPdfPages(string strFilePath, string strPassword)
		{
			int intRetVal = -1;
			Error errorTNG = Error.ERR_DOCUMENT;

			try
			{
				PdfInfo pdf = new PdfInfo();
				pdf.Path = strFilePath;
				pdf.Password = strPassword;

				errorTNG = pdf.GetPageCount(ref intRetVal);

				if (errorTNG != Pelnemex.TNG.Enum.Error.ERR_OK) intRetVal = -1;
			}
			catch (Exception)
			{
			}

			return intRetVal;
		}

		/// <summary>
		/// The Description attributes hold display text for each state.
		/// </summary>
		internal enum LinearizedPdfState
		{
			[Description("Yes")] Yes = 0,
			[Description("No")] No = 1,
			[Description("Unknown")] Unknown = 2
		}

		internal enum SearchablePDFState
		{
			[Description("Yes")] Yes = 0,
			[Description("No")] No = 1,
			[Description("Unknown")] Unknown = 2
		}

		/// <summary>
		/// Copies the input PDF to outputPdfFilePath, applying default linearization or removing it
		/// depending on applyLinearization. A null path or password, a missing input, or a file
		/// that fails the PDF check leaves the result false without calling the library.
		/// </summary>
		internal bool PdfLinearization(string inputPdfFilePath, string ownerPassword, string outputPdfFilePath, bool applyLinearization)
		{
			bool blnRetVal = false;
			System.IO.FileInfo FI = null;
			Document Doc = null;
			Error errorTNG = Error.ERR_DOCUMENT;

			try
			{
				if (outputPdfFilePath != null && inputPdfFilePath != null && ownerPassword != null)
				{
					if (System.IO.File.Exists(inputPdfFilePath))
					{
						FI = new System.IO.FileInfo(inputPdfFilePath);

						if (DocumentDetector.getInstance.VerifyDocumentType(FI.DirectoryName, FI.Name, RecognizableFileTypes.PDF))
						{
							Doc = new Document(TNG_KEY);
							Doc.Inputs.Add(inputPdfFilePath, ownerPassword);
							Doc.Outputs.Add(outputPdfFilePath);
							Doc.DocInfo.Enabled = true;
							Doc.DocInfo.Add(APPLICATION_KEY, OCRUtil.GetInstance.AppTitle);

							if (applyLinearization)
							{
								Doc.Linearize = Linearize.LINEARIZE_DEFAULT;
							}
							else
							{
								Doc.Linearize = Linearize.LINEARIZE_NONE;
							}

							errorTNG = Doc.Process();

							if (errorTNG == Error.ERR_OK && System.IO.File.Exists(outputPdfFilePath))
							{
								blnRetVal = true;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally 
			{
				if (FI != null) FI = null;
				if (Doc != null) Doc = null;
			}

			return blnRetVal;
		}

		/// <summary>
		/// Unknown is returned for null arguments, a missing or non-PDF file, a library error or an
		/// exception; Yes and No come only from a successful IsLinearized query.
		/// </summary>
		internal LinearizedPdfState IsLinearizedPdf(string pdfFilePath, string ownerPassword)
		{
			LinearizedPdfState eRetVal = LinearizedPdfState.Unknown;
			System.IO.FileInfo FI = null;
			PdfInfo pdfInfo = null;
			Error errorTNG = Error.ERR_DOCUMENT;
			bool blnLinearized = false;

			try
			{
				if (pdfFilePath != null && ownerPassword != null)
				{
					if (System.IO.File.Exists(pdfFilePath))
					{
						FI = new System.IO.FileInfo(pdfFilePath);

						if (DocumentDetector.getInstance.VerifyDocumentType(FI.DirectoryName, FI.Name, RecognizableFileTypes.PDF))
						{
                            pdfInfo = new PdfInfo();
							pdfInfo.Path = pdfFilePath;
							pdfInfo.Password = ownerPassword;

							errorTNG = pdfInfo.IsLinearized(ref blnLinearized);
							if (errorTNG == Error.ERR_OK)
							{
								if (blnLinearized)
								{
									eRetVal = LinearizedPdfState.Yes;
								}
								else
								{
									eRetVal = LinearizedPdfState.No;
								}
							}
							else
							{
								eRetVal = LinearizedPdfState.Unknown;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally 
			{
				if (FI != null) FI = null;
				if (pdfInfo != null) pdfInfo = null;
			}

			return eRetVal;
		}

		/// <summary>
		/// A null path throws on Equals and is caught, so the result is Unknown.
		/// </summary>
		internal SearchablePDFState IsSearchableDocument(string strPDFFilePath, string strPassword)
		{
			Error errorTNG = Pelnemex.TNG.Enum.Error.ERR_DOCUMENT;
			PdfInfo pdf = null;
			PdfText text = null;
			SearchablePDFState eRetVal = SearchablePDFState.Unknown;
			int intPdfPageCount = -1;

			try
			{
				if (!strPDFFilePath.Equals(string.Empty))
				{
					if (System.IO.File.Exists(strPDFFilePath))
					{
						System.IO.FileInfo FI = new System.IO.FileInfo(strPDFFilePath);

						if (DocumentDetector.getInstance.VerifyDocumentType(FI.DirectoryName, FI.Name, RecognizableFileTypes.PDF))
						{
							// The page count decides the scan: -1 means the count failed, and only
							// page 1 is checked below.
							intPdfPageCount = this.NumberOfPdfPages(strPDFFilePath, strPassword);

							pdf = new PdfInfo();
							pdf.Path = strPDFFilePath;
							pdf.Password = strPassword;

							if (intPdfPageCount == -1)
							{
								text = pdf.GetText(TextExtractStyle.Image, 1, ref errorTNG);
								if (errorTNG == Pelnemex.TNG.Enum.Error.ERR_OK)
								{
									if (text != null && text.Count > 0)
									{
										eRetVal = SearchablePDFState.Yes;
									}
									else
									{
										eRetVal = SearchablePDFState.No;
									}
								}
							}
							else
							{
								// Pages are numbered from 1. The first page with extracted text
								// gives Yes and ends the loop. A page that extracts without error
								// but has no text sets No, and a page that errors leaves the state
								// as it was, so with pages 1..3 where page 1 has no text and pages
								// 2 and 3 error, the result is No, and if every page errors it
								// stays Unknown.
								for (int intPageCounter = 1; intPageCounter <= intPdfPageCount; intPageCounter++)
								{
									text = pdf.GetText(TextExtractStyle.Image, intPageCounter, ref errorTNG);
									if (errorTNG == Pelnemex.TNG.Enum.Error.ERR_OK)
									{
										if (text != null && text.Count > 0)
										{
											eRetVal = SearchablePDFState.Yes;
											break;
										}
										else
										{
											eRetVal = SearchablePDFState.No;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (pdf != null) pdf = null;
				if (text != null) text = null;
			}

			return eRetVal;
		}

		/// <summary>
		/// True only when GetAnnotations succeeds and returns at least one entry; every other path,
		/// including an empty path, a missing file or a non-PDF, returns false.
		/// </summary>
		internal bool DetectAnnotations(string pdfFilePath, string pdfSecurityPassword)
		{
			bool blnRetVal = false;
			PdfInfo PDFData = null;
			Error errorTNG = Error.ERR_DOCUMENT;
			ArrayList alAnnotation = new ArrayList();

			try
			{
				if (!pdfFilePath.Equals(string.Empty))
				{
					if (System.IO.File.Exists(pdfFilePath))
					{
						System.IO.FileInfo FI = new System.IO.FileInfo(pdfFilePath);

						if (DocumentDetector.getInstance.VerifyDocumentType(FI.DirectoryName, FI.Name, RecognizableFileTypes.PDF))
						{
							PDFData = new PdfInfo();
							PDFData.Path = pdfFilePath;
							PDFData.Password = pdfSecurityPassword;

							errorTNG = PDFData.GetAnnotations (ref alAnnotation);

							if (errorTNG == Pelnemex.TNG.Enum.Error.ERR_OK)
							{
								if (alAnnotation.Count > 0)
								{
									blnRetVal = true;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally 
			{
				if (PDFData != null) PDFData = null;
				if (alAnnotation != null)
				{
					try
					{
						alAnnotation.Clear();
						alAnnotation = null;
					}
					catch (Exception)
					{
					}
				}
			}

			return blnRetVal;
		}

		/// <summary>
		/// dctCompressionLevel must be 1 to 100, otherwise nothing is done and false is returned.
		/// compressedPdfPath is set to a new temporary .pdf name in the input's folder before
		/// processing, so it is non-empty even when the method then returns false.
		/// </summary>
		internal bool PerformCustomDctCompression(string pdfPath, string pdfSecurityPassword, int dctCompressionLevel, out string compressedPdfPath)
		{
			bool blnRetVal = false;
			string registrySubKey = OCRUtil.OCR_SUBKEY;
			string registryKey = "JpegCompressionLevel";
			object storedRegistryValue = null;
			System.IO.FileInfo FI = null;
			int intStoredValue = 0;
			OCRUtil.WindowsRegistryBaseKey baseKey = OCRUtil.WindowsRegistryBaseKey.HKEY_LOCAL_MACHINE;

			Document document = null;
			Error errorTNG = Pelnemex.TNG.Enum.Error.ERR_DOCUMENT;
			compressedPdfPath = string.Empty;

			try
			{
				if (System.IO.File.Exists(pdfPath))
				{
					if (dctCompressionLevel >= 1 && dctCompressionLevel <= 100)
					{
						FI = new System.IO.FileInfo(pdfPath);

						if (FI != null)
						{
							compressedPdfPath = System.IO.Path.Combine(FI.DirectoryName, OCRUtil.GetInstance.GenerateTempFileName(OCRUtil.GetInstance.GetExtension(OutputType.PDF)));				

							// Reads the JpegCompressionLevel DWORD under the local-machine key and
							// subkey; the level is passed in as well. Processing continues only if
							// the value comes back as an int.
							storedRegistryValue = OCRUtil.GetInstance.GetHiveKeyValue(registryKey, registrySubKey, baseKey, OCRUtil.WindowsRegistryValueType.DWORD, dctCompressionLevel, true);

							if (storedRegistryValue != null && storedRegistryValue is int)
							{
								intStoredValue = (int) storedRegistryValue;

								// If the stored value differs, it is rewritten; if that write
								// fails, intStoredValue stays different and the Process step below
								// is skipped.
								if (intStoredValue != dctCompressionLevel)
								{
									if (OCRUtil.GetInstance.SetHiveKeyValue(registryKey, registrySubKey, baseKey, OCRUtil.WindowsRegistryValueType.DWORD, dctCompressionLevel))
									{
										intStoredValue = dctCompressionLevel;
									}
								}

								// The Document itself is given no compression option here; the
								// only level set in this method is the registry value written just
								// before Process.
								if (intStoredValue == dctCompressionLevel)
								{
									document = new Document(TNG_KEY);
									document.Inputs.Add(pdfPath, pdfSecurityPassword);
									document.Outputs.Add(compressedPdfPath);
									document.DocInfo.Enabled = true;
									document.DocInfo.Add(APPLICATION_KEY, OCRUtil.GetInstance.AppTitle);

									errorTNG = document.Process();

									if (errorTNG == Error.ERR_OK && System.IO.File.Exists(compressedPdfPath))
									{
										blnRetVal = true;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally 
			{
				// Runs on every path, success or failure, so the registry value is set back to 0
				// after each call, even if it held another value before.
				try
				{
					OCRUtil.GetInstance.SetHiveKeyValue(registryKey, registrySubKey, baseKey, OCRUtil.WindowsRegistryValueType.DWORD, 0);
				}
				catch (Exception)
				{
				}
			}

			return blnRetVal;
		}

		/// <summary>
		/// Splits the PDF into files of intNumOfPages pages each, named with a temporary name in
		/// the source folder. The output list is read back after Process, since the library may
		/// have more entries in Outputs than the single one added.
		/// </summary>
		internal bool SplitPdfFile(string strSplitFilePath, string strSplitFilePassword, int intNumOfPages, ref string[] strDestinations)
		{
			bool blnRetVal = false;
			bool blnFileExists = false;
			System.IO.FileInfo FI = null;
			Document Doc = null;
			int intLoopCounter = 0;

			try
			{
				if (System.IO.File.Exists(strSplitFilePath))
				{
					FI = new System.IO.FileInfo(strSplitFilePath);

					if (DocumentDetector.getInstance.VerifyDocumentType(FI.DirectoryName, FI.Name, RecognizableFileTypes.PDF))
					{
						Doc = new Document(TNG_KEY);
						Doc.Inputs.Add(strSplitFilePath, strSplitFilePassword);
						Doc.Split.Enabled = true;
						Doc.Split.Mode = Pelnemex.TNG.Enum.SplitMode.PAGES;
						Doc.Split.PagesPerFile = intNumOfPages;
							
						Doc.Outputs.Add(System.IO.Path.Combine(FI.DirectoryName, OCRUtil.GetInstance.GenerateTempFileName("pdf")));

						Doc.DocInfo.Enabled = true;
						Doc.DocInfo.Add(APPLICATION_KEY, OCRUtil.GetInstance.AppTitle);

						Error error = Doc.Process();

						if (error == Pelnemex.TNG.Enum.Error.ERR_OK)
						{
							// Sized from the output count after processing. For three outputs that
							// all exist, the array holds three paths and the method returns true;
							// if the second is missing, the loop stops, only index 0 is filled,
							// and the method returns false while the partly filled array is still
							// handed back to the caller.
							strDestinations = new string[Doc.Outputs.Count];

							foreach (Output output in Doc.Outputs)
							{
								blnFileExists = System.IO.File.Exists(output.Path);

								if (!blnFileExists) break;
								
								strDestinations[intLoopCounter] = output.Path;
								intLoopCounter++;
							}

							// A zero-length array leaves the result false even when Process
							// succeeded.
							if (strDestinations.Length > 0)
							{
								if (blnFileExists) blnRetVal = true;
							}
						}

						Doc = null;
					}
	
				}
			}
			catch (Exception)
			{
			}
			finally 
			{
				if (Doc != null) Doc = null;
				if (FI != null) FI = null;
			}

			return blnRetVal;
		}
	}
}
