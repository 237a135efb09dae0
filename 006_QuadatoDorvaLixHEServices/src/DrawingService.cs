using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Quadato.DorvaLix.HEServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.DataModel.MasterData;
using static Quadato.DorvaLix.DataModel.MasterData.WindowMacro;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.HEServices
{
	/// <summary>
	/// DrawingService encapsulates all drawing related features
	/// </summary>
	public partial class DrawingService : System.IDisposable
	{
		/// <summary>
		/// Native display interface pointer; it is only held here and never freed in the code
		/// shown.
		/// </summary>
		private unsafe DisplayInterface* m_pDisplayInterface;
		/// <summary>
		/// Bit set for the drawing options. Each Boolean property below owns one or more bits: 1
		/// background, 2 border, 8 cross-references, 32 and 64 print, 128 connections, 1024 black
		/// and white, 2048 macro preview, 4096 center view, 32768 invisible objects.
		/// </summary>
		private Int32 m_nDrawingFlags;
		private Boolean m_bUseThumbnail;
		private Boolean m_bDisplayPages;
		private Boolean m_bInitialized;
		private Page[] m_pPagesToDisplay;

   /// <summary>
   /// InvalidatePageAfterHandling
   /// </summary>
		private void InvalidatePageAfterHandling()
		{
			// Both the explicit Dispose path and the finalizer path end here, so it must cope with
			// being reached from either.
			InvalidatePageAfterHandlingNative();

		}


   /// <summary>
   /// Creates the Displaylist from an outstanding SymbolVariant
   /// </summary>
   /// <param name="pSymbolVariant">The SymbolVariant which the dispay list should be created from.</param>
			public void CreateDisplayList(Quadato.DorvaLix.DataModel.MasterData.SymbolVariant pSymbolVariant)
			{
			// Passes false for the second argument, so this overload keeps that option switched
			// off.
			CreateDisplayList(pSymbolVariant, false);
			}

		/// <summary>
		/// Creates the Displaylist from a WindowMacro file
		/// </summary>
		/// <param name="strMacroFile">File name of the WindowMacro file, including full path.</param>
		/// <param name="strConverter">Name of the predecessor converter, if such is needed.</param>
		/// <param name="nVariant">The Variant to create the Displaylist from.</param>
		/// <param name="pProject">Project handle</param>
		public void CreateDisplayList(String strMacroFile, String strConverter, Int32 nVariant, Quadato.DorvaLix.DataModel.Project pProject)
		{
			// The representation type is left Default, so the full overload has to decide it by
			// itself.
			CreateDisplayList(strMacroFile, strConverter, Quadato.DorvaLix.DataModel.MasterData.WindowMacro.Enums.RepresentationType.Default, nVariant, pProject);
		}


		/// <summary>
		/// Set the Viewport to the default, displays the whole Displaylist
		/// </summary>
		public void ZoomAll()
		{

			SetDefaultViewport();

		}




		#region "Drawing Properties"


		/// <summary>
		/// Deternmines whether or not the background gets drawn.
		/// (without Macros)
		/// </summary>
		/// <remarks>The Default Value is true.</remarks>
		public Boolean DrawBackGround
		{
		 // Bit 0 (value 1). Reset turns this bit on, which is why the documented default is true.
		 get { return (m_nDrawingFlags & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 1;
				else
					 m_nDrawingFlags &= ~1;
				}
		}




		/// <summary>
		/// Determines whether or not the border gets drawn
		/// </summary>
		/// <remarks>Deprecated:Never occured in the GUI. Use Page.Frame.DisplayInfo instead of it.
  /// The Default Value is false.</remarks>
  [Obsolete("This method has been deprecated.")]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public Boolean ConsiderBorder
		{
		 // Bit 1 (value 2). Reset also sets this bit, since 3 is 1 | 2, even though the documented
		 // default is false.
		 get { return ((m_nDrawingFlags>>1) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 2;
				else
					 m_nDrawingFlags &= ~2;
				}
		}




		/// <summary>
		/// Determines whether or not the cross-references (like "show connections
		/// to other pages" or "Show connected Devices") get drawn.
		/// </summary>
		/// <remarks>The Default Value is true.</remarks>
		public Boolean DrawCrossReferences
		{
		 // Bit 3 (value 8). Reset clears it, so after Reset this reads false even though the
		 // remark says true.
		 get { return ((m_nDrawingFlags>>3) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 8;
				else
					 m_nDrawingFlags &= ~8;
				}
		}


		/// <summary>
		/// Determines whether or not the view is centrated after 
		/// creating the displaylist
		/// </summary>
		/// <remarks>The Default Value is false.</remarks>
		public Boolean CenterView
		{
		 // Bit 12 (value 4096).
		 get { return ((m_nDrawingFlags>>12) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 4096;
				else
					 m_nDrawingFlags &= ~4096;
				}
		}


		/// <summary>
		/// Determines whether or not the documents graphics get drawn in black and white 
		/// </summary>
		/// <remarks>The Default Value is false.</remarks>
		public Boolean DrawBlackAndWhite
		{
		 // Bit 10 (value 1024).
		 get { return ((m_nDrawingFlags>>10) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 1024;
				else
					 m_nDrawingFlags &= ~1024;
				}
		}


		/// <summary>
		/// Deprecated:Use the "Print" parameter of the CreateDisplaylist method instead.
		/// </summary>
		[Obsolete("This method has been deprecated.")]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public Boolean PrintPreview
		{
		 // Bit 5 (value 32). It is shared with Print, so setting Print also makes this read true.
		 get { return ((m_nDrawingFlags>>5) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 32;
				else
					 m_nDrawingFlags &= ~32;
				}
		}


  /// <summary>
		/// Deprecated: Use the "Print" parameter of the CreateDisplaylist method instead.
		/// </summary>
		/// <remarks>The Default Value is false.</remarks>
		 [Obsolete("This method has been deprecated.")]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public Boolean Print
		{
		 // The mask 96 is 32 | 64. The getter is true if either bit is set, so PrintPreview alone
		 // also makes Print read true. The setter writes or clears both bits together, so clearing
		 // Print also clears PrintPreview.
		 get { return ((m_nDrawingFlags&96) == 0? false : true); }
		 set {
				if(value)
					 m_nDrawingFlags |= 96;
				else
					 m_nDrawingFlags &= ~96;
				}
		}


		/// <summary>
		/// Determines whether or not the show/hide macros get drawn.
		/// Use it when displaying the macro preview
		/// </summary>
		/// <remarks>The Default Value is false.</remarks>
		public Boolean MacroPreview
		{
		 // Bit 11 (value 2048).
		 get { return ((m_nDrawingFlags>>11) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 2048;
				else
					 m_nDrawingFlags &= ~2048;
				}
		}


		/// <summary>
		/// Determines whether or not the connections are drawing.
		/// </summary>
		/// <remarks>The Default Value is false.</remarks>
		public Boolean DrawConnections
		{
		 // Bit 7 (value 128).
		 get { return ((m_nDrawingFlags>>7) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 128;
				else
					 m_nDrawingFlags &= ~128;
				}
		}



		/// <summary>
		/// Determines whether the thumbnail will be in 
		/// the project or in the document
		/// </summary>
		/// <remarks>The Default Value is false (thumnail in the document).</remarks>
		public Boolean UseThumbnail
		{
			// Kept in its own field and not in the flag bits, so Reset and the flag helpers leave
			// it unchanged.
			get { return m_bUseThumbnail; }
			set { m_bUseThumbnail = value; }
		}



 /// <summary>
		/// Determines whether or not invisible objects get drawn
		/// </summary>
		/// <remarks>The Default Value is false.</remarks>
		public Boolean DrawInvisibleObjects
		{
		 // Bit 15 (value 32768).
		 get { return ((m_nDrawingFlags>>15) & 1) != 0; }
		 set {
				if(value)
					 m_nDrawingFlags |= 32768;
				else
					 m_nDrawingFlags &= ~32768;
				}
		}


		/// <summary>
		/// Reset all values to their defaults 
		/// </summary>
		public void Reset()
		{
		 // The window and the viewport are reset before the flags. The flag word is then replaced
		 // as a whole, not merged.
		 SetDefaultWindow();
		 SetDefaultViewport();
		 //DrawBackground = true
		 m_nDrawingFlags = 3;
		}

		/// <summary>
		/// ORs the given bits in without clearing any others. For example, with flags 3,
		/// setDrawingFlags(8) gives 11.
		/// </summary>
		public void setDrawingFlags(int nFlags)
		{
		 m_nDrawingFlags |= nFlags;
		}

		/// <summary>
		/// Clears only the given bits. For example, with flags 11, unsetDrawingFlags(2) gives 9.
		/// </summary>
		public void unsetDrawingFlags(int nFlags)
		{
		 m_nDrawingFlags &= ~nFlags;
		}


		/// <summary>
		/// Returns true if any of the given bits is set, not only if all of them are. Passing 0
		/// always returns false.
		/// </summary>
		public bool testDrawingFlags(int nFlags)
		{		
			return ((m_nDrawingFlags & nFlags) == 0 ? false : true);
		}


		#endregion






		#region IDisposable Members

		/// <summary>
		/// Both branches do the same thing, so page invalidation runs whether or not Dispose was
		/// called explicitly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.InvalidatePageAfterHandling();
			}
			else
			{
				this.InvalidatePageAfterHandling();
			}
		}

      /// <summary>
      /// Disposes the object
      /// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// Skips finalization after an explicit Dispose, so invalidation does not run a second
			// time.
			GC.SuppressFinalize(this);
		}

		#endregion


	}
}
