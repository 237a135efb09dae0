/*
 * Turns native object handles into managed data model objects. Each public method except the
 * interruption point overload first passes the handle to HandleFunctions_Check. It then reads the
 * handle's type id through a DMHandleBase cast. Finally it hands the handle, cast to BaseHandle,
 * plus that id to a two-argument method of the matching name. The Create methods return the new
 * object. The CreateHighestObjectFromHandle overloads write it into a ref parameter and are chosen
 * by the handle's pointer type.
 */
using System.ComponentModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// <para>Creates the managed data model objects for native object handles.</para>
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class InternalObjectFactory
    {
        /// <summary>
        /// Nothing outside can create an instance, so the type is used only through its static
        /// members.
        /// </summary>
        private InternalObjectFactory()
        {
        }

        /// <summary>
        /// This is the most general Create entry: the handle is already a BaseHandle, so it reaches
        /// the overload without a cast.
        /// </summary>
        public static unsafe StorableObject CreateStorableObject(BaseHandle* rhObject)
        {
            // The check runs before the type-id read, so the id is only taken from a handle that
            // passed it.
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateStorableObject(rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe Placement CreatePlacement(DmgInstanceHandle* rhObject)
        {
            // Check takes the typed handle as it is; only the overload call needs the BaseHandle
            // cast.
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreatePlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Function base handles follow the same sequence: check, read the id, forward.
        /// </summary>
        public static unsafe FunctionBase CreateFunctionBase(FunctionBaseHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateFunctionBase((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Function handles follow the same path and end in the two-argument CreateFunction.
        /// </summary>
        public static unsafe Function CreateFunction(DMFunctionHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateFunction((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Placeholder handle variant. Overload resolution on the pointer type picks this method or
        /// the visible-instance one below, and both forward to the same two-argument
        /// CreateGraphicalPlacement.
        /// </summary>
        public static unsafe Graphics.GraphicalPlacement CreateGraphicalPlacement(DMPlaceHolderHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateGraphicalPlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Visible-instance handle variant of the method above, with identical steps.
        /// </summary>
        public static unsafe Graphics.GraphicalPlacement CreateGraphicalPlacement(DmgVisibleInstanceHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateGraphicalPlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Base text handles are forwarded to the two-argument CreateTextBase.
        /// </summary>
        public static unsafe Graphics.TextBase CreateTextBase(DmgBaseTextHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateTextBase((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Property instance handles yield a PropertyPlacement through the same sequence.
        /// </summary>
        public static unsafe Graphics.PropertyPlacement CreatePropertyPlacement(DmgPropertyInstanceHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreatePropertyPlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe Group CreateGroup(DmgGroupHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateGroup((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Line handles are forwarded to the two-argument CreateLine.
        /// </summary>
        public static unsafe Graphics.Line CreateLine(DmgLineHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateLine((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe SymbolReference CreateSymbolReference(SymbolReferenceHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateSymbolReference((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe Graphics.Text CreateText(DmgTextHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateText((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Rectangle handles are forwarded to the two-argument CreateRectangle.
        /// </summary>
        public static unsafe Graphics.Rectangle CreateRectangle(DmgRectangleHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateRectangle((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// The ref overload for ConnectionHandle further down repeats these same steps.
        /// </summary>
        public static unsafe Connection CreateConnection(ConnectionHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateConnection((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe OptionBase CreateOptionBase(DMOptionBaseHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateOptionBase((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe PotentialDefinition CreatePotentialDefinition(PotentialDefinitionHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreatePotentialDefinition((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// The 3D and planning Create methods take a plain BaseHandle, so no cast is needed before
        /// the overload call.
        /// </summary>
        public static unsafe E3D.Function3D CreateFunction3D(BaseHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateFunction3D(rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe E3D.Placement3D CreatePlacement3D(BaseHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreatePlacement3D(rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe E3D.BarBase CreateBarBase(BaseHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreateBarBase(rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe Planning.PlanningSegment CreatePlanningSegment(BaseHandle* rhObject)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            return CreatePlanningSegment(rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Each ref overload overwrites result with the new object and returns nothing. The
        /// handle's pointer type selects the overload, and the ref variable's declared type must
        /// match the parameter exactly.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(ConnectionHandle* rhObject, ref Connection result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateConnection((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// A DMCabBaseHandle yields a Function3D, and here the handle is cast to BaseHandle before
        /// Check as well.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(DMCabBaseHandle* rhObject, ref E3D.Function3D result)
        {
            HandleFunctions.HandleFunctions_Check((BaseHandle*)rhObject);
            result = CreateFunction3D((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// A DMFunction3DHandle yields a Placement3D, not a Function3D; the handle is cast to
        /// BaseHandle for Check here too.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(DMFunction3DHandle* rhObject, ref E3D.Placement3D result)
        {
            HandleFunctions.HandleFunctions_Check((BaseHandle*)rhObject);
            result = CreatePlacement3D((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe void CreateHighestObjectFromHandle(DMOptionBaseHandle* rhObject, ref OptionBase result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateOptionBase((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// This is the only overload with no Check or type-id read of its own: the typed handle
        /// goes straight to CreateInterruptionPoint.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(InterruptionPointHandle* rhObject, ref InterruptionPoint result)
        {
            result = CreateInterruptionPoint(rhObject);
        }

        public static unsafe void CreateHighestObjectFromHandle(DmgRectangleHandle* rhObject, ref Graphics.Rectangle result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateRectangle((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// A DmgTextHandle gives a Text, while the DmgBaseTextHandle overload below gives a
        /// TextBase.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(DmgTextHandle* rhObject, ref Graphics.Text result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateText((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe void CreateHighestObjectFromHandle(SymbolReferenceHandle* rhObject, ref SymbolReference result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateSymbolReference((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe void CreateHighestObjectFromHandle(DmgGroupHandle* rhObject, ref Group result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateGroup((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe void CreateHighestObjectFromHandle(DmgPropertyInstanceHandle* rhObject, ref Graphics.PropertyPlacement result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreatePropertyPlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe void CreateHighestObjectFromHandle(DmgBaseTextHandle* rhObject, ref Graphics.TextBase result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateTextBase((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Writes a GraphicalPlacement built by the same two-argument method that
        /// CreateGraphicalPlacement uses.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(DmgVisibleInstanceHandle* rhObject, ref Graphics.GraphicalPlacement result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateGraphicalPlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Function handles mirror CreateFunction but deliver the object through result.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(DMFunctionHandle* rhObject, ref Function result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateFunction((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        public static unsafe void CreateHighestObjectFromHandle(FunctionBaseHandle* rhObject, ref FunctionBase result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateFunctionBase((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Placement handles mirror CreatePlacement but deliver the object through result.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(DmgInstanceHandle* rhObject, ref Placement result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreatePlacement((BaseHandle*)rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }

        /// <summary>
        /// Most general ref overload, for a caller holding only a BaseHandle and a StorableObject
        /// variable.
        /// </summary>
        public static unsafe void CreateHighestObjectFromHandle(BaseHandle* rhObject, ref StorableObject result)
        {
            HandleFunctions.HandleFunctions_Check(rhObject);
            result = CreateStorableObject(rhObject, HandleFunctions.HandleFunctions_GetTypeId((DMHandleBase*)rhObject));
        }
    }
}
