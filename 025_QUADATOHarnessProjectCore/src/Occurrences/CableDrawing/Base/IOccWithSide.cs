/*
 * Contract for cable-drawing occurrences placed on a left or right side. It also looks up per-view
 * connecting point info, the cable drawing view and the symbol renderable.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    public interface IOccWithSide
    {

        /// <summary>
        /// The side can be set directly here, or refreshed through UpdateSide.
        /// </summary>
        DirectionEnum Side { get; set; }
        DirectionEnum ExtendsTo { get; }
        bool LayoutingPinsNeeded { get; }
        void UpdateSide();


        /// <summary>
        /// Looks up the info by a view identifier string.
        /// </summary>
        ConnectingPointInfo GetConnectingPointInfo(string viewID);
        View GetCableDrawingView();
        R2DCSymbol GetSymbolRenderable();
    }
}
