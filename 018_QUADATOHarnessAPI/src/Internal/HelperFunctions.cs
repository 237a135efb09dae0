/*
 * Internal helpers for the API layer. They create and wire graphics controls for organizers and
 * move renderables from an organizer's RenderableRoot into a control's scene. They also set nested
 * members by reflection, register two IoC services, convert between FlexLocation and the API
 * alignment enum, run a 2D print command and build save paths. SetupOffscreenScene reads the
 * organizer, gets a control through GetNewGraphicsControl, which picks the control type through
 * OrganizerToGraphicType, and moves the renderables into it. AddRenderablesToScene does the same
 * move into an organizer's existing CurrentView. Both moves set RenderableRoot to null afterwards,
 * so a repeated call finds nothing to move.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Internal
{
    internal static class HelperFunctions
    {
        /// <summary>
        /// Gets a Direct3D control of the requested type from the GraphicCtrlLoader singleton. For
        /// a GraphicsControl_New it shares a designer's LoadingContext and sets its quality to
        /// Best, then calls ForceInit before any camera is attached. The organizer's Camera object
        /// itself is assigned to the control and pointed back at it.
        /// </summary>
        internal static IGraphicsControl GetNewGraphicsControl(GRAPHIC_CONTROL_TYPE controlType, FlexBaseOrganizer targetOrganizer)
        {
            DriverType DriverType = DriverType.Direct3D;
            IGraphicsControl gControl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl(controlType, DriverType);
            if (gControl is GraphicsControl_New gControlBase)
            {
                if (targetOrganizer is FlexBaseDesigner designer)
                {
                    gControlBase.LoadingContext = designer.LoadingContext;
                    gControlBase.LoadingContext.DisposeItems = true;
                }
            }
            // Tests the same type as the check above, but independently of the organizer, so
            // quality is set for every GraphicsControl_New, designer or not.
            if (gControl is GraphicsControl_New gControlNew)
            {
                gControlNew.Quality = Quality.Best;
            }
            gControl.ForceInit();
            // A null organizer, or one without a camera, leaves the control with whatever camera
            // it has after ForceInit.
            if (targetOrganizer?.Camera != null)
            {
                gControl.Camera = targetOrganizer.Camera;
                gControl.Camera.GraphicControl = gControl;
                gControl.UpdateCamera(false, true, true);
            }
            return gControl;
        }

        /// <summary>
        /// Full data is read when CanRead allows it. A control is created and filled only when the
        /// organizer is opened, has no real view (CurrentView is null or an EmptyGraphicsControl)
        /// and has a CompatibilityVersion below 4.0. For example, version 3.5 gets a new control,
        /// but 4.0 does not, because Version(4,0) &lt; Version(4,0) is false. In every other case
        /// only the read happens.
        /// </summary>
        public static void SetupOffscreenScene(FlexBaseOrganizer organizer)
        {
            if (organizer.CanRead(DataReaderRequest.Full))
            {
                organizer.Read(DataReaderRequest.Full);
            }
            if (organizer.IsOpened)
            {
                if (organizer.CurrentView == null || organizer.CurrentView is EmptyGraphicsControl)
                {
                    if (organizer.CompatibilityVersion < new Version(4, 0))
                    {
                        organizer.CurrentView = GetNewGraphicsControl(organizer);
                        IGraphicsControl graphicsControl = organizer.CurrentView;
                        if (organizer != null && graphicsControl != null)
                        {
                            if (organizer.RenderableRoot != null)
                            {
                                // The global Process_Dirty flag is off while the children are
                                // added and is switched back on once the move is done.
                                RenderableConfig.Process_Dirty = false;
                                IRenderable scene = graphicsControl.Scene;
                                foreach (IRenderable item in organizer.RenderableRoot.Children)
                                {
                                    scene.Add(item);
                                }
                                // With RenderableRoot set to null, a later AddRenderablesToScene
                                // call on this organizer skips the move.
                                organizer.RenderableRoot = null;
                                RenderableConfig.Process_Dirty = true;
                            }
                            // GraphicsControl_New refreshes through UpdateScene(true); any other
                            // control updates its scene and then forces a drawing update.
                            if (graphicsControl is GraphicsControl_New control_New)
                            {
                                control_New.UpdateScene(true);
                            }
                            else
                            {
                                graphicsControl.Scene.Update();
                                graphicsControl.ForceUpdate(RenderableUpdateType.Drawing);
                            }
                            if (organizer.Camera != null)
                            {
                                // Unlike GetNewGraphicsControl, this assigns a Clone of the
                                // organizer camera. The 'as' cast gives null if the clone is not a
                                // Camera.
                                graphicsControl.Camera = organizer.Camera.Clone() as Camera;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OrganizerToGraphicType throws InternalErrorException for a null organizer or for any
        /// class other than the four it knows.
        /// </summary>
        internal static IGraphicsControl GetNewGraphicsControl(FlexBaseOrganizer targetOrganizer)
        {
            return GetNewGraphicsControl(OrganizerToGraphicType(targetOrganizer), targetOrganizer);
        }

        /// <summary>
        /// LoadingContext is set through a cast to GraphicsControl_New, and only when a designer is
        /// given; with null the control gets no context here.
        /// </summary>
        internal static IGraphicsControl GetNewEmptyGraphicsControl(FlexBaseDesigner targetDesigner)
        {
            IGraphicsControl gControl = new EmptyGraphicsControl();
            if (targetDesigner != null)
            {
                ((GraphicsControl_New)gControl).LoadingContext = targetDesigner.LoadingContext;
            }
            return gControl;
        }

        /// <summary>
        /// CurrentView must already exist whenever RenderableRoot is set. For designers,
        /// AfterAddedToScene has to run before RenderableRoot is cleared, because it reads the
        /// root's node.
        /// </summary>
        internal static void AddRenderablesToScene(FlexBaseOrganizer organizer)
        {
            if (organizer.RenderableRoot != null)
            {
                IRenderable scene = organizer.CurrentView.Scene;
                foreach (IRenderable item in organizer.RenderableRoot.Children)
                {
                    scene.Add(item);
                }
                if (organizer is FlexBaseDesigner)
                {
                    AfterAddedToScene(organizer);
                }
                organizer.RenderableRoot = null;
            }
        }

        /// <summary>
        /// Walks a dot-separated path such as "A.B.C". For every segment but the last, it looks up
        /// a public property by name, falls back to a field, and replaces tempInstance with that
        /// member's value. The last segment is then set to newValue, and its MemberInfo is
        /// returned. A missing segment or a null value along the way makes tempInstance null. The
        /// lookups then find nothing, the null-conditional SetValue does nothing, and the method
        /// returns null.
        /// </summary>
        internal static MemberInfo SetValueToMember<T>(T newValue, string memberName, object instance)
        {
            string[] splitMemberNames = memberName.Split(new char[] { '.' });
            object tempInstance = instance;
            for (int i = 0; i < splitMemberNames.Length - 1; i++)
            {
                MemberInfo member = tempInstance?.GetType().GetProperty(splitMemberNames[i]);
                if (member == null)
                {
                    member = tempInstance?.GetType().GetField(splitMemberNames[i]);
                }
                tempInstance = (member as PropertyInfo)?.GetValue(tempInstance)
                    ?? (member as FieldInfo)?.GetValue(tempInstance);
            }

            MemberInfo memberInfo = tempInstance?.GetType().GetProperty(splitMemberNames.Last());
            if (memberInfo == null)
            {
                memberInfo = tempInstance?.GetType().GetField(splitMemberNames.Last());

                // This is for support of using enter number with floating point value,
                // however the member is 'float' which is a primitive type.
                if ((memberInfo as FieldInfo)?.FieldType == typeof(float) && typeof(T) == typeof(double))
                {
                    // Reflection SetValue performs no narrowing, so a double given for a float
                    // field would throw ArgumentException. It is converted first instead, e.g. 2.5
                    // becomes 2.5f.
                    float floatValue = Convert.ToSingle(newValue);
                    (memberInfo as FieldInfo).SetValue(tempInstance, floatValue);
                }
                else
                {
                    (memberInfo as FieldInfo)?.SetValue(tempInstance, newValue);
                }
            }
            else
            {
                // Same double-to-float narrowing as for fields, applied to a float property.
                if ((memberInfo as PropertyInfo)?.PropertyType == typeof(float) && typeof(T) == typeof(double))
                {
                    float floatValue = Convert.ToSingle(newValue);
                    (memberInfo as PropertyInfo).SetValue(tempInstance, floatValue);
                }
                else
                {
                    (memberInfo as PropertyInfo).SetValue(tempInstance, newValue);
                }
            }
            return memberInfo;
        }

        /// <summary>
        /// Registers factories for two interfaces with different LifeDefinition values: Transient
        /// for the accessory report comparer and Singleton for the occurrence icon provider.
        /// </summary>
        internal static void InitializeIoC()
        {
            SimpleIoCContainer.Register(typeof(IAccessoryReportComparer), LifeDefinition.Transient,
                () =>
                {
                    return new AccessoryReportComparer();
                });
            SimpleIoCContainer.Register(typeof(IOccurrenceIconProvider), LifeDefinition.Singleton,
                () =>
                {
                    return new Designer.OccurrenceIconProvider();
                });
        }

        /// <summary>
        /// Combines the horizontal and vertical parts into one of nine alignments; for example,
        /// Left with Bottom gives BottomLeft. If either part is outside Left/Center/Right or
        /// Top/Center/Bottom, such as None, the break leads to None.
        /// </summary>
        internal static ApiHorizontalVerticalAlignment MapHpDLocation(FlexLocation location)
        {
            switch (location.HLocation)
            {
                case TxtHLocation.Left:
                    if (location.VLocation == TxtVLocation.Top)
                        return ApiHorizontalVerticalAlignment.TopLeft;
                    else if (location.VLocation == TxtVLocation.Center)
                        return ApiHorizontalVerticalAlignment.MiddleLeft;
                    else if (location.VLocation == TxtVLocation.Bottom)
                        return ApiHorizontalVerticalAlignment.BottomLeft;
                    else
                        break;
                case TxtHLocation.Center:
                    if (location.VLocation == TxtVLocation.Top)
                        return ApiHorizontalVerticalAlignment.TopCentered;
                    else if (location.VLocation == TxtVLocation.Center)
                        return ApiHorizontalVerticalAlignment.MiddleCentered;
                    else if (location.VLocation == TxtVLocation.Bottom)
                        return ApiHorizontalVerticalAlignment.BottomCentered;
                    else
                        break;
                case TxtHLocation.Right:
                    if (location.VLocation == TxtVLocation.Top)
                        return ApiHorizontalVerticalAlignment.TopRight;
                    else if (location.VLocation == TxtVLocation.Center)
                        return ApiHorizontalVerticalAlignment.MiddleRight;
                    else if (location.VLocation == TxtVLocation.Bottom)
                        return ApiHorizontalVerticalAlignment.BottomRight;
                    else
                        break;
            }
            return ApiHorizontalVerticalAlignment.None;
        }

        /// <summary>
        /// Reverses MapHpDLocation for the nine alignments. None and any other value give a
        /// location with both parts None, which MapHpDLocation maps back to None.
        /// </summary>
        internal static FlexLocation MapApiAlignment(ApiHorizontalVerticalAlignment alignment)
        {
            switch (alignment)
            {
                case ApiHorizontalVerticalAlignment.TopLeft:
                    return new FlexLocation(TxtHLocation.Left, TxtVLocation.Top);
                case ApiHorizontalVerticalAlignment.TopCentered:
                    return new FlexLocation(TxtHLocation.Center, TxtVLocation.Top);
                case ApiHorizontalVerticalAlignment.TopRight:
                    return new FlexLocation(TxtHLocation.Right, TxtVLocation.Top);
                case ApiHorizontalVerticalAlignment.MiddleLeft:
                    return new FlexLocation(TxtHLocation.Left, TxtVLocation.Center);
                case ApiHorizontalVerticalAlignment.MiddleCentered:
                    return new FlexLocation(TxtHLocation.Center, TxtVLocation.Center);
                case ApiHorizontalVerticalAlignment.MiddleRight:
                    return new FlexLocation(TxtHLocation.Right, TxtVLocation.Center);
                case ApiHorizontalVerticalAlignment.BottomLeft:
                    return new FlexLocation(TxtHLocation.Left, TxtVLocation.Bottom);
                case ApiHorizontalVerticalAlignment.BottomCentered:
                    return new FlexLocation(TxtHLocation.Center, TxtVLocation.Bottom);
                case ApiHorizontalVerticalAlignment.BottomRight:
                    return new FlexLocation(TxtHLocation.Right, TxtVLocation.Bottom);
                case ApiHorizontalVerticalAlignment.None:
                default:
                    return new FlexLocation(TxtHLocation.None, TxtVLocation.None);
            }
        }

        /// <summary>
        /// Builds the print command from the drawing's current view and scene and runs it through
        /// the organizer's command invoker. A non-null WarningMessage becomes an
        /// OperationFailedException. A null outputFile is passed to the command as is.
        /// </summary>
        internal static void RunPrintCommand(OccNPrintFrame printFrame, Flex2DDrawing organizer, string outputFile = null)
        {
            CmdN2DPrint command = new CmdN2DPrint(organizer.Name, organizer.CurrentView,
                organizer.CurrentView.Scene, printFrame, organizer, outputFile);
            organizer.CommandInvoker.ExecuteCommand(command);
            if (command.WarningMessage != null)
            {
                throw new OperationFailedException(command.WarningMessage);
            }
        }

        /// <summary>
        /// Moves the Loader from RenderableRoot's node to the scene's node and clears it on the
        /// root. Both the scene and RenderableRoot must be BaseRenderable_New, because the 'as'
        /// casts otherwise yield null and the member accesses throw.
        /// </summary>
        private static void AfterAddedToScene(FlexBaseOrganizer organizer)
        {
            var n = organizer.CurrentView.Scene as BaseRenderable_New;
            var on = (organizer.RenderableRoot as BaseRenderable_New).Node;
            n.Node.Loader = on.Loader;
            on.Loader = null;
        }

        /// <summary>
        /// The checks run in order, so an organizer that matches more than one of these classes
        /// gets the first matching type.
        /// </summary>
        private static GRAPHIC_CONTROL_TYPE OrganizerToGraphicType(FlexBaseOrganizer targetOrganizer)
        {
            if (targetOrganizer is FlexWorkspace)
            {
                return GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE;
            }
            else if (targetOrganizer is FlexWorkdesk)
            {
                return GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK;
            }
            else if (targetOrganizer is FlexNailboard)
            {
                return GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_DXF_PAINTER;
            }
            else if (targetOrganizer is FlexCableDrawing)
            {
                return GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN;
            }
            throw new InternalErrorException("This type of organizer does not support graphic control.");
        }

        /// <summary>
        /// Throws if the directory does not exist. AddExtension is applied only when GetExtension
        /// differs from requiredExtension under exact, case-sensitive string comparison, so a name
        /// whose extension differs only in case is treated as different.
        /// </summary>
        internal static string GetSavedFilePath(string directoryPath, string fileName, string requiredExtension)
        {
            if (!IO.FlexIOBase.DirExists(directoryPath))
            {
                throw new DirectoryNotFoundException(directoryPath);
            }

            string fullFileName = fileName;
            if (IO.FlexIOBase.GetExtension(fileName) != requiredExtension)
            {
                fullFileName = IO.FlexIOBase.AddExtension(fileName, requiredExtension);
            }
            return IO.FlexIOBase.BuildPath(directoryPath, fullFileName);
        }
    }
}
