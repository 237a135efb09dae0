/*
 * Common base for text elements on graphical placements, plus enums for justification, boxes,
 * docking and language modes. FontInfo wraps a native text-info pointer and decodes its style
 * flags bit by bit, releasing the font on both disposal paths. TextBase exposes a lazily created
 * TextBasePropertyList. Its Contents property returns null unless a derived class overrides it,
 * and it uses Module1 calls for handle setup and the type id.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class TextBase : GraphicalPlacement
	{
		public partial class FontInfo : IDisposable
		{
			/// <summary>
			/// Native font info read by every getter below; ReleaseFont releases it on both
			/// disposal paths.
			/// </summary>
			private unsafe DmgTextInfo* internal_font;

			private void disposeManaged()
			{
				ReleaseFont();
			}

			public unsafe int Index => Module1.wqe(internal_font);

			public unsafe bool Bold
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// The style flags share one word: bit 0 is bold, bit 1 italic, bit 2 underline
					// and bit 8 (0x100) strikeout. For flags 0x105, Bold, Underline and Strikeout
					// are true and Italic is false.
					return (Module1.wqf(internal_font) & 1) != 0;
				}
			}

			public unsafe bool Italic
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return ((Module1.wqf(internal_font) & 2) >> 1) != 0;
				}
			}

			public unsafe bool Underline
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return ((Module1.wqf(internal_font) & 4) >> 2) != 0;
				}
			}

			public unsafe bool Strikeout
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return ((Module1.wqf(internal_font) & 0x100) >> 8) != 0;
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					disposeManaged();
				}
				else
				{
					ReleaseFont();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				// Once the font has been released here, the runtime is told not to run
				// finalization for this object.
				GC.SuppressFinalize(this);
			}
		}

		public enum AlignmentBoxType
		{
			None,
			Rectangle,
			Ellipse
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 0x1D
		}

		public enum JustificationType
		{
			FromLayer,
			TopLeft,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight,
			BaseLineLeft,
			BaseLineCenter,
			BaseLineRight,
			SpecialLeft,
			SpecialCenter,
			SpecialRight,
			JicSpecialLeft,
			JicSpecialCenter,
			JicSpecialRight
		}

		public enum TextBoxType
		{
			FromLayer,
			Rectangle,
			Ellipse,
			None,
			Oval
		}

		/// <summary>
		/// Each direction is a distinct bit (8, 16, 32, 64), so no two values share a bit.
		/// </summary>
		public enum TextDockingDirection
		{
			DockToBottom = 8,
			DockToTop = 16,
			DockToRight = 32,
			DockToLeft = 64
		}

		public enum TextLanguageMode
		{
			LangModeAll,
			LangModeAllSideBySide,
			LangModeVariable,
			LangModeFix
		}

		private protected unsafe TextBase(DmgBaseTextHandle* handle)
			: base((DmgVisibleInstanceHandle*)handle)
		{
		}

		[Obsolete("This method has been deprecated. Please use constructor of the class derived from TextBase (that is: Hyperlink, PropertyPlacement, ContextPropertyPlacement, Text, PathText, PlaceholderText)")]
		public TextBase()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					disposeManaged();
				}
				finally
				{
					// The base Dispose runs in finally with the same flag, so GraphicalPlacement
					// cleanup happens even if a local helper throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					disposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void disposeManaged()
		{
		}

		private void disposeUnmanaged()
		{
		}

		public TextBasePropertyList Properties
		{
			get
			{
				UniversalPropertyList universalPropertyList = properties;
				return (TextBasePropertyList)(((object)((universalPropertyList != null) ? universalPropertyList : createPropertyList())));
			}
		}

		/// <summary>
		/// Returns null at this level; only an override in a derived class yields contents.
		/// </summary>
		public virtual MultiLangString Contents => null;

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.rfe(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.unj();
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			// Unlike Text and PropertyPlacement, this class has no createStorableObject override
			// here; this method only builds the list and caches it in properties.
			TextBasePropertyList textBasePropertyList = new TextBasePropertyList(this);
			properties = textBasePropertyList;
			return textBasePropertyList;
		}
	}
}
