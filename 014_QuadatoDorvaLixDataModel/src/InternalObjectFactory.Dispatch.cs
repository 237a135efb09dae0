// The dispatch of InternalObjectFactory that no file holds: the managed class of a native type id. The object is made
// with its parameterless constructor and then wraps the handle (setHandle), as the classes' own Create methods do.
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    public partial class InternalObjectFactory
    {
        /// <summary>The wrapper of the most derived managed class for the type id; a plain StorableObject for others.</summary>
        internal static unsafe StorableObject CreateStorableObject(BaseHandle* rhObject, ushort nTypeId)
        {
            StorableObject result = NewObject(nTypeId);
            result.setHandle(rhObject);
            return result;
        }

        internal static unsafe InterruptionPoint CreateInterruptionPoint(InterruptionPointHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateInterruptionPoint((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        internal static unsafe Placement CreatePlacement(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Placement;
        }

        internal static unsafe FunctionBase CreateFunctionBase(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as FunctionBase;
        }

        internal static unsafe Function CreateFunction(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Function;
        }

        internal static unsafe Graphics.GraphicalPlacement CreateGraphicalPlacement(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Graphics.GraphicalPlacement;
        }

        internal static unsafe Graphics.TextBase CreateTextBase(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Graphics.TextBase;
        }

        internal static unsafe Graphics.PropertyPlacement CreatePropertyPlacement(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Graphics.PropertyPlacement;
        }

        internal static unsafe Group CreateGroup(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Group;
        }

        internal static unsafe Graphics.Line CreateLine(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Graphics.Line;
        }

        internal static unsafe SymbolReference CreateSymbolReference(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as SymbolReference;
        }

        internal static unsafe Graphics.Text CreateText(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Graphics.Text;
        }

        internal static unsafe Graphics.Rectangle CreateRectangle(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Graphics.Rectangle;
        }

        internal static unsafe Connection CreateConnection(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Connection;
        }

        internal static unsafe OptionBase CreateOptionBase(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as OptionBase;
        }

        internal static unsafe PotentialDefinition CreatePotentialDefinition(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as PotentialDefinition;
        }

        internal static unsafe E3D.Function3D CreateFunction3D(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as E3D.Function3D;
        }

        internal static unsafe E3D.Placement3D CreatePlacement3D(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as E3D.Placement3D;
        }

        internal static unsafe E3D.BarBase CreateBarBase(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as E3D.BarBase;
        }

        internal static unsafe Planning.PlanningSegment CreatePlanningSegment(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Planning.PlanningSegment;
        }

        internal static unsafe InterruptionPoint CreateInterruptionPoint(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as InterruptionPoint;
        }

        private static StorableObject NewObject(ushort nTypeId)
        {
            switch ((InternalTypeIds.TypeIds)nTypeId)
            {
                case InternalTypeIds.TypeIds.StorableObject:
                    return new Quadato.DorvaLix.DataModel.StorableObject();
                case InternalTypeIds.TypeIds.Placement:
                    return new Quadato.DorvaLix.DataModel.Placement();
                case InternalTypeIds.TypeIds.Group:
                    return new Quadato.DorvaLix.DataModel.Group();
                case InternalTypeIds.TypeIds.SymbolVariant:
                    return new Quadato.DorvaLix.DataModel.MasterData.SymbolVariant();
                case InternalTypeIds.TypeIds.Block:
                    return new Quadato.DorvaLix.DataModel.Block();
                case InternalTypeIds.TypeIds.ViewPart:
                    return new Quadato.DorvaLix.DataModel.ViewPart();
                case InternalTypeIds.TypeIds.GraphicalPlacement:
                    return new Quadato.DorvaLix.DataModel.Graphics.GraphicalPlacement();
                case InternalTypeIds.TypeIds.PlcIO:
                    return new Quadato.DorvaLix.DataModel.PlcIO();
                case InternalTypeIds.TypeIds.OptionBase:
                    return new Quadato.DorvaLix.DataModel.OptionBase();
                case InternalTypeIds.TypeIds.Option:
                    return new Quadato.DorvaLix.DataModel.Option();
                case InternalTypeIds.TypeIds.Shielding:
                    return new Quadato.DorvaLix.DataModel.Graphics.Shielding();
                case InternalTypeIds.TypeIds.SymbolReference:
                    return new Quadato.DorvaLix.DataModel.SymbolReference();
                case InternalTypeIds.TypeIds.SegmentPlacement:
                    return new Quadato.DorvaLix.DataModel.Planning.SegmentPlacement();
                case InternalTypeIds.TypeIds.TextBase:
                    return new Quadato.DorvaLix.DataModel.Graphics.TextBase();
                case InternalTypeIds.TypeIds.PropertyPlacement:
                    return new Quadato.DorvaLix.DataModel.Graphics.PropertyPlacement();
                case InternalTypeIds.TypeIds.ContextPropertyPlacement:
                    return new Quadato.DorvaLix.DataModel.ContextPropertyPlacement();
                case InternalTypeIds.TypeIds.FunctionBase:
                    return new Quadato.DorvaLix.DataModel.FunctionBase();
                case InternalTypeIds.TypeIds.Function:
                    return new Quadato.DorvaLix.DataModel.Function();
                case InternalTypeIds.TypeIds.Connection:
                    return new Quadato.DorvaLix.DataModel.Connection();
                case InternalTypeIds.TypeIds.SymbolLibrary:
                    return new Quadato.DorvaLix.DataModel.MasterData.SymbolLibrary();
                case InternalTypeIds.TypeIds.Placement3D:
                    return new Quadato.DorvaLix.DataModel.E3D.Placement3D();
                case InternalTypeIds.TypeIds.Function3D:
                    return new Quadato.DorvaLix.DataModel.E3D.Function3D();
                case InternalTypeIds.TypeIds.Drilling:
                    return new Quadato.DorvaLix.DataModel.E3D.Drilling();
                case InternalTypeIds.TypeIds.DeviceGroup:
                    return new Quadato.DorvaLix.DataModel.DeviceGroup();
                case InternalTypeIds.TypeIds.ReportBlockReference:
                    return new Quadato.DorvaLix.DataModel.ReportBlockReference();
                case InternalTypeIds.TypeIds.Rectangle:
                    return new Quadato.DorvaLix.DataModel.Graphics.Rectangle();
                case InternalTypeIds.TypeIds.Project:
                    return new Quadato.DorvaLix.DataModel.Project();
                case InternalTypeIds.TypeIds.BusBarSystem:
                    return new Quadato.DorvaLix.DataModel.E3D.BusBarSystem();
                case InternalTypeIds.TypeIds.Arc:
                    return new Quadato.DorvaLix.DataModel.Graphics.Arc();
                case InternalTypeIds.TypeIds.RoutingSegment:
                    return new Quadato.DorvaLix.DataModel.E3D.RoutingSegment();
                case InternalTypeIds.TypeIds.BarBase:
                    return new Quadato.DorvaLix.DataModel.E3D.BarBase();
                case InternalTypeIds.TypeIds.FunctionDefinition:
                    return new Quadato.DorvaLix.DataModel.FunctionDefinition();
                case InternalTypeIds.TypeIds.ConnectionDefinitionPoint:
                    return new Quadato.DorvaLix.DataModel.ConnectionDefinitionPoint();
                case InternalTypeIds.TypeIds.PlanningSegment:
                    return new Quadato.DorvaLix.DataModel.Planning.PlanningSegment();
                case InternalTypeIds.TypeIds.StrandConnector:
                    return new Quadato.DorvaLix.DataModel.StrandConnector();
                case InternalTypeIds.TypeIds.ViewPlacement:
                    return new Quadato.DorvaLix.DataModel.Graphics.ViewPlacement();
                case InternalTypeIds.TypeIds.Text:
                    return new Quadato.DorvaLix.DataModel.Graphics.Text();
                case InternalTypeIds.TypeIds.Line:
                    return new Quadato.DorvaLix.DataModel.Graphics.Line();
                case InternalTypeIds.TypeIds.TopologyLine:
                    return new Quadato.DorvaLix.DataModel.Graphics.TopologyLine();
                case InternalTypeIds.TypeIds.Plane:
                    return new Quadato.DorvaLix.DataModel.E3D.Plane();
                case InternalTypeIds.TypeIds.MergedConnection:
                    return new Quadato.DorvaLix.DataModel.MergedConnection();
                case InternalTypeIds.TypeIds.DocumentBase:
                    return new Quadato.DorvaLix.DataModel.DocumentBase();
                case InternalTypeIds.TypeIds.PlotFrame:
                    return new Quadato.DorvaLix.DataModel.MasterData.PlotFrame();
                case InternalTypeIds.TypeIds.HyperLink:
                    return new Quadato.DorvaLix.DataModel.Graphics.HyperLink();
                case InternalTypeIds.TypeIds.InterruptionPoint:
                    return new Quadato.DorvaLix.DataModel.InterruptionPoint();
                case InternalTypeIds.TypeIds.CopperBundle:
                    return new Quadato.DorvaLix.DataModel.E3D.CopperBundle();
                case InternalTypeIds.TypeIds.LocationBox:
                    return new Quadato.DorvaLix.DataModel.LocationBox();
                case InternalTypeIds.TypeIds.Connection3D:
                    return new Quadato.DorvaLix.DataModel.E3D.Connection3D();
                case InternalTypeIds.TypeIds.DimensionGroup:
                    return new Quadato.DorvaLix.DataModel.DimensionGroup();
                case InternalTypeIds.TypeIds.LockedMountingArea:
                    return new Quadato.DorvaLix.DataModel.Graphics.LockedMountingArea();
                case InternalTypeIds.TypeIds.PolyLine:
                    return new Quadato.DorvaLix.DataModel.Graphics.PolyLine();
                case InternalTypeIds.TypeIds.Spline:
                    return new Quadato.DorvaLix.DataModel.Graphics.Spline();
                case InternalTypeIds.TypeIds.MountingPanel:
                    return new Quadato.DorvaLix.DataModel.E3D.MountingPanel();
                case InternalTypeIds.TypeIds.Symbol:
                    return new Quadato.DorvaLix.DataModel.MasterData.Symbol();
                case InternalTypeIds.TypeIds.Page:
                    return new Quadato.DorvaLix.DataModel.Page();
                case InternalTypeIds.TypeIds.MergedFunction:
                    return new Quadato.DorvaLix.DataModel.MergedFunction();
                case InternalTypeIds.TypeIds.TerminalStrip:
                    return new Quadato.DorvaLix.DataModel.EObjects.TerminalStrip();
                case InternalTypeIds.TypeIds.SegmentDefinition:
                    return new Quadato.DorvaLix.DataModel.Planning.SegmentDefinition();
                case InternalTypeIds.TypeIds.Image:
                    return new Quadato.DorvaLix.DataModel.Graphics.Image();
                case InternalTypeIds.TypeIds.PlaceHolder3D:
                    return new Quadato.DorvaLix.DataModel.E3D.PlaceHolder3D();
                case InternalTypeIds.TypeIds.PlaceHolder:
                    return new Quadato.DorvaLix.DataModel.Graphics.PlaceHolder();
                case InternalTypeIds.TypeIds.MacroBox:
                    return new Quadato.DorvaLix.DataModel.MacroBox();
                case InternalTypeIds.TypeIds.Cable:
                    return new Quadato.DorvaLix.DataModel.EObjects.Cable();
                case InternalTypeIds.TypeIds.PotentialDefinition:
                    return new Quadato.DorvaLix.DataModel.PotentialDefinition();
                case InternalTypeIds.TypeIds.NetDefinitionPoint:
                    return new Quadato.DorvaLix.DataModel.NetDefinitionPoint();
                case InternalTypeIds.TypeIds.Area:
                    return new Quadato.DorvaLix.DataModel.E3D.Area();
                case InternalTypeIds.TypeIds.Article:
                    return new Quadato.DorvaLix.DataModel.Article();
                case InternalTypeIds.TypeIds.RoutingAccessory:
                    return new Quadato.DorvaLix.DataModel.E3D.RoutingAccessory();
                case InternalTypeIds.TypeIds.RoutingSpline:
                    return new Quadato.DorvaLix.DataModel.E3D.RoutingSpline();
                case InternalTypeIds.TypeIds.DimensionCircle:
                    return new Quadato.DorvaLix.DataModel.Graphics.DimensionCircle();
                case InternalTypeIds.TypeIds.ArticleReference:
                    return new Quadato.DorvaLix.DataModel.ArticleReference();
                case InternalTypeIds.TypeIds.ContextPropertyPlacement3D:
                    return new Quadato.DorvaLix.DataModel.E3D.ContextPropertyPlacement3D();
                case InternalTypeIds.TypeIds.Component:
                    return new Quadato.DorvaLix.DataModel.E3D.Component();
                case InternalTypeIds.TypeIds.PipingDefinition:
                    return new Quadato.DorvaLix.DataModel.PipingDefinition();
                case InternalTypeIds.TypeIds.BusBar:
                    return new Quadato.DorvaLix.DataModel.E3D.BusBar();
                case InternalTypeIds.TypeIds.DynamicConnectionLine:
                    return new Quadato.DorvaLix.DataModel.DynamicConnectionLine();
                case InternalTypeIds.TypeIds.RoutingHose:
                    return new Quadato.DorvaLix.DataModel.E3D.RoutingHose();
                case InternalTypeIds.TypeIds.OptionFragment:
                    return new Quadato.DorvaLix.DataModel.OptionFragment();
                case InternalTypeIds.TypeIds.PlaceHolderText:
                    return new Quadato.DorvaLix.DataModel.PlaceHolderText();
                case InternalTypeIds.TypeIds.Location:
                    return new Quadato.DorvaLix.DataModel.Location();
                case InternalTypeIds.TypeIds.Comment:
                    return new Quadato.DorvaLix.DataModel.Graphics.Comment();
                case InternalTypeIds.TypeIds.StrandInterConnector:
                    return new Quadato.DorvaLix.DataModel.StrandInterConnector();
                case InternalTypeIds.TypeIds.PathText:
                    return new Quadato.DorvaLix.DataModel.Graphics.PathText();
                case InternalTypeIds.TypeIds.Duct:
                    return new Quadato.DorvaLix.DataModel.E3D.Duct();
                case InternalTypeIds.TypeIds.DimensionItem:
                    return new Quadato.DorvaLix.DataModel.Graphics.DimensionItem();
                case InternalTypeIds.TypeIds.PlugStrip:
                    return new Quadato.DorvaLix.DataModel.EObjects.PlugStrip();
                case InternalTypeIds.TypeIds.FunctionDefinitionLibrary:
                    return new Quadato.DorvaLix.DataModel.MasterData.FunctionDefinitionLibrary();
                case InternalTypeIds.TypeIds.InstallationSpace:
                    return new Quadato.DorvaLix.DataModel.E3D.InstallationSpace();
                case InternalTypeIds.TypeIds.OptionGroup:
                    return new Quadato.DorvaLix.DataModel.OptionGroup();
                case InternalTypeIds.TypeIds.Cabinet:
                    return new Quadato.DorvaLix.DataModel.E3D.Cabinet();
                case InternalTypeIds.TypeIds.DeletedObjectInfo:
                    return new Quadato.DorvaLix.DataModel.DeletedObjectInfo();
                case InternalTypeIds.TypeIds.MountingRail:
                    return new Quadato.DorvaLix.DataModel.E3D.MountingRail();
                case InternalTypeIds.TypeIds.MergedArticleReference:
                    return new Quadato.DorvaLix.DataModel.MergedArticleReference();
                case InternalTypeIds.TypeIds.MateEntry:
                    return new Quadato.DorvaLix.DataModel.E3D.MateEntry();
                case InternalTypeIds.TypeIds.ConnectionPointsInfo:
                    return new Quadato.DorvaLix.DataModel.ConnectionPointsInfo();
                default:
                    return new StorableObject();
            }
        }
    }
}
