/*
 * Graphical drawing occurrence used for symbols, catalog inserts and connectors. It exposes its
 * renderable, clip and hook-up positions and its BOM annotation library part. Its transform is
 * held both as vectors and as value holders, with undo capture for transform changes, plus
 * decoration, layer and colour updates.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Use for symbols and symbol catalog 2D insert, as well as for CONNECTORS
    /// ALWAYS IMPLEMENTS FULL FUNCTIONALITY FROM IDrawingOccurrence!
    /// </summary>
    public interface IDrawingGraphicalOccurrence : IDrawingOccurrence
	{
		IRenderable GetRenderable();
		/// <summary>
		/// Clip point positions are looked up by an integer index.
		/// </summary>
		Point3 GetClipPointPosition(int index);
        Point3 GetHookUpDefaultPosition();

        IDrawingLibraryPart GetBOMAnnMasterLibraryOcc();
        
        Vector3 Translation { get; set; }
		Vector3 Rotation { get; set; }
		Vector3 Scale { get; set; }
		/// <summary>
		/// This method and FillTransformUndoList share the same dictionary of ChangedItem keyed by
		/// string, one adding to it and one filling it for transform undo.
		/// </summary>
		void AddToTransformUndoList(Dictionary<string, Core.Common.ChangedItem> changeItems);
		void FillTransformUndoList(Dictionary<string, Core.Common.ChangedItem> changeItems);

		/// <summary>
		/// Translation is a ValueHolderList while rotation and scale are single ValueHolders, even
		/// though all three are Vector3 in the plain properties above.
		/// </summary>
		ValueHolderList Translation_VH {get;set;}
		ValueHolder Rotation_VH {get;set;}
		ValueHolder Scale_VH {get;set;}
		void UpdateDecorations();
		LayerDataStorage Layer_UI { get; set; }
		void UpdateColors(FlexColor backgroundColor);
	}
}
