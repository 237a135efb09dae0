/*
 * Lets property identifiers from many separate Properties groups travel as one AnyPropertyId and
 * be read back as any group, and manages unmanaged property lists for storable objects. Each group
 * converts implicitly into a new AnyPropertyId built from its 16-bit value. In the other
 * direction, each As... property and each reverse implicit operator casts the single value
 * returned by getPropertyId to the requested group. UniversalPropertyList keeps unmanaged pointers
 * to an owner handle, a base list, an optional separate write list and a removed list; getPropList
 * prefers the write list, and clearSeparateWritePropsList deletes the extra lists so reads fall
 * back to the base list. Both disposable classes send Dispose(true) through Destruct and
 * Dispose(false) straight to FinalizeNative. StorableObjectPropertyList runs its own empty cleanup
 * before the base cleanup and adds write-only setters that forward three StorableObject ids to
 * setProp.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;
using static Quadato.DorvaLix.DataModel.Properties;
using System.ComponentModel;
namespace Quadato.DorvaLix.DataModel
{
    public sealed partial class AnyPropertyId : IDisposable
    {
        /// <summary>
        /// Raw unmanaged pointer to an EPropDescr; the garbage collector neither tracks nor frees
        /// the memory it addresses.
        /// </summary>
        private unsafe EPropDescr* m_pPropDescr;
        /// <summary>
        /// Held as a 16-bit value, the same width as the (ushort) cast that each inbound conversion
        /// operator below performs.
        /// </summary>
        private ushort m_PropertyDatabaseId;
        /// <summary>
        /// Disposal step used by Dispose(true); it calls the same FinalizeNative that
        /// Dispose(false) calls, so both paths end in the same native cleanup.
        /// </summary>
        private void Destruct()
        {
            FinalizeNative();
        }
        /// <summary>
        /// Every conversion into AnyPropertyId has this form: the group value is cast to ushort and
        /// handed to a constructor, so only the number is passed and the source group is not.
        /// AnyPropertyId is a class implementing IDisposable, so each implicit conversion allocates
        /// a new disposable object. That includes conversions the compiler inserts when a group
        /// value is passed to an AnyPropertyId parameter.
        /// </summary>
        public static implicit operator AnyPropertyId(Properties.ConnectionPointsInfo id)
        {
            return new AnyPropertyId((ushort)id);
        }
        /// <summary>
        /// Example: a MergedArticleReference value and a Page value with the same number reach the
        /// constructor as the same ushort argument, because the group type is dropped at the cast.
        /// </summary>
        public static implicit operator AnyPropertyId(Properties.MergedArticleReference id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.DeletedObjectInfo id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.OptionGroup id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.InstallationSpace id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.FunctionDefinitionLibrary id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.SegmentTemplate id)
        {
            return new AnyPropertyId((ushort)id);
        }
        /// <summary>
        /// Because these operators are implicit, passing a Properties.PlugStrip value to a method
        /// that takes AnyPropertyId compiles without a cast, and the wrapper object is created at
        /// the call site.
        /// </summary>
        public static implicit operator AnyPropertyId(Properties.PlugStrip id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.DimensionItem id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PathText id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Location id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.OptionFragment id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.MacroEntry id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.BusBar id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PipingDefinition id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.ArticleReference id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.DimensionCircle id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Article id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PotentialDefinition id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Cable id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.MacroBox id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PlaceHolder id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Image id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.SegmentDefinition id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.TerminalStrip id)
        {
            return new AnyPropertyId((ushort)id);
        }
        /// <summary>
        /// There is one operator per group; a group type not listed among these operators has no
        /// implicit route into AnyPropertyId.
        /// </summary>
        public static implicit operator AnyPropertyId(Properties.Page id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Symbol id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.CommunicationEntity id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Connection3D id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.LocationBox id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.CopperBundle id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.InterruptionPoint id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.HyperLink id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PlotFrame id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Line id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Text id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.ViewPlacement id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.StrandConnector id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PlanningSegment id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Segment id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.ConnectionDefinitionPoint id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Arc id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.DeviceListEntry id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Project id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Rectangle id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Function3D id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Placement3D id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.SymbolLibrary id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.RoutedConnection id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Connection id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Function id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.FunctionBase id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.TextBase id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.SegmentPlacement id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.SymbolReference id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Option id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.PlcIO id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.GraphicalPlacement id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Block id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.SymbolVariant id)
        {
            return new AnyPropertyId((ushort)id);
        }
        public static implicit operator AnyPropertyId(Properties.Placement id)
        {
            return new AnyPropertyId((ushort)id);
        }
        /// <summary>
        /// When a group is added, it needs one inbound operator here and one As... property plus
        /// one outbound operator below. The two lists run in opposite order: StorableObject is last
        /// here and first below.
        /// </summary>
        public static implicit operator AnyPropertyId(Properties.StorableObject id)
        {
            return new AnyPropertyId((ushort)id);
        }
        /// <summary>
        /// Reads the one stored id through getPropertyId and casts it to the StorableObject group.
        /// No check in this code confirms that the value was created from that group, so the same
        /// object can be read as any group that has an As... property.
        /// </summary>
        public Properties.StorableObject AsStorableObject
        {
            get
            {
                return (Properties.StorableObject)getPropertyId();
            }
        }
        /// <summary>
        /// Same cast as AsStorableObject, but implicit, so assigning an AnyPropertyId to a
        /// Properties.StorableObject variable needs no cast. Together with the inbound operator,
        /// this gives a conversion in both directions.
        /// </summary>
        public static implicit operator Properties.StorableObject(AnyPropertyId id)
        {
            return (Properties.StorableObject)id.getPropertyId();
        }
        public Properties.Placement AsPlacement
        {
            get
            {
                return (Properties.Placement)getPropertyId();
            }
        }
        public static implicit operator Properties.Placement(AnyPropertyId id)
        {
            return (Properties.Placement)id.getPropertyId();
        }
        public Properties.SymbolVariant AsSymbolVariant
        {
            get
            {
                return (Properties.SymbolVariant)getPropertyId();
            }
        }
        public static implicit operator Properties.SymbolVariant(AnyPropertyId id)
        {
            return (Properties.SymbolVariant)id.getPropertyId();
        }
        public Properties.Block AsBlock
        {
            get
            {
                return (Properties.Block)getPropertyId();
            }
        }
        public static implicit operator Properties.Block(AnyPropertyId id)
        {
            return (Properties.Block)id.getPropertyId();
        }
        public Properties.GraphicalPlacement AsGraphicalPlacement
        {
            get
            {
                return (Properties.GraphicalPlacement)getPropertyId();
            }
        }
        public static implicit operator Properties.GraphicalPlacement(AnyPropertyId id)
        {
            return (Properties.GraphicalPlacement)id.getPropertyId();
        }
        public Properties.PlcIO AsPlcIO
        {
            get
            {
                return (Properties.PlcIO)getPropertyId();
            }
        }
        public static implicit operator Properties.PlcIO(AnyPropertyId id)
        {
            return (Properties.PlcIO)id.getPropertyId();
        }
        public Properties.Option AsOption
        {
            get
            {
                return (Properties.Option)getPropertyId();
            }
        }
        public static implicit operator Properties.Option(AnyPropertyId id)
        {
            return (Properties.Option)id.getPropertyId();
        }
        public Properties.SymbolReference AsSymbolReference
        {
            get
            {
                return (Properties.SymbolReference)getPropertyId();
            }
        }
        public static implicit operator Properties.SymbolReference(AnyPropertyId id)
        {
            return (Properties.SymbolReference)id.getPropertyId();
        }
        public Properties.SegmentPlacement AsSegmentPlacement
        {
            get
            {
                return (Properties.SegmentPlacement)getPropertyId();
            }
        }
        public static implicit operator Properties.SegmentPlacement(AnyPropertyId id)
        {
            return (Properties.SegmentPlacement)id.getPropertyId();
        }
        public Properties.TextBase AsTextBase
        {
            get
            {
                return (Properties.TextBase)getPropertyId();
            }
        }
        public static implicit operator Properties.TextBase(AnyPropertyId id)
        {
            return (Properties.TextBase)id.getPropertyId();
        }
        public Properties.FunctionBase AsFunctionBase
        {
            get
            {
                return (Properties.FunctionBase)getPropertyId();
            }
        }
        public static implicit operator Properties.FunctionBase(AnyPropertyId id)
        {
            return (Properties.FunctionBase)id.getPropertyId();
        }
        public Properties.Function AsFunction
        {
            get
            {
                return (Properties.Function)getPropertyId();
            }
        }
        public static implicit operator Properties.Function(AnyPropertyId id)
        {
            return (Properties.Function)id.getPropertyId();
        }
        public Properties.Connection AsConnection
        {
            get
            {
                return (Properties.Connection)getPropertyId();
            }
        }
        public static implicit operator Properties.Connection(AnyPropertyId id)
        {
            return (Properties.Connection)id.getPropertyId();
        }
        public Properties.RoutedConnection AsRoutedConnection
        {
            get
            {
                return (Properties.RoutedConnection)getPropertyId();
            }
        }
        public static implicit operator Properties.RoutedConnection(AnyPropertyId id)
        {
            return (Properties.RoutedConnection)id.getPropertyId();
        }
        public Properties.SymbolLibrary AsSymbolLibrary
        {
            get
            {
                return (Properties.SymbolLibrary)getPropertyId();
            }
        }
        public static implicit operator Properties.SymbolLibrary(AnyPropertyId id)
        {
            return (Properties.SymbolLibrary)id.getPropertyId();
        }
        public Properties.Placement3D AsPlacement3D
        {
            get
            {
                return (Properties.Placement3D)getPropertyId();
            }
        }
        public static implicit operator Properties.Placement3D(AnyPropertyId id)
        {
            return (Properties.Placement3D)id.getPropertyId();
        }
        public Properties.Function3D AsFunction3D
        {
            get
            {
                return (Properties.Function3D)getPropertyId();
            }
        }
        public static implicit operator Properties.Function3D(AnyPropertyId id)
        {
            return (Properties.Function3D)id.getPropertyId();
        }
        public Properties.Rectangle AsRectangle
        {
            get
            {
                return (Properties.Rectangle)getPropertyId();
            }
        }
        public static implicit operator Properties.Rectangle(AnyPropertyId id)
        {
            return (Properties.Rectangle)id.getPropertyId();
        }
        public Properties.Project AsProject
        {
            get
            {
                return (Properties.Project)getPropertyId();
            }
        }
        public static implicit operator Properties.Project(AnyPropertyId id)
        {
            return (Properties.Project)id.getPropertyId();
        }
        public Properties.DeviceListEntry AsDeviceListEntry
        {
            get
            {
                return (Properties.DeviceListEntry)getPropertyId();
            }
        }
        public static implicit operator Properties.DeviceListEntry(AnyPropertyId id)
        {
            return (Properties.DeviceListEntry)id.getPropertyId();
        }
        public Properties.Arc AsArc
        {
            get
            {
                return (Properties.Arc)getPropertyId();
            }
        }
        public static implicit operator Properties.Arc(AnyPropertyId id)
        {
            return (Properties.Arc)id.getPropertyId();
        }
        public Properties.ConnectionDefinitionPoint AsConnectionDefinitionPoint
        {
            get
            {
                return (Properties.ConnectionDefinitionPoint)getPropertyId();
            }
        }
        public static implicit operator Properties.ConnectionDefinitionPoint(AnyPropertyId id)
        {
            return (Properties.ConnectionDefinitionPoint)id.getPropertyId();
        }
        public Properties.Segment AsSegment
        {
            get
            {
                return (Properties.Segment)getPropertyId();
            }
        }
        public static implicit operator Properties.Segment(AnyPropertyId id)
        {
            return (Properties.Segment)id.getPropertyId();
        }
        public Properties.PlanningSegment AsPlanningSegment
        {
            get
            {
                return (Properties.PlanningSegment)getPropertyId();
            }
        }
        public static implicit operator Properties.PlanningSegment(AnyPropertyId id)
        {
            return (Properties.PlanningSegment)id.getPropertyId();
        }
        public Properties.StrandConnector AsStrandConnector
        {
            get
            {
                return (Properties.StrandConnector)getPropertyId();
            }
        }
        public static implicit operator Properties.StrandConnector(AnyPropertyId id)
        {
            return (Properties.StrandConnector)id.getPropertyId();
        }
        public Properties.ViewPlacement AsViewPlacement
        {
            get
            {
                return (Properties.ViewPlacement)getPropertyId();
            }
        }
        public static implicit operator Properties.ViewPlacement(AnyPropertyId id)
        {
            return (Properties.ViewPlacement)id.getPropertyId();
        }
        /// <summary>
        /// Example: an AnyPropertyId built from a Properties.Text value can also be read through
        /// AsLine. Both properties cast the same getPropertyId result and differ only in their
        /// target type.
        /// </summary>
        public Properties.Text AsText
        {
            get
            {
                return (Properties.Text)getPropertyId();
            }
        }
        public static implicit operator Properties.Text(AnyPropertyId id)
        {
            return (Properties.Text)id.getPropertyId();
        }
        public Properties.Line AsLine
        {
            get
            {
                return (Properties.Line)getPropertyId();
            }
        }
        /// <summary>
        /// With implicit operators to many groups, a call that passes an AnyPropertyId to overloads
        /// taking two different groups, such as Properties.Line and Properties.Text, is ambiguous
        /// to the compiler and needs an explicit As... property.
        /// </summary>
        public static implicit operator Properties.Line(AnyPropertyId id)
        {
            return (Properties.Line)id.getPropertyId();
        }
        public Properties.PlotFrame AsPlotFrame
        {
            get
            {
                return (Properties.PlotFrame)getPropertyId();
            }
        }
        public static implicit operator Properties.PlotFrame(AnyPropertyId id)
        {
            return (Properties.PlotFrame)id.getPropertyId();
        }
        public Properties.HyperLink AsHyperLink
        {
            get
            {
                return (Properties.HyperLink)getPropertyId();
            }
        }
        public static implicit operator Properties.HyperLink(AnyPropertyId id)
        {
            return (Properties.HyperLink)id.getPropertyId();
        }
        public Properties.InterruptionPoint AsInterruptionPoint
        {
            get
            {
                return (Properties.InterruptionPoint)getPropertyId();
            }
        }
        public static implicit operator Properties.InterruptionPoint(AnyPropertyId id)
        {
            return (Properties.InterruptionPoint)id.getPropertyId();
        }
        public Properties.CopperBundle AsCopperBundle
        {
            get
            {
                return (Properties.CopperBundle)getPropertyId();
            }
        }
        public static implicit operator Properties.CopperBundle(AnyPropertyId id)
        {
            return (Properties.CopperBundle)id.getPropertyId();
        }
        public Properties.LocationBox AsLocationBox
        {
            get
            {
                return (Properties.LocationBox)getPropertyId();
            }
        }
        public static implicit operator Properties.LocationBox(AnyPropertyId id)
        {
            return (Properties.LocationBox)id.getPropertyId();
        }
        public Properties.Connection3D AsConnection3D
        {
            get
            {
                return (Properties.Connection3D)getPropertyId();
            }
        }
        public static implicit operator Properties.Connection3D(AnyPropertyId id)
        {
            return (Properties.Connection3D)id.getPropertyId();
        }
        public Properties.CommunicationEntity AsCommunicationEntity
        {
            get
            {
                return (Properties.CommunicationEntity)getPropertyId();
            }
        }
        public static implicit operator Properties.CommunicationEntity(AnyPropertyId id)
        {
            return (Properties.CommunicationEntity)id.getPropertyId();
        }
        public Properties.Symbol AsSymbol
        {
            get
            {
                return (Properties.Symbol)getPropertyId();
            }
        }
        public static implicit operator Properties.Symbol(AnyPropertyId id)
        {
            return (Properties.Symbol)id.getPropertyId();
        }
        public Properties.Page AsPage
        {
            get
            {
                return (Properties.Page)getPropertyId();
            }
        }
        public static implicit operator Properties.Page(AnyPropertyId id)
        {
            return (Properties.Page)id.getPropertyId();
        }
        public Properties.TerminalStrip AsTerminalStrip
        {
            get
            {
                return (Properties.TerminalStrip)getPropertyId();
            }
        }
        public static implicit operator Properties.TerminalStrip(AnyPropertyId id)
        {
            return (Properties.TerminalStrip)id.getPropertyId();
        }
        public Properties.SegmentDefinition AsSegmentDefinition
        {
            get
            {
                return (Properties.SegmentDefinition)getPropertyId();
            }
        }
        public static implicit operator Properties.SegmentDefinition(AnyPropertyId id)
        {
            return (Properties.SegmentDefinition)id.getPropertyId();
        }
        public Properties.Image AsImage
        {
            get
            {
                return (Properties.Image)getPropertyId();
            }
        }
        public static implicit operator Properties.Image(AnyPropertyId id)
        {
            return (Properties.Image)id.getPropertyId();
        }
        public Properties.PlaceHolder AsPlaceHolder
        {
            get
            {
                return (Properties.PlaceHolder)getPropertyId();
            }
        }
        public static implicit operator Properties.PlaceHolder(AnyPropertyId id)
        {
            return (Properties.PlaceHolder)id.getPropertyId();
        }
        public Properties.MacroBox AsMacroBox
        {
            get
            {
                return (Properties.MacroBox)getPropertyId();
            }
        }
        public static implicit operator Properties.MacroBox(AnyPropertyId id)
        {
            return (Properties.MacroBox)id.getPropertyId();
        }
        public Properties.Cable AsCable
        {
            get
            {
                return (Properties.Cable)getPropertyId();
            }
        }
        public static implicit operator Properties.Cable(AnyPropertyId id)
        {
            return (Properties.Cable)id.getPropertyId();
        }
        public Properties.PotentialDefinition AsPotentialDefinition
        {
            get
            {
                return (Properties.PotentialDefinition)getPropertyId();
            }
        }
        public static implicit operator Properties.PotentialDefinition(AnyPropertyId id)
        {
            return (Properties.PotentialDefinition)id.getPropertyId();
        }
        public Properties.Article AsArticle
        {
            get
            {
                return (Properties.Article)getPropertyId();
            }
        }
        public static implicit operator Properties.Article(AnyPropertyId id)
        {
            return (Properties.Article)id.getPropertyId();
        }
        public Properties.DimensionCircle AsDimensionCircle
        {
            get
            {
                return (Properties.DimensionCircle)getPropertyId();
            }
        }
        public static implicit operator Properties.DimensionCircle(AnyPropertyId id)
        {
            return (Properties.DimensionCircle)id.getPropertyId();
        }
        public Properties.ArticleReference AsArticleReference
        {
            get
            {
                return (Properties.ArticleReference)getPropertyId();
            }
        }
        public static implicit operator Properties.ArticleReference(AnyPropertyId id)
        {
            return (Properties.ArticleReference)id.getPropertyId();
        }
        public Properties.PipingDefinition AsPipingDefinition
        {
            get
            {
                return (Properties.PipingDefinition)getPropertyId();
            }
        }
        public static implicit operator Properties.PipingDefinition(AnyPropertyId id)
        {
            return (Properties.PipingDefinition)id.getPropertyId();
        }
        public Properties.BusBar AsBusBar
        {
            get
            {
                return (Properties.BusBar)getPropertyId();
            }
        }
        public static implicit operator Properties.BusBar(AnyPropertyId id)
        {
            return (Properties.BusBar)id.getPropertyId();
        }
        public Properties.MacroEntry AsMacroEntry
        {
            get
            {
                return (Properties.MacroEntry)getPropertyId();
            }
        }
        public static implicit operator Properties.MacroEntry(AnyPropertyId id)
        {
            return (Properties.MacroEntry)id.getPropertyId();
        }
        public Properties.OptionFragment AsOptionFragment
        {
            get
            {
                return (Properties.OptionFragment)getPropertyId();
            }
        }
        public static implicit operator Properties.OptionFragment(AnyPropertyId id)
        {
            return (Properties.OptionFragment)id.getPropertyId();
        }
        public Properties.Location AsLocation
        {
            get
            {
                return (Properties.Location)getPropertyId();
            }
        }
        public static implicit operator Properties.Location(AnyPropertyId id)
        {
            return (Properties.Location)id.getPropertyId();
        }
        public Properties.PathText AsPathText
        {
            get
            {
                return (Properties.PathText)getPropertyId();
            }
        }
        public static implicit operator Properties.PathText(AnyPropertyId id)
        {
            return (Properties.PathText)id.getPropertyId();
        }
        public Properties.DimensionItem AsDimensionItem
        {
            get
            {
                return (Properties.DimensionItem)getPropertyId();
            }
        }
        public static implicit operator Properties.DimensionItem(AnyPropertyId id)
        {
            return (Properties.DimensionItem)id.getPropertyId();
        }
        public Properties.PlugStrip AsPlugStrip
        {
            get
            {
                return (Properties.PlugStrip)getPropertyId();
            }
        }
        public static implicit operator Properties.PlugStrip(AnyPropertyId id)
        {
            return (Properties.PlugStrip)id.getPropertyId();
        }
        public Properties.SegmentTemplate AsSegmentTemplate
        {
            get
            {
                return (Properties.SegmentTemplate)getPropertyId();
            }
        }
        public static implicit operator Properties.SegmentTemplate(AnyPropertyId id)
        {
            return (Properties.SegmentTemplate)id.getPropertyId();
        }
        public Properties.FunctionDefinitionLibrary AsFunctionDefinitionLibrary
        {
            get
            {
                return (Properties.FunctionDefinitionLibrary)getPropertyId();
            }
        }
        public static implicit operator Properties.FunctionDefinitionLibrary(AnyPropertyId id)
        {
            return (Properties.FunctionDefinitionLibrary)id.getPropertyId();
        }
        public Properties.InstallationSpace AsInstallationSpace
        {
            get
            {
                return (Properties.InstallationSpace)getPropertyId();
            }
        }
        public static implicit operator Properties.InstallationSpace(AnyPropertyId id)
        {
            return (Properties.InstallationSpace)id.getPropertyId();
        }
        public Properties.OptionGroup AsOptionGroup
        {
            get
            {
                return (Properties.OptionGroup)getPropertyId();
            }
        }
        public static implicit operator Properties.OptionGroup(AnyPropertyId id)
        {
            return (Properties.OptionGroup)id.getPropertyId();
        }
        public Properties.DeletedObjectInfo AsDeletedObjectInfo
        {
            get
            {
                return (Properties.DeletedObjectInfo)getPropertyId();
            }
        }
        public static implicit operator Properties.DeletedObjectInfo(AnyPropertyId id)
        {
            return (Properties.DeletedObjectInfo)id.getPropertyId();
        }
        public Properties.MergedArticleReference AsMergedArticleReference
        {
            get
            {
                return (Properties.MergedArticleReference)getPropertyId();
            }
        }
        public static implicit operator Properties.MergedArticleReference(AnyPropertyId id)
        {
            return (Properties.MergedArticleReference)id.getPropertyId();
        }
        public Properties.ConnectionPointsInfo AsConnectionPointsInfo
        {
            get
            {
                return (Properties.ConnectionPointsInfo)getPropertyId();
            }
        }
        /// <summary>
        /// Last outbound conversion. Like every other one here, it calls getPropertyId once per
        /// conversion, so converting the same AnyPropertyId to several groups reads it once for
        /// each.
        /// </summary>
        public static implicit operator Properties.ConnectionPointsInfo(AnyPropertyId id)
        {
            return (Properties.ConnectionPointsInfo)id.getPropertyId();
        }
        /// <summary>
        /// Both branches reach FinalizeNative, with Destruct doing nothing more than calling it;
        /// disposing only selects the route. The class is sealed, so no override can add steps to
        /// either branch.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
            else
            {
                FinalizeNative();
            }
        }
        /// <summary>
        /// Runs the managed cleanup path, then GC.SuppressFinalize tells the runtime not to run a
        /// finalizer for this object afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Called after Dispose(true), so if that cleanup throws, the object stays registered
            // for finalization.
            GC.SuppressFinalize(this);
        }
    }
    public partial class UniversalPropertyList : IDisposable
    {
        /// <summary>
        /// Handle of the owning object; when it is null, Parent returns null. As private protected,
        /// these four fields are reachable from derived classes only within the same assembly.
        /// </summary>
        private protected unsafe PropertyUserHandle* m_pHUser;
        /// <summary>
        /// Base property list; getPropList returns it whenever no separate write list exists.
        /// </summary>
        private protected unsafe EPropertyList* m_pPropsList;
        /// <summary>
        /// Separate list for writes; while it is non-null, getPropList returns it instead of the
        /// base list.
        /// </summary>
        private protected unsafe EPropertyList* m_pWritePropsList;
        /// <summary>
        /// List of removed properties, kept next to the write list and deleted together with it in
        /// clearSeparateWritePropsList.
        /// </summary>
        private protected unsafe EPropertyList* m_pRemovedPropsList;
        /// <summary>
        /// Dispose(true) step of the base class; like the finalizer path, it ends in
        /// FinalizeNative.
        /// </summary>
        private void Destruct()
        {
            FinalizeNative();
        }
        /// <summary>
        /// Returns the write list when one exists, otherwise the base list; the result is null only
        /// when both pointers are null. Example: right after clearSeparateWritePropsList the write
        /// pointer is null, so this returns m_pPropsList.
        /// </summary>
        public unsafe EPropertyList* getPropList()
        {
            EPropertyList* pWritePropsList = this.m_pWritePropsList;
            EPropertyList* result;
            if (pWritePropsList != null)
            {
                result = pWritePropsList;
            }
            else
            {
                result = this.m_pPropsList;
            }
            return result;
        }
        /// <summary>
        /// Builds a StorableObject from the owner handle through InternalObjectFactory on every
        /// read, reinterpreting the handle as a BaseHandle pointer for the call. Nothing here
        /// caches the result.
        /// </summary>
        public unsafe StorableObject Parent
        {
            get
            {
                PropertyUserHandle* pHUser = this.m_pHUser;
                StorableObject result;
                if (pHUser != null)
                {
                    result = InternalObjectFactory.CreateStorableObject((BaseHandle*)pHUser);
                }
                else
                {
                    result = null;
                }
                return result;
            }
        }
        /// <summary>
        /// Turns the two-argument overload into a success flag. It returns true when that overload
        /// returns normally, and false when it throws and bThrowException is false; when
        /// bThrowException is true the exception propagates. Example: with bThrowException false,
        /// any failure in the inner call, whatever its exception type, yields false rather than an
        /// exception.
        /// </summary>
        private protected unsafe bool setValidProp(EPropDescr* propDescr, PropertyValue propVal, bool bThrowException)
        {
            bool result;
            try
            {
                this.setValidProp(propDescr, propVal);
            }
            catch (Exception ex)
            {
                if (!bThrowException)
                {
                    result = false;
                    return result;
                }
                throw ex;
            }
            result = true;
            return result;
        }
        /// <summary>
        /// Forwards to the two-argument overload with false; callers that need the flag set call
        /// that overload directly.
        /// </summary>
        public void CopyTo(UniversalPropertyList destination)
        {
            this.CopyTo(destination, false);
        }
        /// <summary>
        /// Unlike getPropList, these three accessors return their field as is, with no fallback.
        /// getLocalWritablePropList and getLocalRemovedPropList therefore return null while no
        /// separate lists exist.
        /// </summary>
        internal unsafe EPropertyList* getLocalPropList()
        {
            return this.m_pPropsList;
        }
        internal unsafe EPropertyList* getLocalWritablePropList()
        {
            return this.m_pWritePropsList;
        }
        internal unsafe EPropertyList* getLocalRemovedPropList()
        {
            return this.m_pRemovedPropsList;
        }
        /// <summary>
        /// Both pointers are checked, deleted and set to null here, so afterwards the getters
        /// return null for the write and removed lists and getPropList returns the base list.
        /// </summary>
        internal unsafe void clearSeparateWritePropsList()
        {
            // A second call finds both fields already null and deletes nothing.
            if (this.m_pWritePropsList != null)
            {
                NativeModule.DeletePropertyList(this.m_pWritePropsList);
                // Reset right after deletion, so neither getPropList nor a later call here uses
                // the deleted list.
                this.m_pWritePropsList = null;
            }
            if (this.m_pRemovedPropsList != null)
            {
                NativeModule.DeletePropertyList(this.m_pRemovedPropsList);
                this.m_pRemovedPropsList = null;
            }
        }
        /// <summary>
        /// Empty in the base class, so a plain UniversalPropertyList adds nothing to the set;
        /// derived classes can override it to add their own entries.
        /// </summary>
        private protected virtual void addAttachedProperties(stl_set_for_ms_cpp array)
        {
        }
        /// <summary>
        /// Fills the caller's block through NativeModule.FillTypeIds; the method is virtual, so a
        /// derived class can replace how the block is filled.
        /// </summary>
        private protected virtual unsafe void getTypeId(NativeLayouts.OpaqueBlock100* vecTypeId)
        {
            NativeModule.FillTypeIds(vecTypeId);
        }
        /// <summary>
        /// Virtual so that derived lists can run their own cleanup first and then call this. Both
        /// branches end in FinalizeNative, with Destruct only forwarding to it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
            else
            {
                FinalizeNative();
            }
        }
        /// <summary>
        /// Non-virtual entry point: when a derived class overrides Dispose(bool), that override is
        /// what runs here, followed by GC.SuppressFinalize.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Pairs a native container pointer with the property list it belongs to; it is the argument
    /// type of addAttachedProperties.
    /// </summary>
    internal class stl_set_for_ms_cpp
    {
        private unsafe NativeLayouts.ObjectContainer* my_array;
        private UniversalPropertyList dm_object;
        internal unsafe stl_set_for_ms_cpp(NativeLayouts.ObjectContainer* container, UniversalPropertyList dm_object)
        {
            // Both values are stored as given; the constructor checks neither for null.
            this.my_array = container;
            this.dm_object = dm_object;
        }
    }
    public class StorableObjectPropertyList : UniversalPropertyList
    {
        /// <summary>
        /// Hands the object to the base constructor; the parameterless constructor below relies on
        /// the base's parameterless one instead.
        /// </summary>
        public StorableObjectPropertyList(StorableObject obj) : base(obj)
        {
        }
        public StorableObjectPropertyList()
        {
        }
        /// <summary>
        /// Empty in this class. Being private, it does not replace the base's Destruct, which still
        /// runs through base.Dispose.
        /// </summary>
        private void Destruct()
        {
        }
        /// <summary>
        /// Also empty. this.FinalizeNative() in Dispose(bool) calls this method, while the base's
        /// FinalizeNative is reached only through base.Dispose(false).
        /// </summary>
        private void FinalizeNative()
        {
        }
        /// <summary>
        /// Each branch runs this class's cleanup, then the base cleanup with the same flag. The
        /// base call sits in finally, so it runs even if the first step throws. Trace for disposing
        /// true: Destruct runs, return begins, finally runs base.Dispose(true), and the method
        /// exits. The return keeps control out of the second try, which would otherwise also call
        /// base.Dispose(false) and clean the base twice.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destruct();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // Reached only when disposing is false: FinalizeNative runs first, then
            // base.Dispose(false).
            try
            {
                this.FinalizeNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }
        /// <summary>
        /// Indexed form of the PROPUSER_DBOBJECTID setter: it passes the index through to the
        /// three-argument setProp, while the property below uses the two-argument overload.
        /// </summary>
        [SpecialName]
        public void set_PROPUSER_DBOBJECTID(int index, PropertyValue pv)
        {
            this.setProp(Properties.StorableObject.PROPUSER_DBOBJECTID, index, pv);
        }
        /// <summary>
        /// Write-only: it has a set accessor and no get, so values assigned here cannot be read
        /// back through this property.
        /// </summary>
        public PropertyValue PROPUSER_DBOBJECTID
        {
            set
            {
                this.setProp(Properties.StorableObject.PROPUSER_DBOBJECTID, value);
            }
        }
        /// <summary>
        /// Indexed setter for PROPUSER_TEST, forwarding the index to the three-argument setProp
        /// like the method above.
        /// </summary>
        [SpecialName]
        public void set_PROPUSER_TEST(int index, PropertyValue pv)
        {
            this.setProp(Properties.StorableObject.PROPUSER_TEST, index, pv);
        }
        /// <summary>
        /// EditorBrowsableState.Never hides this from IntelliSense. Because Obsolete is given
        /// without the error flag, any use compiles with a warning rather than an error.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue PROPUSER_TEST
        {
            set
            {
                this.setProp(Properties.StorableObject.PROPUSER_TEST, value);
            }
        }
        /// <summary>
        /// Here the indexed method and the property both carry the hiding and obsolete attributes,
        /// so either form of the LASTAUTOMODIFICATIONTIME setter produces the warning.
        /// </summary>
        [SpecialName]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public void set_PROPUSER_LASTAUTOMODIFICATIONTIME(int index, PropertyValue pv)
        {
            this.setProp(Properties.StorableObject.PROPUSER_LASTAUTOMODIFICATIONTIME, index, pv);
        }
        /// <summary>
        /// Also write-only; it stores through the same two-argument setProp path as the other
        /// properties in this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property is for internal use only.")]
        public PropertyValue PROPUSER_LASTAUTOMODIFICATIONTIME
        {
            set
            {
                this.setProp(Properties.StorableObject.PROPUSER_LASTAUTOMODIFICATIONTIME, value);
            }
        }
    }
}
