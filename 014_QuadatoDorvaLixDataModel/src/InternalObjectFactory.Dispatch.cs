// The dispatch of InternalObjectFactory: the managed class of a native type id. The object is made
// with its parameterless constructor and then wraps the handle (setHandle), as the classes' own Create methods do.
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    public partial class InternalObjectFactory
    {
        /// <summary>The wrapper of the most derived managed class for the type id; a plain StorableObject for others.</summary>
        internal static unsafe StorableObject CreateStorableObject(BaseHandle* rhObject, ushort nTypeId)
        {
            // NewObject picks the managed class from the type id through s_classNames. An id
            // absent from the table, a class not found in this assembly, or an abstract class all
            // give a plain StorableObject, so the result is never null.
            StorableObject result = NewObject(nTypeId);
            // The handle is attached only after construction, because NewObject builds the object
            // without it. For an id mapped to Graphics.Line, for example, a Line is created first
            // and then receives rhObject.
            result.setHandle(rhObject);
            // The result is typed only as StorableObject, and the typed creators below narrow it
            // with as.
            return result;
        }

        /// <summary>
        /// Unlike the other creators, this overload reads the type id from the handle itself
        /// instead of taking one from the caller.
        /// </summary>
        internal static unsafe InterruptionPoint CreateInterruptionPoint(InterruptionPointHandle* rhObject)
        {
            // The check runs before the type id is read, so GetTypeId is only reached with a
            // handle that has passed through HandleFunctions_Check.
            HandleFunctions.HandleFunctions_Check(rhObject);
            // Both casts reinterpret the same pointer. The BaseHandle* argument selects the
            // (BaseHandle*, ushort) overload of CreateInterruptionPoint, not this one, so the call
            // does not recurse.
            return CreateInterruptionPoint((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Each typed creator builds through CreateStorableObject and narrows with as, which yields
        /// null when the object is not of the requested class. For example, a type id missing from
        /// s_classNames gives a plain StorableObject, so CreatePlacement returns null for it.
        /// </summary>
        internal static unsafe Placement CreatePlacement(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Placement;
        }

        /// <summary>
        /// If FunctionBase itself is abstract, its own id falls back to StorableObject and this
        /// returns null. Only ids whose found, non-abstract class derives from FunctionBase give a
        /// non-null result.
        /// </summary>
        internal static unsafe FunctionBase CreateFunctionBase(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as FunctionBase;
        }

        /// <summary>
        /// The class is chosen from nTypeId alone, never from the handle. Passing another class's
        /// id with a function handle builds a wrapper of that other class, and this returns null
        /// unless that class derives from Function.
        /// </summary>
        internal static unsafe Function CreateFunction(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as Function;
        }

        /// <summary>
        /// The Graphics. prefix is the Graphics namespace under the data model. It matches the
        /// table entries whose full names contain .Graphics., which GetType needs in order to find
        /// the class.
        /// </summary>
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

        /// <summary>
        /// Group has its own id in the table. Another id, such as DeviceGroup's, returns non-null
        /// here only if its class derives from Group.
        /// </summary>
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

        /// <summary>
        /// OptionBase, like FunctionBase, BarBase and TextBase, is listed in the table. If such a
        /// class is abstract, NewObject never creates it directly, and a non-null result needs a
        /// derived, non-abstract class.
        /// </summary>
        internal static unsafe OptionBase CreateOptionBase(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as OptionBase;
        }

        internal static unsafe PotentialDefinition CreatePotentialDefinition(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as PotentialDefinition;
        }

        /// <summary>
        /// Namespaced classes resolve only because the table stores full names. Assembly.GetType
        /// finds E3D.Function3D by its complete namespace-qualified name, and a bare class name
        /// would return null.
        /// </summary>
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

        /// <summary>
        /// This is the overload that the handle-only overload calls. An id whose class is not
        /// InterruptionPoint, or that falls back to StorableObject, gives null.
        /// </summary>
        internal static unsafe InterruptionPoint CreateInterruptionPoint(BaseHandle* rhObject, ushort nTypeId)
        {
            return CreateStorableObject(rhObject, nTypeId) as InterruptionPoint;
        }

        /// <summary>The managed class of each native type id, by its full name.</summary>
        private static readonly System.Collections.Generic.Dictionary<InternalTypeIds.TypeIds, string> s_classNames = new System.Collections.Generic.Dictionary<InternalTypeIds.TypeIds, string>
        {
            { InternalTypeIds.TypeIds.StorableObject, "Quadato.DorvaLix.DataModel.StorableObject" },
            { InternalTypeIds.TypeIds.Placement, "Quadato.DorvaLix.DataModel.Placement" },
            { InternalTypeIds.TypeIds.Group, "Quadato.DorvaLix.DataModel.Group" },
            { InternalTypeIds.TypeIds.SymbolVariant, "Quadato.DorvaLix.DataModel.MasterData.SymbolVariant" },
            { InternalTypeIds.TypeIds.Block, "Quadato.DorvaLix.DataModel.Block" },
            { InternalTypeIds.TypeIds.ViewPart, "Quadato.DorvaLix.DataModel.ViewPart" },
            { InternalTypeIds.TypeIds.GraphicalPlacement, "Quadato.DorvaLix.DataModel.Graphics.GraphicalPlacement" },
            { InternalTypeIds.TypeIds.PlcIO, "Quadato.DorvaLix.DataModel.PlcIO" },
            { InternalTypeIds.TypeIds.OptionBase, "Quadato.DorvaLix.DataModel.OptionBase" },
            { InternalTypeIds.TypeIds.Option, "Quadato.DorvaLix.DataModel.Option" },
            { InternalTypeIds.TypeIds.Shielding, "Quadato.DorvaLix.DataModel.Graphics.Shielding" },
            { InternalTypeIds.TypeIds.SymbolReference, "Quadato.DorvaLix.DataModel.SymbolReference" },
            { InternalTypeIds.TypeIds.SegmentPlacement, "Quadato.DorvaLix.DataModel.Planning.SegmentPlacement" },
            { InternalTypeIds.TypeIds.TextBase, "Quadato.DorvaLix.DataModel.Graphics.TextBase" },
            { InternalTypeIds.TypeIds.PropertyPlacement, "Quadato.DorvaLix.DataModel.Graphics.PropertyPlacement" },
            { InternalTypeIds.TypeIds.ContextPropertyPlacement, "Quadato.DorvaLix.DataModel.ContextPropertyPlacement" },
            { InternalTypeIds.TypeIds.FunctionBase, "Quadato.DorvaLix.DataModel.FunctionBase" },
            { InternalTypeIds.TypeIds.Function, "Quadato.DorvaLix.DataModel.Function" },
            { InternalTypeIds.TypeIds.Connection, "Quadato.DorvaLix.DataModel.Connection" },
            { InternalTypeIds.TypeIds.SymbolLibrary, "Quadato.DorvaLix.DataModel.MasterData.SymbolLibrary" },
            { InternalTypeIds.TypeIds.Placement3D, "Quadato.DorvaLix.DataModel.E3D.Placement3D" },
            { InternalTypeIds.TypeIds.Function3D, "Quadato.DorvaLix.DataModel.E3D.Function3D" },
            { InternalTypeIds.TypeIds.Drilling, "Quadato.DorvaLix.DataModel.E3D.Drilling" },
            { InternalTypeIds.TypeIds.DeviceGroup, "Quadato.DorvaLix.DataModel.DeviceGroup" },
            { InternalTypeIds.TypeIds.ReportBlockReference, "Quadato.DorvaLix.DataModel.ReportBlockReference" },
            { InternalTypeIds.TypeIds.Rectangle, "Quadato.DorvaLix.DataModel.Graphics.Rectangle" },
            { InternalTypeIds.TypeIds.Project, "Quadato.DorvaLix.DataModel.Project" },
            { InternalTypeIds.TypeIds.BusBarSystem, "Quadato.DorvaLix.DataModel.E3D.BusBarSystem" },
            { InternalTypeIds.TypeIds.DeviceListEntry, "Quadato.DorvaLix.DataModel.DeviceListEntry" },
            { InternalTypeIds.TypeIds.Arc, "Quadato.DorvaLix.DataModel.Graphics.Arc" },
            { InternalTypeIds.TypeIds.RoutingSegment, "Quadato.DorvaLix.DataModel.E3D.RoutingSegment" },
            { InternalTypeIds.TypeIds.BarBase, "Quadato.DorvaLix.DataModel.E3D.BarBase" },
            { InternalTypeIds.TypeIds.FunctionDefinition, "Quadato.DorvaLix.DataModel.FunctionDefinition" },
            { InternalTypeIds.TypeIds.ConnectionDefinitionPoint, "Quadato.DorvaLix.DataModel.ConnectionDefinitionPoint" },
            { InternalTypeIds.TypeIds.PlanningSegment, "Quadato.DorvaLix.DataModel.Planning.PlanningSegment" },
            { InternalTypeIds.TypeIds.StrandConnector, "Quadato.DorvaLix.DataModel.StrandConnector" },
            { InternalTypeIds.TypeIds.ViewPlacement, "Quadato.DorvaLix.DataModel.Graphics.ViewPlacement" },
            { InternalTypeIds.TypeIds.Text, "Quadato.DorvaLix.DataModel.Graphics.Text" },
            { InternalTypeIds.TypeIds.Line, "Quadato.DorvaLix.DataModel.Graphics.Line" },
            { InternalTypeIds.TypeIds.TopologyLine, "Quadato.DorvaLix.DataModel.Graphics.TopologyLine" },
            { InternalTypeIds.TypeIds.Plane, "Quadato.DorvaLix.DataModel.E3D.Plane" },
            { InternalTypeIds.TypeIds.MergedConnection, "Quadato.DorvaLix.DataModel.MergedConnection" },
            { InternalTypeIds.TypeIds.DocumentBase, "Quadato.DorvaLix.DataModel.DocumentBase" },
            { InternalTypeIds.TypeIds.PlotFrame, "Quadato.DorvaLix.DataModel.MasterData.PlotFrame" },
            { InternalTypeIds.TypeIds.HyperLink, "Quadato.DorvaLix.DataModel.Graphics.HyperLink" },
            { InternalTypeIds.TypeIds.InterruptionPoint, "Quadato.DorvaLix.DataModel.InterruptionPoint" },
            { InternalTypeIds.TypeIds.CopperBundle, "Quadato.DorvaLix.DataModel.E3D.CopperBundle" },
            { InternalTypeIds.TypeIds.LocationBox, "Quadato.DorvaLix.DataModel.LocationBox" },
            { InternalTypeIds.TypeIds.Connection3D, "Quadato.DorvaLix.DataModel.E3D.Connection3D" },
            { InternalTypeIds.TypeIds.DimensionGroup, "Quadato.DorvaLix.DataModel.DimensionGroup" },
            { InternalTypeIds.TypeIds.LockedMountingArea, "Quadato.DorvaLix.DataModel.Graphics.LockedMountingArea" },
            { InternalTypeIds.TypeIds.PolyLine, "Quadato.DorvaLix.DataModel.Graphics.PolyLine" },
            { InternalTypeIds.TypeIds.Spline, "Quadato.DorvaLix.DataModel.Graphics.Spline" },
            { InternalTypeIds.TypeIds.MountingPanel, "Quadato.DorvaLix.DataModel.E3D.MountingPanel" },
            { InternalTypeIds.TypeIds.Symbol, "Quadato.DorvaLix.DataModel.MasterData.Symbol" },
            { InternalTypeIds.TypeIds.Page, "Quadato.DorvaLix.DataModel.Page" },
            { InternalTypeIds.TypeIds.MergedFunction, "Quadato.DorvaLix.DataModel.MergedFunction" },
            { InternalTypeIds.TypeIds.TerminalStrip, "Quadato.DorvaLix.DataModel.EObjects.TerminalStrip" },
            { InternalTypeIds.TypeIds.SegmentDefinition, "Quadato.DorvaLix.DataModel.Planning.SegmentDefinition" },
            { InternalTypeIds.TypeIds.Image, "Quadato.DorvaLix.DataModel.Graphics.Image" },
            { InternalTypeIds.TypeIds.PlaceHolder3D, "Quadato.DorvaLix.DataModel.E3D.PlaceHolder3D" },
            { InternalTypeIds.TypeIds.PlaceHolder, "Quadato.DorvaLix.DataModel.Graphics.PlaceHolder" },
            { InternalTypeIds.TypeIds.MacroBox, "Quadato.DorvaLix.DataModel.MacroBox" },
            { InternalTypeIds.TypeIds.Cable, "Quadato.DorvaLix.DataModel.EObjects.Cable" },
            { InternalTypeIds.TypeIds.PotentialDefinition, "Quadato.DorvaLix.DataModel.PotentialDefinition" },
            { InternalTypeIds.TypeIds.NetDefinitionPoint, "Quadato.DorvaLix.DataModel.NetDefinitionPoint" },
            { InternalTypeIds.TypeIds.Area, "Quadato.DorvaLix.DataModel.E3D.Area" },
            { InternalTypeIds.TypeIds.Article, "Quadato.DorvaLix.DataModel.Article" },
            { InternalTypeIds.TypeIds.RoutingAccessory, "Quadato.DorvaLix.DataModel.E3D.RoutingAccessory" },
            { InternalTypeIds.TypeIds.RoutingSpline, "Quadato.DorvaLix.DataModel.E3D.RoutingSpline" },
            { InternalTypeIds.TypeIds.DimensionCircle, "Quadato.DorvaLix.DataModel.Graphics.DimensionCircle" },
            { InternalTypeIds.TypeIds.ArticleReference, "Quadato.DorvaLix.DataModel.ArticleReference" },
            { InternalTypeIds.TypeIds.ContextPropertyPlacement3D, "Quadato.DorvaLix.DataModel.E3D.ContextPropertyPlacement3D" },
            { InternalTypeIds.TypeIds.Component, "Quadato.DorvaLix.DataModel.E3D.Component" },
            { InternalTypeIds.TypeIds.PipingDefinition, "Quadato.DorvaLix.DataModel.PipingDefinition" },
            { InternalTypeIds.TypeIds.BusBar, "Quadato.DorvaLix.DataModel.E3D.BusBar" },
            { InternalTypeIds.TypeIds.DynamicConnectionLine, "Quadato.DorvaLix.DataModel.DynamicConnectionLine" },
            { InternalTypeIds.TypeIds.RoutingHose, "Quadato.DorvaLix.DataModel.E3D.RoutingHose" },
            { InternalTypeIds.TypeIds.OptionFragment, "Quadato.DorvaLix.DataModel.OptionFragment" },
            { InternalTypeIds.TypeIds.PlaceHolderText, "Quadato.DorvaLix.DataModel.PlaceHolderText" },
            { InternalTypeIds.TypeIds.Location, "Quadato.DorvaLix.DataModel.Location" },
            { InternalTypeIds.TypeIds.Comment, "Quadato.DorvaLix.DataModel.Graphics.Comment" },
            { InternalTypeIds.TypeIds.StrandInterConnector, "Quadato.DorvaLix.DataModel.StrandInterConnector" },
            { InternalTypeIds.TypeIds.PathText, "Quadato.DorvaLix.DataModel.Graphics.PathText" },
            { InternalTypeIds.TypeIds.Duct, "Quadato.DorvaLix.DataModel.E3D.Duct" },
            { InternalTypeIds.TypeIds.DimensionItem, "Quadato.DorvaLix.DataModel.Graphics.DimensionItem" },
            { InternalTypeIds.TypeIds.PlugStrip, "Quadato.DorvaLix.DataModel.EObjects.PlugStrip" },
            { InternalTypeIds.TypeIds.FunctionDefinitionLibrary, "Quadato.DorvaLix.DataModel.MasterData.FunctionDefinitionLibrary" },
            { InternalTypeIds.TypeIds.InstallationSpace, "Quadato.DorvaLix.DataModel.E3D.InstallationSpace" },
            { InternalTypeIds.TypeIds.OptionGroup, "Quadato.DorvaLix.DataModel.OptionGroup" },
            { InternalTypeIds.TypeIds.Cabinet, "Quadato.DorvaLix.DataModel.E3D.Cabinet" },
            { InternalTypeIds.TypeIds.DeletedObjectInfo, "Quadato.DorvaLix.DataModel.DeletedObjectInfo" },
            { InternalTypeIds.TypeIds.MountingRail, "Quadato.DorvaLix.DataModel.E3D.MountingRail" },
            { InternalTypeIds.TypeIds.MergedArticleReference, "Quadato.DorvaLix.DataModel.MergedArticleReference" },
            { InternalTypeIds.TypeIds.MateEntry, "Quadato.DorvaLix.DataModel.E3D.MateEntry" },
            { InternalTypeIds.TypeIds.ConnectionPointsInfo, "Quadato.DorvaLix.DataModel.ConnectionPointsInfo" },
            { InternalTypeIds.TypeIds.RoutedConnection, "Quadato.DorvaLix.DataModel.Topology.RoutedConnection" },
        };

        /// <summary>
        /// A new, empty object of the managed class of the type id (its parameterless constructor; a class whose only
        /// constructor takes a handle is made with its fields at their defaults); a plain StorableObject for a type id
        /// without a class of its own, or whose class is not in this assembly.
        /// </summary>
        private static StorableObject NewObject(ushort nTypeId)
        {
            // TryGetValue fills this, and on a miss GetType is never called and type becomes null.
            string strClass;
            // Any ushort casts to the enum even if it is not a declared member, so an unknown id
            // simply misses the table. Assembly.GetType searches only this assembly by full name
            // and returns null when nothing matches. The table is a static readonly collection
            // initializer, so a duplicate key would make Add throw during type initialization.
            System.Type type = s_classNames.TryGetValue((InternalTypeIds.TypeIds)nTypeId, out strClass) ? typeof(InternalObjectFactory).Assembly.GetType(strClass) : null;
            // An abstract class cannot be instantiated by either path below, so it takes the same
            // fallback as an id with no class.
            if (type == null || type.IsAbstract)
            {
                return new StorableObject();
            }
            // This looks for a parameterless instance constructor of any visibility. The null
            // binder and null modifiers keep the default matching rules.
            if (type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null) == null)
            {
                // GetUninitializedObject runs no constructor and no field initializers, so every
                // field is zero, false or null until setHandle runs. The cast throws
                // InvalidCastException if the class does not derive from StorableObject.
                return (StorableObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            }
            // The true argument lets Activator use a non-public constructor found above. An
            // exception thrown inside that constructor reaches the caller wrapped in a
            // TargetInvocationException.
            return (StorableObject)System.Activator.CreateInstance(type, true);
        }
    }
}
