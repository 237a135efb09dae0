/*
 * Extension methods that give decorable occurrences their decoration behaviour.
 * EnsureDecorationOcc creates one decoration-set occurrence per master inside the master's parent
 * 2D drawing, links the two by relation and attaches the drawing's derivation root to it. The
 * graphics, UVP, layout and position methods forward to that occurrence's DecorationManager and do
 * nothing until it exists. ExtractDecorationSet maps an occurrence's runtime type to a selector
 * that picks its DecorationSet out of a DisplayConfiguration. It uses a static table that is built
 * on the first call, widened to derived types and, when RedPillMod is active, checked against all
 * decorable occurrence types.
 */
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    /// <summary>
    /// Occurrence extension for Decorator functionality support 
    /// </summary>    
    public static class IDecorableOccurrenceExtension
    {
        // Variable for storing Func<DisplayConfiguration, DecorationSet> for all reachable types
        private static Dictionary<Type, Func<DisplayConfiguration, DecorationSet>> _funcGetDecoration;

        /// <summary>
        /// Joins the box of the occurrence's own renderable with the box of its decoration
        /// occurrence, so callers get the extent of symbol and decorations together. If the
        /// occurrence is not a BaseGraphOcc, or has no IRenderable, the result is Box.Invalid.
        /// </summary>
        public static Box BoundingBoxWithDecoration( this IDecorableOccurrence occ )
        {
            if( !( occ is BaseGraphOcc occg ) || occg.GetRenderable() is not IRenderable rend )
            {
                return Box.Invalid;
            }

            Box result = rend.BoundingBox;
            // Before EnsureDecorationOcc has run there is no decoration occurrence; only the
            // renderable's own box is returned then.
            if( occ.DecorationOccurrence != null )
                result.Add( occ.DecorationOccurrence.BoundingBox );

            return result;
        }

        /// <summary>
        /// Create and add / connect decoration occurence if needed
        /// </summary>
        public static void EnsureDecorationOcc( this IDecorableOccurrence master )
        {
            // Returns early when a decoration occurrence already exists, so repeated calls create
            // at most one per master.
            if( master == null || master.DecorationOccurrence != null )
            {
                return;
            }
            Flex2DDrawing drawing = master.ParentOrganizer as Flex2DDrawing;
            if( RedPillMod.Assert( drawing != null, "john.smith", String.Format( "Cannot create decoration occurrence - {0} !", "No parent organizer" ), true ) )
            {
                return; // parent is Invalid
            }

            if( master != null ) // if needed here goes decoration of non-derived(static) custom master-occurrencies
            {
                // The new occurrence is first added to the drawing and then related to the master
                // with a STORABLEIMPLEMENTS relation, using the drawing's relation actions for
                // that type. The relation is what ties the two occurrences together.
                OccNDecorationSet occ = new OccNDecorationSet( drawing );

                drawing.AddOccurrence( occ );
                drawing.AddOccOccRelation( master as BaseOccurrence, occ, RelationType.STORABLEIMPLEMENTS, 0, drawing.GetRelActs( RelationType.STORABLEIMPLEMENTS ), false );
                // Example: a master named "X1" with ID 42 gives "OccDecoratorSet-X1_42".
                occ.Name = String.Format( "OccDecoratorSet-{0}_{1}", master.Name, master.ID );

                // AssignDerivationRootToDecorationSet returns without effect while
                // master.DecorationOccurrence is null. It must therefore run after the occurrence
                // has been added and related, not before.
                master.AssignDerivationRootToDecorationSet();
            }
        } 

        /// <summary>
        /// Set Graphics for Decoration of single occurrence
        /// </summary>
        public static void SetGraphics( this IDecorableOccurrence occ )
        {
            // Forwards to the manager so it creates the decoration renderables. Nothing happens
            // when the occurrence has no decoration occurrence or manager yet.
            DecorationManager manager = occ.GetDecorationManager();
            if( manager == null )
                return;

            manager.CreateRenderables( occ );
        }
        /// <summary>
        /// Evaluate UVPs of Decoration for single occurrence
        /// </summary>
        public static void EvaluateUVP( this IDecorableOccurrence occ )
        {
            // Forwards to the manager so it evaluates the decorations' UVP values for this
            // occurrence. This is a no-op without a manager.
            DecorationManager manager = occ.GetDecorationManager();
            if( manager == null )
                return;

            manager.EvaluateUVPs( occ );
        }
        /// <summary>
        /// Set layout of Decoration for single occurrence
        /// </summary>
        public static void SetLayout( this IDecorableOccurrence occ )
        {
            // Forwards to the manager so it aligns the decorations around this occurrence. This is
            // a no-op without a manager.
            DecorationManager manager = occ.GetDecorationManager();
            if( manager == null )
                return;

            manager.AlignDecorations( occ );
        }

        public static void OnShapePositionChanged( this IDecorableOccurrence occ )
        {
            // Tells the manager that its parent shape moved, so the decorations can follow. This
            // is a no-op without a manager.
            DecorationManager manager = occ.GetDecorationManager();
            if( manager == null )
                return;

            manager.OnParentModified( occ );
        }

        /// <summary>
        /// Relates the derivation root of the occurrence's drawing to its decoration occurrence. It
        /// stops silently when any link is missing: the occurrence is not a drawing occurrence, its
        /// parent is not a Flex2DDrawing, there is no derivation root, or there is no decoration
        /// occurrence yet.
        /// </summary>
        public static void AssignDerivationRootToDecorationSet( this IDecorableOccurrence occ )
        {
            IDrawingOccurrence occD = occ as IDrawingOccurrence;
            if( occD == null )
                return;
            Flex2DDrawing parent = occD.ParentOrganizer as Flex2DDrawing;
            if( parent == null )
                return;

            IDrawingDerivationRoot root = occD.GetDerivationRootOccurrence();

            if( root == null )
                return;
            if( occ.DecorationOccurrence == null )
                return;

            // add derivation root occ only if not already exists -----------------------------------------
            parent.AddDrawingDerivationRootRelation( root, occ.DecorationOccurrence, occD );
        }

        /// <summary>
        /// Null-safe lookup. It yields null for a null occurrence, for an occurrence without a
        /// decoration occurrence, or for a decoration occurrence without a manager, and every
        /// forwarding method above tests for that null.
        /// </summary>
        private static DecorationManager GetDecorationManager( this IDecorableOccurrence occ )
        {
            return occ?.DecorationOccurrence?.DecorationManager;
        }

        /// <summary>
        /// Extension for DisplayConfiguration to get Decoration for Symbol 
        /// </summary>
        /// <param name="style">Display configuration</param>
        public static DecorationSet ExtractDecorationSet( this IDecorableOccurrence occ, DisplayConfiguration style )
        {   
            // Returns null for a null occurrence or configuration, for a runtime type with no
            // entry in the table, and for types whose selector itself returns null.
            if( occ == null || style == null)
                return null;

            // The table is built once, on the first call, and reused after that.
            if( _funcGetDecoration == null )
                _funcGetDecoration = LoadDecorableOccTypes();

            // The lookup uses the exact runtime type. Subclasses are found only because
            // LoadDecorableOccTypes also adds keys for the derived types.
            if( !_funcGetDecoration.TryGetValue( occ.GetType(), out Func<DisplayConfiguration, DecorationSet> func ) )
                return null;

            // The selector reads the matching settings item's DecorationSet from the given
            // configuration. Example: for an OccNFuse, it returns the Fuse item of the
            // configuration seen as a nailboard configuration.
            return func( style );
        }
        /// <summary>
        /// Get Dictionary with all Func<DisplayConfiguration, DecorationSet> for all reachable types
        /// </summary>        
        private static Dictionary<Type, Func<DisplayConfiguration, DecorationSet>> LoadDecorableOccTypes()
        {
            // The keys are concrete occurrence classes. Several keys can share one settings item:
            // the nailboard fan points use the same item as their plain counterparts, and both
            // cable-drawing node ends use Node. The three component-base entries return null, so
            // those types resolve to no decoration set.
            Dictionary<Type, Func<DisplayConfiguration, DecorationSet>> _funcs = new Dictionary<Type, Func<DisplayConfiguration, DecorationSet>>{
                { typeof( OccNConnectorTable ),             ( DisplayConfiguration s ) => s.ConnectorTable.DecorationSet}, // individual
                { typeof( OccNSpliceTable ),                ( DisplayConfiguration s ) => s.SpliceTable.DecorationSet}, // individual
                { typeof( OccNResistorTable ),              ( DisplayConfiguration s ) => s.ResistorTable.DecorationSet}, // individual
                { typeof( OccNFuseTable ),                  ( DisplayConfiguration s ) => s.FuseTable.DecorationSet}, // individual
                { typeof( OccNCapacitorTable ),             ( DisplayConfiguration s ) => s.CapacitorTable.DecorationSet}, // individual
                { typeof( OccNLightTable ),                 ( DisplayConfiguration s ) => s.LightTable.DecorationSet}, // individual
                { typeof( OccNControlPathTable ),           ( DisplayConfiguration s ) => s.ControlPathTable.DecorationSet},
                { typeof( OccNWireRunTable ),               ( DisplayConfiguration s ) => s.WireTable.DecorationSet},// individual
                { typeof( OccNSurfProtectionTable ),        ( DisplayConfiguration s ) => s.SurfaceProtectionTable.DecorationSet},
                { typeof( OccNPatternLegendTable ),       ( DisplayConfiguration s ) => s.SurfaceProtectionLegendTable.DecorationSet},
                { typeof( OccNBOMTable ),                   ( DisplayConfiguration s ) => s.BOMTable.DecorationSet},// individual
                { typeof( OccNAccessoryListTable ),         ( DisplayConfiguration s ) => s.AccessoriesTable.DecorationSet},// individual
                { typeof( OccNAssemblyTable ),              ( DisplayConfiguration s ) => s.AssemblyTable.DecorationSet},// individual
                { typeof( OccNHarnessesTable ),             ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.HarnessesTable.DecorationSet},
                { typeof( OccCCableUnitsTable ),              ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.CableUnitsTable.DecorationSet},
                { typeof( OccCNotesTable ),                 ( DisplayConfiguration s ) => s.NotesTable.DecorationSet},

                { typeof( OccNBaseComponentSymbol ),        ( DisplayConfiguration s ) => null},
                { typeof( OccNSpecialComponentBase ),    ( DisplayConfiguration s ) => null},
                { typeof( OccCSpecialComponentBase ),   ( DisplayConfiguration s ) => null},
                { typeof( OccNConnectorSymbol ),            ( DisplayConfiguration s ) => s.ConnectorSymbol.DecorationSet},
                { typeof( OccNSpliceSymbol ),               ( DisplayConfiguration s ) => s.SpliceSymbol.DecorationSet},
                { typeof( OccNFuseSymbol ),                 ( DisplayConfiguration s ) => s.FuseSymbol.DecorationSet},
                { typeof( OccNResistorSymbol ),             ( DisplayConfiguration s ) => s.ResistorSymbol.DecorationSet},
                { typeof( OccNCapacitorSymbol ),            ( DisplayConfiguration s ) => s.CapacitorSymbol.DecorationSet},
                { typeof( OccNLightSymbol ),                ( DisplayConfiguration s ) => s.LightSymbol.DecorationSet},
                { typeof( OccNSpliceSpider ),               ( DisplayConfiguration s ) => s.SpiderDiagram.DecorationSet},
                { typeof( OccNTieSymbol ),                  ( DisplayConfiguration s ) => s.CableTieSymbol.DecorationSet},
                { typeof( OccNLabelSymbol ),                ( DisplayConfiguration s ) => s.LabelSymbol.DecorationSet},
                { typeof( OccNSymbolLib ),                  ( DisplayConfiguration s ) => s.GenericSymbol.DecorationSet},
                { typeof( OccNPart ),                       ( DisplayConfiguration s ) => s.PartSymbol.DecorationSet},
                { typeof( OccCControlPathEndSymbol ),       ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.ControlPathEndSymbol.DecorationSet},               
                { typeof( OccCSplicePoint ),                ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Splice .DecorationSet}, // for splice
                { typeof( OccCTie ),                        ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.ControlPathTie.DecorationSet},
                { typeof( OccCLabel ),                      ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.ControlPathLabel.DecorationSet},
                { typeof( OccNSplicePoint ),                ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Splice.DecorationSet},
                { typeof( OccNFanSplicePoint ),             ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Splice.DecorationSet}, // fan case
                { typeof( OccNResistor ),                   ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Resistor.DecorationSet},
                { typeof( OccNFanResistorPoint ),           ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Resistor.DecorationSet}, // fan case
                { typeof( OccCResistor ),                   ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Resistor.DecorationSet},
                { typeof( OccNCapacitor ),                  ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Capacitor.DecorationSet},
                { typeof( OccNFanCapacitorPoint ),          ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Capacitor.DecorationSet}, // fan case
                { typeof( OccCCapacitor ),                  ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Capacitor.DecorationSet},
                { typeof( OccNLight ),                      ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Light.DecorationSet},
                { typeof( OccNFanLightPoint ),              ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Light.DecorationSet}, // fan case
                { typeof( OccCLight ),                      ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Lights.DecorationSet},
                { typeof( OccNFuse ),                       ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Fuse.DecorationSet},
                { typeof( OccNFanFusePoint ),               ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Fuse.DecorationSet}, // fan case
                { typeof( OccCFuse ),                       ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Fuse.DecorationSet},
                { typeof( OccNLabelPoint ),                 ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Label.DecorationSet},
                { typeof( OccNFlatLabelPoint ),             ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Label.DecorationSet}, // flat case
                { typeof( OccNTiePoint ),                   ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.CableTie.DecorationSet},
                { typeof( OccNFlatTiePoint ),               ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.CableTie.DecorationSet},
                { typeof( OccCNodeStart ),                  ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Node.DecorationSet}, // for both start and end part of internal wire run  
                { typeof( OccCNodeEnd ),                    ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Node.DecorationSet},  // for both start and end part of internal wire run          
                { typeof( OccNLeadingElement ),             ( DisplayConfiguration s ) => s.LeadingPart.DecorationSet},
                { typeof( OccCLeadingPart ),                ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.LeadingPart.DecorationSet},
                { typeof( OccCClip ),                       ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.ControlPathClip.DecorationSet},
                { typeof( OccCGrommet ),                    ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.LeadingPart.DecorationSet},
                { typeof( OccNLoop ),                       ( DisplayConfiguration s ) => s.AsNailboardDisplayConfiguration.Loop.DecorationSet},
                { typeof( OccCLoop ),                       ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.Loop.DecorationSet},
                { typeof( OccCShrinkTubeOverlap ),          ( DisplayConfiguration s ) => s.AsCableDrawingDisplayConfiguration.ShrinkTubeOverlap.DecorationSet},
                { typeof( OccNPartAccessoryTable ),         ( DisplayConfiguration s ) => s.PartAccessoriesTable.DecorationSet},
                };
                
            // Every harness type derived from a listed key is paired with that key's selector.
            // This way, a subclass that is not listed gets its base class's decoration set instead
            // of null from the exact-type lookup.
            var derivedTypes = _funcs.SelectMany( kvp => kvp.Key.GetDerivedHarnessTypes().Select(t => new KeyValuePair<Type, Func<DisplayConfiguration, DecorationSet>>( t, kvp.Value )) ).ToList();
            _funcs.AddRangeIfNotExists( derivedTypes );

            // Consistency checks that only run when RedPillMod is active. They cover both
            // directions, so that the table and the set of decorable types stay in step.
            if( RedPillMod.IsActive )
            {
            // Finds harness types derived from BaseOccurrence that implement IDecorableOccurrence
            // but still have no selector after the derived types were added.
            var unknownDecorableTypes = typeof( BaseOccurrence ).GetDerivedHarnessTypes().Where( t => t.ImplementsInterface<IDecorableOccurrence>() && !_funcs.ContainsKey( t ) ).ToList();
            var baseComponentTableType = typeof( OccNBaseComponentTable );

            // OccNBaseComponentTable and abstract types are exempt from this check. Only the
            // remaining concrete types are reported.
            unknownDecorableTypes.RemoveWhere( t => t == baseComponentTableType || t.IsAbstract );
            if( unknownDecorableTypes.Count > 0 )
                RedPillMod.FailByPET( String.Format( "Listed types implement IDecorableOccurrence, but DecorationSet Selector is not defined:\n{0}", unknownDecorableTypes.Select( t => t.ToString() ).Aggregate( "\n" ) ) );

            // The reverse check: table keys, including the added derived types, whose type does
            // not implement IDecorableOccurrence.
            var unknownDecorationSetSelectors = _funcs.Keys.Where( t => !t.ImplementsInterface<IDecorableOccurrence>() ).ToList();
            if( unknownDecorationSetSelectors.Count > 0 )
                RedPillMod.FailByPET( String.Format( "Listed types does't imlement IDecorableOccurrence, but DecorationSet Selector is defined:\n{0}", unknownDecorationSetSelectors.Select( t => t.ToString() ).Aggregate( "\n" ) ) );
            }

            // The table is returned even when a check fails. The failures are only reported
            // through FailByPET.
            return _funcs;
        }
    }
}
