using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using Quadato.DorvaLix.HEServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.DataModel.MasterData;
using static Quadato.DorvaLix.DataModel.MasterData.WindowMacro;

namespace Quadato.DorvaLix.HEServices
{
   /// <summary>
   /// Export class encapsulate export features.
   /// </summary>
   public partial class Export : IDisposable
   {

      #region declarations
      /// <summary>
      /// Holds the names produced by the last export. The GraphicPageEx overloads read element 0,
      /// so an export that leaves it null or empty makes them throw.
      /// </summary>
      private String[] m_arrFileNames;


      /// <summary>
      /// The degree of color resolution of a graphic export.
      /// </summary>
      public enum DegreeOfColor
      {
         /// <summary>
         /// Black and white
         /// </summary>
         BlackAndWhite = 0,
         /// <summary>
         /// Greylevel
         /// </summary>
         GreyLevel = 1,
         /// <summary>
         /// Color
         /// </summary>
         Color = 2,
         /// <summary>
         /// From scheme
         /// </summary>
         FromScheme = 3
      };

      /// <summary>
      /// Image format
      /// </summary>
      public enum Format
      {

         /// <summary>
         /// These numeric values may be passed on to native code, so do not renumber them.
         /// </summary>
         BMP = 0,
         TIF = 1,
         GIF = 2,
         PNG = 3,
         JPG = 4
      };

      /// <summary>
      /// Compression format of image
      /// </summary>
      public enum Compression
      {

         LZW = 0,
         RLE = 1,
         None = 2,
         CCITT3 = 3,
         CCITT4 = 4
      };

      /// <summary>
      /// Language requested for the next export. An empty string means that no language override is
      /// set.
      /// </summary>
      private String m_strLanguage;
      /// <summary>
      /// The project's display language saved before an override. An empty value means there is
      /// nothing to restore.
      /// </summary>
      private String m_strOrgLanguage;
      private Boolean m_bUsePrintMargins;
      #endregion


      /// <summary>
      /// Export constructor to create PDFs with print margins
      /// </summary>
      /// <param name="bUsePrintMarginsInPDF">True to create PDF with Print Margins</param>
    public Export([MarshalAs(UnmanagedType.U1)] Boolean bUsePrintMarginsInPDF)
      {
			// Both language fields start empty, not null, because restoreLanguage tests them with
			// IsNullOrEmpty.
			m_strLanguage = m_strOrgLanguage = "";
         m_bUsePrintMargins = bUsePrintMarginsInPDF;
      }

      /// <summary>
      /// Export constructor
      /// </summary>
      public Export()
      {
			m_strLanguage = m_strOrgLanguage = "";
         m_bUsePrintMargins = false;
      }

   /// <summary>
   /// InternalInit
   /// </summary>
      private void InternalInit()
      {
      }

   /// <summary>
   /// InternalDispose
   /// </summary>
      private void InternalDispose()
      {
      }

  /// <summary>
  /// Exports the specified page as graphic (from database)
  /// </summary>
  /// <param name="strFullLinkFileName">The full file name of the Page</param>
  /// <param name="strPageName">The page name</param>
  /// <param name="strImagePath">The file where the image should be stored.</param>
  /// <param name="imageFormat">Target image format</param>
  /// <param name="iColorDepth">Target image color depth</param>
  /// <param name="iWidth">Target width in pixels</param>
  /// <param name="bBlackAndWhite">use black and white</param>
  /// <param name="strLanguage">The language the image should be created in.</param>
  public void GraphicPage(String strFullLinkFileName,
                                                    String strPageName,
                                                    String strImagePath,
                                                    Format imageFormat,
                                                    Int32 iColorDepth,
                                                    Int32 iWidth,
                                                    Compression imageCompression,
                                                    [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite,
                                                    String strLanguage)
		{
			// The language is stored in a field before the call, so the export reads it from
			// there. It stays set until restoreLanguage clears it.
			m_strLanguage = strLanguage;
			GraphicPage(strFullLinkFileName, strPageName, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
		}


  /// <summary>
  /// Exports the specified page as graphic (from memory)
  /// </summary>
  /// <param name="oPage">The specified page</param>
  /// <param name="strImagePath">The file where the image should be stored.</param>
  /// <param name="imageFormat">Target image format</param>
  /// <param name="iColorDepth">Target image color depth</param>
  /// <param name="iWidth">Target width in pixels</param>
  /// <param name="bBlackAndWhite">use black and white</param>
  /// <param name="strLanguage">The language the image should be created in.</param>
  public void GraphicPage(Page oPage,
                                                    String strImagePath,
                                                    Format imageFormat,
                                                    Int32 iColorDepth,
                                                    Int32 iWidth,
                                                    Compression imageCompression,
                                                    [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite,
                                                    String strLanguage)
		{
			m_strLanguage = strLanguage;

			GraphicPage(oPage, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
		}


  /// <summary>
  /// Exports a page as graphic file from schematic (from memory)
  /// </summary>
  /// <param name="oPage">Handle of the page that didn't need to be opened in the GUI</param>
  /// <param name="strImagePath">Path of the exported file</param>
  /// <param name="strFileName">Name of the exported file</param>
  /// <param name="imageFormat">Format of the exported image</param>
  /// <param name="iColorDepth">Color depth in Bit per pixel</param>
  /// <param name="iWidth">A single value in case of switch Length</param>
  /// <param name="imageCompression">Compression format for the image data</param>
  /// <param name="bBlackAndWhite">Switch to create a black-and-white image</param>
  public void GraphicPage(Page oPage,
																 String strImagePath,
																 String strFileName,
																 Format imageFormat,
																 Int32 iColorDepth,
																 Int32 iWidth ,
																 Compression imageCompression,
																 [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite)
		{
			// Adds a backslash unless the path already ends with a separator; either kind of slash
			// is accepted. The call throws if strImagePath is null.
			if(!strImagePath.EndsWith("\\") && !strImagePath.EndsWith("/"))
				strImagePath += "\\";

      // The file name is appended only when it is non-empty; otherwise the native export receives
      // a bare directory.
      if(strFileName != null && strFileName != "")
				strImagePath += strFileName;


   		GraphicPageEx2(oPage, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression,  bBlackAndWhite);

		}


		/// <summary>
		/// Exports a page as graphic file from schematic (from memory)
		/// </summary>
		/// <param name="oPage">Handle of the page that didn't need to be opened in the GUI</param>
		/// <param name="strImagePath">Path of the exported file</param>
		/// <param name="imageFormat">Format of the exported image</param>
		/// <param name="iColorDepth">Color depth in Bit per pixel</param>
		/// <param name="iWidth">A single value in case of switch Length</param>
		/// <param name="imageCompression">Compression format for the image data</param>
		/// <param name="bBlackAndWhite">Switch to create a black-and-white image</param>
		public void GraphicPage(Page oPage,
																 String strImagePath,
																 Format imageFormat,
																 Int32 iColorDepth,
																 Int32 iWidth,
																 Compression imageCompression,
																 [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite)
		{
			// Only the directory form is produced here, so the native side picks the file name.
			if(!strImagePath.EndsWith("\\") && !strImagePath.EndsWith("/"))
				strImagePath += "\\";

			GraphicPageEx2(oPage, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression,  bBlackAndWhite);
		}


		/// <summary>
		/// Exports the specified page as graphic (from database)
		/// </summary>
		/// <param name="strFullLinkFileName">The full file name of the Page</param>
		/// <param name="strPageName">The page name</param>
		/// <param name="strImageDir">The directory where the file should be stored.</param>
		/// <param name="strSchemeName">The filter name, defines the image format and other settings.</param>
		/// <param name="bBlackAndWhite">use black and white</param>
		/// <returns>Full name of image file</returns>
		public String GraphicPageEx(String strFullLinkFileName,
																 String strPageName,
																 String strImageDir,
																 String strSchemeName,
																 Boolean bBlackAndWhite)
		{
			// These defaults are used only where the scheme leaves a value unset. strImageDir may
			// also be rewritten by the scheme.
			Int32 iWidth = 0, iDepth = 0;
			Format format = Format.BMP;
			Compression eCompression= Export.Compression.LZW;
      
			getParamsFromScheme(strSchemeName, ref strImageDir, ref format, ref eCompression, ref iDepth, ref iWidth);

			GraphicPage(strFullLinkFileName, strPageName, strImageDir, format, iDepth, iWidth, eCompression, bBlackAndWhite);

			// The first generated file is returned. If there were several outputs, the others are
			// dropped.
			return(m_arrFileNames[0]);
		}

		/// <summary>
		/// Exports the specified page as graphic (from database)
		/// </summary>
		/// <param name="strFullLinkFileName">The full file name of the Page</param>
		/// <param name="strPageName">The page name</param>
		/// <param name="strImagePath">The file where the image should be stored.</param>
		/// <param name="imageFormat">Target image format</param>
		/// <param name="iColorDepth">Target image color depth</param>
		/// <param name="iWidth">Target width in pixels</param>
		/// <param name="bBlackAndWhite">use black and white</param>
		/// <returns>Full name of image file</returns>
		public String GraphicPageEx(String strFullLinkFileName,
																 String strPageName,
																 String strImagePath,
																 Format imageFormat,
																 Int32 iColorDepth,
																 Int32 iWidth,
																 Compression imageCompression,
																 [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite)
		{
			GraphicPage(strFullLinkFileName, strPageName, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
			return(m_arrFileNames[0]);
		}



		/// <summary>
		/// Exports the specified page as graphic (from memory)
		/// </summary>
		/// <param name="oPage">The specified page</param>
		/// <param name="strImageDir">The directory where the file should be stored.</param>
		/// <param name="strSchemeName">The filter name, defines the image format and other settings.</param>
		/// <param name="bBlackAndWhite">use black and white</param>
		/// <returns>Full Name of image file</returns>
		public String GraphicPageEx(Page oPage,
																 String strImageDir,
																 String strSchemeName,
																 Boolean bBlackAndWhite)
		{
			Int32 iWidth = 0, iDepth = 0;
			Format format = Format.BMP;
			Compression eCompression = Export.Compression.LZW;

			getParamsFromScheme(strSchemeName, ref strImageDir, ref format, ref eCompression,  ref iDepth, ref iWidth);

			GraphicPage(oPage, strImageDir, format, iDepth, iWidth, eCompression, bBlackAndWhite);
			return(m_arrFileNames[0]);
		}


		/// <summary>
		/// Exports the specified page as graphic (from memory)
		/// </summary>
		/// <param name="oPage">The specified page</param>
		/// <param name="strImagePath">The file where the image should be stored.</param>
		/// <param name="imageFormat">Target image format</param>
		/// <param name="iColorDepth">Target image color depth</param>
		/// <param name="iWidth">Target width in pixels</param>
		/// <param name="bBlackAndWhite">use black and white</param>
		/// <returns>Full Name of ImageFile</returns>
		public String GraphicPageEx(Page oPage,
																 String strImagePath,
																 Format imageFormat,
																 Int32 iColorDepth,
																 Int32 iWidth,
																 Compression imageCompression,
																 [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite)
		{
			GraphicPage(oPage, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
			return(m_arrFileNames[0]);
		}



		/// <summary>
		/// Exports the project's overview page as graphic
		/// </summary>
		/// <param name="strFullLinkFileName">The full file name of the project</param>
		/// <param name="strImagePath">The file where the image should be stored.</param>
		/// <param name="imageFormat">Target image format</param>
		/// <param name="iColorDepth">Target image color depth</param>
		/// <param name="iWidth">Target width in pixels</param>
		/// <param name="bBlackAndWhite">use black and white</param>
		/// <param name="strLanguage">The language the image should be created in.</param>
		public void GraphicProject(String strFullLinkFileName,
																 String strImagePath,
																 Format imageFormat,
																 Int32 iColorDepth,
																 Int32 iWidth,
																 Compression imageCompression,
																 [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite,
																 String strLanguage)
		{
			m_strLanguage = strLanguage;
			GraphicProject(strFullLinkFileName, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
		}


		/// <summary>
		/// Exports the project's overview page as graphic from memory
		/// </summary>
		/// <param name="oProject">The specified project</param>
		/// <param name="strImagePath">The file where the image should be stored.</param>
		/// <param name="imageFormat">Target image format</param>
		/// <param name="iColorDepth">Target image color depth</param>
		/// <param name="iWidth">Target width in pixels</param>
		/// <param name="bBlackAndWhite">use black and white</param>
		/// <param name="strLanguage">The language the image should be created in.</param>
		public void GraphicProject(Project oProject,
																 String strImagePath,
																 Format imageFormat,
																 Int32 iColorDepth,
																 Int32 iWidth,
																 Compression imageCompression,
																 [MarshalAs(UnmanagedType.U1)] Boolean bBlackAndWhite,
																 String strLanguage)
		{
			m_strLanguage = strLanguage;
			GraphicProject(oProject, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
		}




		/// <summary>
		/// creates ONE DXF/DWG file for the specified page.
		/// </summary>
		/// <param name="page">page to process DXF/DWG file</param>
		/// <param name="sScheme">scheme name to convert the page to DXF/DWG graphics</param>
		/// <param name="sFileName">target full file name of the DXF/DWG output file</param>
		/// <param name="sLanguage">specify the used display language by ISO-codes like DE or ENG</param>
		public void DxfDwgPage(Page page,  String sScheme,  String sFileName, String sLanguage)
		{
			// The single page is wrapped in a list so that one internal path serves both single
			// pages and page sets.
			System.Collections.ArrayList pages = new System.Collections.ArrayList();
			pages.Add(page);
			DxfDwgPagesInternal(pages, sScheme, sFileName, sLanguage);
		}


		/// <summary>
		/// creates ONE DXF/DWG file for the specified page.
		/// </summary>
		/// <param name="page">page to process DXF/DWG file</param>
		/// <param name="sScheme">scheme name to convert the page to DXF/DWG graphics</param>
		/// <param name="sFileName">target full file name of the DXF/DWG output file</param>
		public void DxfDwgPage(Page page,   String sScheme,String sFileName)
		{
			System.Collections.ArrayList pages = new System.Collections.ArrayList();
			pages.Add(page);

			// An empty language means that no language override is applied.
			String sLanguage = "";
			DxfDwgPagesInternal(pages, sScheme, sFileName, sLanguage);
		}


		/// <summary>
		/// creates DXF/DWG files for all pages of the project.
		/// The DXF/DWG files will be located in a subfolder of the project 
		/// </summary>
		/// <param name="prj">project to process the DXF/DWG files</param>
		/// <param name="sScheme">scheme name to convert the page to DXF/DWG graphics</param>
		public void DxfDwgProject(Project prj, String sScheme)
		{
			// An empty language means that no language override is applied.
			DxfDwgProject(prj, sScheme, "");
		}


		/// <summary>
		/// creates ONE DXF/DWG file for the specified page.
		/// The DXF/DWG file will not be copied into the project environment but stored externally.
		/// </summary>
		/// <param name="page">page to process the DXF/DWG file</param>
		/// <param name="sScheme">scheme name to convert the page to DXF/DWG graphics</param>
		/// <param name="sTargetDir">external output directory</param>
		/// <param name="sFileName">target file name of the DXF/DWG output file</param>
		public void DxfDwgPageToDisk(Page page, String sScheme, String sTargetDir, String sFileName)
		{
			DxfDwgPageToDisk(page, sScheme, sTargetDir, sFileName, "");
		}


		/// <summary>
		/// creates DXF/DWG files for all pages of the project.
		/// The DXF/DWG files will not be copied into the project environment but stored externally.
		/// </summary>
		/// <param name="prj">project to process the DXF/DWG files</param>
		/// <param name="sScheme">scheme name to convert the pages to DXF/DWG graphics</param>
		/// <param name="sTargetDir">external output directory</param>
		public void DxfDwgProjectToDisk(Project prj, String sScheme, String sTargetDir)
		{
			DxfDwgProjectToDisk(prj, sScheme, sTargetDir, "");
		}


		/// <summary>
		/// creates a multipart MIME encoded ASCII file for eMail of the specified page.
		/// The DXF/DWG file contents will be split by the specified maximum SplitSize, if needed.
		/// </summary>
		/// <param name="page">page to process the DXF/DWG file</param>
		/// <param name="sScheme">scheme name to convert the page to DXF/DWG graphics</param>
		/// <param name="sFileName">target file name of the DXF/DWG file</param>
		/// <param name="dSplitSize">maximum size of each part of the MIME encoded file</param>
		/// <remarks>
		/// The file will be stored in the export directory.
		/// </remarks>
		public void DxfDwgPageToEMail(Page page,
																 String sScheme,
																 String sFileName,
																 Double dSplitSize)
		{
			DxfDwgPageToEMail(page, sScheme, sFileName, dSplitSize, "");
		}



		/// <summary>
		/// creates multipart MIME encoded ASCII files for eMail of a complete project.
		/// The DXF/DWG file contents will be split by the specified maximum SplitSize.
		/// </summary>
		/// <param name="prj">project to process DXF/DWG files</param>
		/// <param name="sScheme">scheme name to convert the page to DXF/DWG graphics</param>
		/// <param name="dSplitSize">maximum size of each part of the MIME encoded file.</param>
		/// <remarks>
		/// The files will be stored in the export directory.
		/// </remarks>
		public void DxfDwgProjectToEMail(Project prj, String sScheme, Double dSplitSize)
		{
			DxfDwgProjectToEMail(prj, sScheme, dSplitSize, "");
		}



		/// <summary>
		/// creates DXF/DWG files for a set of pages.
		/// The DXF/DWG files will be stored in a subdirectory of 
		/// the default export directory
		/// </summary>
		/// <param name="arrayPages">ArrayList containig all pages to process DXF/DWG files</param>
		/// <param name="sScheme">scheme name to convert the pages to DXF/DWG graphics</param>
		/// <param name="sLanguage">specify the used display language by ISO-codes like DE or ENG</param>
		public void DxfDwgPages(System.Collections.ArrayList arrayPages,  String sScheme, String sLanguage)
		{
			DxfDwgPagesInternal(arrayPages, sScheme, "", sLanguage);
		}



		/// <summary>
		/// creates DXF/DWG files for a set of pages.
		/// The DXF/DWG files will be stored in a subdirectory of 
		/// the default export directory
		/// </summary>
		/// <param name="arrayPages">ArrayList containig all pages to process DXF/DWG files</param>
		/// <param name="sScheme">scheme name to convert the pages to DXF/DWG graphics</param>
		public void DxfDwgPages(System.Collections.ArrayList arrayPages,  String sScheme)
		{
			String sLanguage = "";
			// sLanguage ("") is passed as both the file name and the language, so the output goes
			// to the default export directory.
			DxfDwgPagesInternal(arrayPages, sScheme, sLanguage, sLanguage);
		}


		/// <summary>
		/// Throws the managed exception corresponding to the native export error status
		/// </summary>
		/// <param name="status">Error status from native converter.</param>
		private void ThrowExceptionOnError(IXGedGraphicExporter.EStatus status)
		{
			// Maps each native status to a managed exception type. Only eStatusOk returns
			// normally, and any status not listed falls through to the generic "Unknown Error."
			// exception.
			switch(status)
			{
				case IXGedGraphicExporter.EStatus.eStatusOk:
					return;
				case IXGedGraphicExporter.EStatus.eStatusError:
					throw new Exceptions.HEServicesBase("Undefined HEServices export error.");
				case IXGedGraphicExporter.EStatus.eStatusInvalidParam:
					throw new ArgumentException("Invalid argument in HEServices export");
				case IXGedGraphicExporter.EStatus.eStatusNullPointer:
					throw new OutOfMemoryException("Memory exception in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusComError:
					throw new MemberAccessException("COM exception in HEServices export");
				case IXGedGraphicExporter.EStatus.eStatusBufferOverflow:
					throw new InternalBufferOverflowException("Temporary file size exceeds the size limit in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusNotImplemented:
					throw new NotImplementedException("Unimplemented function/converter");
				case IXGedGraphicExporter.EStatus.eStatusDataMissing:
					throw new Exceptions.HEServicesBase("Missing files in export directory (HEServices export).");
				case IXGedGraphicExporter.EStatus.eStatusIllegalObject:
					throw new ArgumentException("Invalid input object in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusAbortion:
					throw new Exceptions.HEServicesBase("Conversion aborted (HEServices export).");
				case IXGedGraphicExporter.EStatus.eStatusNotFound:
					throw new System.IO.FileNotFoundException("Output file not found in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusWrongDLLVersion:
					throw new Exceptions.HEServicesBase("Wrong DLL version in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusAccessDenied:
					throw new UnauthorizedAccessException("Access denied in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusNotSupported:
					throw new NotSupportedException("Unsupported operation/object received in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusCOMException:
					throw new Exceptions.HEServicesBase("COM exception in HEServices export.>");
				case IXGedGraphicExporter.EStatus.eStatusFileWriteError:
					throw new Exceptions.HEServicesBase("File write error in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusFileReadError:
					throw new Exceptions.HEServicesBase("File read error in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusFileOpenError:
					throw new Exceptions.HEServicesBase("File open error in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusServiceNotAvailable:
					throw new Exceptions.HEServicesBase("Service not supported in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusLicenseExceeded:
					throw new Exceptions.HEServicesBase("License count exceeded in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusLicenseGeneral:
					throw new NotSupportedException("License error in HEServices export.");
				case IXGedGraphicExporter.EStatus.eStatusCancel:
					// A cancel is raised as the data model's own OperationCanceledException, not
					// the System one, so callers must catch that type.
					throw new Quadato.DorvaLix.DataModel.OperationCanceledException();
                case IXGedGraphicExporter.EStatus.eStatusMemoryOverflow:
                    throw new Exceptions.HEServicesBase("Memory overflow occurred in HEServices export");
	        default:
		        throw new Exceptions.HEServicesBase("Unknown Error.");
			}
		}


		private void restoreLanguage(Project oProject)
		{
			// Restores only when an original language was saved. Both fields are then cleared, so
			// a second call does nothing.
			if(!String.IsNullOrEmpty(m_strOrgLanguage))
			{
				new Translate().SetDisplayedLanguages(oProject, m_strOrgLanguage);
				m_strOrgLanguage = "";
				m_strLanguage = "";
			}
		}


		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Both branches run the same empty cleanup.
				InternalDispose();
			}
			else
			{
				InternalDispose();
			}
		}

      /// <summary>
      /// Disposes the object
      /// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion


   }
}
