// The workers of the drawing service: they draw into the host's display (its window, viewport and
// display list), which the native-core stand-in does not hold; each is handed to the host as a job with what it was
// asked.
using System;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.MasterData;

namespace Quadato.DorvaLix.HEServices
{
	public partial class DrawingService
	{
		/// <summary>Has the host redraw the pages the service displayed.</summary>
		private void InvalidatePageAfterHandlingNative()
		{
			NativeHEServices.RunJob("InvalidatePageAfterHandling", 0, m_pPagesToDisplay == null ? null : HostObjects.ObjectIds(m_pPagesToDisplay));
		}

		/// <summary>Has the host build the display list from the symbol variant.</summary>
		public void CreateDisplayList(SymbolVariant pSymbolVariant, Boolean bOption)
		{
			NativeHEServices.RunJob("CreateDisplayList", 0, pSymbolVariant, bOption, m_nDrawingFlags);
		}

		/// <summary>Has the host build the display list from the variant of the window macro file in the representation type.</summary>
		public void CreateDisplayList(String strMacroFile, String strConverter, WindowMacro.Enums.RepresentationType eRepresentationType, Int32 nVariant, Project pProject)
		{
			NativeHEServices.RunJob("CreateDisplayList", pProject == null ? (ushort)0 : HostObjects.ProjectId(pProject), strMacroFile, strConverter, eRepresentationType, nVariant, m_nDrawingFlags);
		}

		/// <summary>Has the host set the display's window to its default.</summary>
		private void SetDefaultWindow()
		{
			NativeHEServices.RunJob("SetDefaultWindow", 0);
		}

		/// <summary>Has the host set the display's viewport to its default: the whole display list.</summary>
		private void SetDefaultViewport()
		{
			NativeHEServices.RunJob("SetDefaultViewport", 0);
		}
	}
}
