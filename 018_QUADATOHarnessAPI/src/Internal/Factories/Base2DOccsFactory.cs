/*
 * Turns internal 2D project occurrences into API occurrence objects. GetApiOccurrence checks the
 * concrete occurrence type and hands the occurrence's ID to the matching abstract creator, which a
 * derived factory must implement. The ten geometric shape types are the exception: they pass the
 * whole occurrence to CreateGeometricObject. Any type with no case here, null included, goes to
 * Get2DApiOccurrence, so derived factories can handle their own extra 2D types.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using ProjectCore = QUADATO.Harness.ProjectCore;
using API = QUADATO.Harness.API;

namespace QUADATO.Harness.API.Internal.Factories
{
    /// <summary>
    /// This abstract factory is the super class of all 2D factories. All (creator) methods for 2D occurrences are declared here.
    /// </summary>
    internal abstract class Base2DOccsFactory : BaseOccsFactory
    {
        #region Internal

        /// <summary>
        /// Cases are tried top to bottom and the first match wins. A broad type placed above a
        /// narrower type it covers would make the narrower case unreachable, which C# rejects at
        /// compile time. New cases must therefore go below more specific ones. Apart from the
        /// geometric shapes, every branch passes only occ.ID, so each creator has to rebuild its
        /// object from the ID.
        /// </summary>
        internal override API.Occurrences.BaseOccurrence GetApiOccurrence(BaseOccurrence occ)
        {
            // A null occ matches none of the type patterns, so it reaches the default branch
            // rather than throwing here.
            switch (occ)
            {
                case OccNConnectorTable connTable:
                    return this.CreateConnectorTable(occ.ID);                    
                case OccNControlPathTable _:
                    return this.CreateControlPathTable(occ.ID);
                case OccCNotesTable _:
                    return this.CreateNotesTable(occ.ID);
                case OccNCapacitorTable _:
                    return this.CreateCapacitorTable(occ.ID);
                case OccNFuseTable _:
                    return this.CreateFuseTable(occ.ID);                    
                case OccNLightTable _:
                    return this.CreateLightTable(occ.ID);
                case OccNSpliceTable _:
                    return this.CreateSpliceTable(occ.ID);
                case OccNResistorTable _:
                    return this.CreateResistorTable(occ.ID);
                case OccNBOMTable _:
                    return this.CreateBomTable(occ.ID);
                case OccNPatternLegendTable _:
                    return this.CreatePatternLegendTable(occ.ID);
                case OccNWireRunTable _:
                    return this.CreateWireRunTable(occ.ID);
                case OccNSurfProtectionTable _:
                    return this.CreateSurfProtectionTable(occ.ID);                    
                case OccCCableUnitsTable _:
                    return this.CreateCableUnitsTable(occ.ID);
                case OccNHarnessesTable _:
                    return this.CreateHarnessesTable(occ.ID);
                case OccNPartAccessoryTable _:
                    return this.CreatePartAccessoryTable(occ.ID);
                case OccNAccessoryListTable _:
                    return this.CreateAccessoryListTable(occ.ID);
                case OccNAssemblyTable _:                    
                    return this.CreateAssemblyTable(occ.ID);
                // This case comes after all the specific table cases, so it only catches tables
                // that none of the cases above matched. Those are mapped to CreateCustomTable.
                case OccNTable _:
                    return this.CreateCustomTable(occ.ID);
                // Back shell is checked before housing and part, so an occurrence matching more
                // than one of these types gets the first, most specific creator.
                case OccNBackShell _:
                    return this.CreateBackShell(occ.ID);
                case OccNHousing _:
                    return this.CreateHousing(occ.ID);
                case OccNPart _:
                    return this.CreatePart(occ.ID);
                case OccNConnectorSymbol _:
                    return this.CreateConnectorSymbol(occ.ID);
                case OccNCapacitorSymbol _:
                    return this.CreateCapacitorSymbol(occ.ID);
                case OccNFuseSymbol _:
                    return this.CreateFuseSymbol(occ.ID);
                case OccNLightSymbol _:
                    return this.CreateLightSymbol(occ.ID);
                case OccNResistorSymbol _:
                    return this.CreateResistorSymbol(occ.ID);
                case OccNSpliceSymbol _:
                    return this.CreateSpliceSymbol(occ.ID);
                case OccNLabelSymbol _:
                    return this.CreateLabelSymbol(occ.ID);
                case OccNTieSymbol _:
                    return this.CreateCableTieSymbol(occ.ID);
                case OccNSymbolLib _:
                    return this.CreateLibrarySymbol(occ.ID);
                // Placed after every named symbol type, including library symbols, so only symbols
                // left over from the cases above are turned into a drawing.
                case OccNSymbol _:
                    return this.CreateDrawing(occ.ID);
                case OccNSpliceSpider _:
                    return this.CreateSpiderDiagram(occ.ID);
                // These ten shape types share one creator and get the full occurrence rather than
                // its ID. CreateGeometricObject must therefore work out the concrete shape itself,
                // for example telling an OccNCircle from an OccNLine.
                case OccNArc _:
                case OccNLine _:
                case OccNPolyline _:
                case OccNPolygon _:
                case OccNSpline _:
                case OccNPoint _:
                case OccNRectangle _:
                case OccNCircle _:
                case OccNEllipse _:
                case OccNGrid _:
                    return this.CreateGeometricObject(occ);
                case OccNRaster _:
                    return this.CreateRaster(occ.ID);
                case OccNBorder _:
                    return this.CreateDrawingBorder(occ.ID);
                case OccNDrawingHeader _:
                    return this.CreateDrawingHeader(occ.ID);
                case OccNDimension _:
                    return this.CreateDimension(occ.ID);
                case OccNGlobalGrid _:
                    return this.CreateGlobalGridStyle(occ.ID);
                case OccNImage _:
                    return this.CreateImageOccurrence(occ.ID);
                // Anything not listed above is delegated to the derived factory, so adding a new
                // 2D type there needs no change to this switch.
                default:
                    return this.Get2DApiOccurrence(occ);
            }
        }
        #endregion

        #region Protected

        /// <summary>
        /// Fallback for every occurrence that the switch in GetApiOccurrence does not match,
        /// including a null argument. The derived factory decides whether to return a wrapper,
        /// null, or throw.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence Get2DApiOccurrence(BaseOccurrence occ);

        /// <summary>
        /// Receives only OccNArc, OccNLine, OccNPolyline, OccNPolygon, OccNSpline, OccNPoint,
        /// OccNRectangle, OccNCircle, OccNEllipse or OccNGrid instances from GetApiOccurrence.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateGeometricObject(BaseOccurrence occ);
        #endregion

        #region Internal

        /// <summary>
        /// Unlike the protected creators, this one is internal, so other code in the assembly
        /// holding a factory can create a part wrapper directly from an ID without going through
        /// GetApiOccurrence.
        /// </summary>
        internal abstract API.Occurrences.Base2DOccurrence CreatePart(string id);

        #endregion

        #region Protected

        /// <summary>
        /// Each creator below receives the ID of the occurrence whose type the switch matched. It
        /// returns a Base2DOccurrence, which GetApiOccurrence passes back as its BaseOccurrence
        /// result.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateHousing(string id);
        
        protected abstract API.Occurrences.Base2DOccurrence CreateBackShell(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateNotesTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateConnectorTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateCapacitorTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateFuseTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateSpliceTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateLightTable(string id);

        /// <summary>
        /// The occId parameter carries the same occurrence ID that the other creators receive as
        /// id.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateResistorTable(string occId);

        protected abstract API.Occurrences.Base2DOccurrence CreateControlPathTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateCableUnitsTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateBomTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreatePatternLegendTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateSurfProtectionTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateWireRunTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateHarnessesTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreatePartAccessoryTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateAccessoryListTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateAssemblyTable(string id);

        /// <summary>
        /// Called for OccNTable occurrences that matched no specific table case.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateCustomTable(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateConnectorSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateCapacitorSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateFuseSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateLightSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateResistorSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateSpliceSymbol(string id);

        /// <summary>
        /// Called for OccNSpliceSpider occurrences, which are checked after all the symbol cases.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateSpiderDiagram(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateLabelSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateCableTieSymbol(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateLibrarySymbol(string id);

        /// <summary>
        /// Fallback creator for OccNSymbol occurrences that are not connector, capacitor, fuse,
        /// light, resistor, splice, label, tie or library symbols.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateDrawing(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateRaster(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateDrawingBorder(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateDrawingHeader(string id);

        protected abstract API.Occurrences.Base2DOccurrence CreateDimension(string id);

        /// <summary>
        /// Called for OccNGlobalGrid. That type has its own case, separate from the OccNGrid shape
        /// handled by CreateGeometricObject.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateGlobalGridStyle(string id);

        /// <summary>
        /// Called for OccNImage, the last explicit case before the Get2DApiOccurrence fallback.
        /// </summary>
        protected abstract API.Occurrences.Base2DOccurrence CreateImageOccurrence(string id);

        #endregion
    }
}
