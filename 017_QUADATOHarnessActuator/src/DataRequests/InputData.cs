/*
 * Defines the data requests a recordable command issues to obtain one value. Each request builds,
 * in CreateOperators, the input operators that can supply the value: a graphics-control,
 * command-panel, dialog, file-dialog or occurrence-selection operator. Which ones it builds
 * depends on flags such as WithGraphicsControl and WithCommandPanel and on whether the requestor
 * also implements the graphics or occurrence command interfaces. IsValueAcceptable overrides check
 * a candidate value before it is accepted. Requests implementing IDataRequestConvertor translate
 * between the serializer's recorded Input and the runtime object, and LinkedPartsRequest and
 * NameRequest also set a DefaultValue in their constructors.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Actuator.Operators.InputOperators.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.IO;
using QUADATO.Harness.Actuator.Operators.InputOperators;

namespace QUADATO.Harness.Actuator.DataRequests
{
    /// <summary>
    /// Requests a position and orientation on a control path, together with the path, its branch ID
    /// and an order index; occurrences are resolved through the organizer given at construction.
    /// </summary>
    public class CPathPositionRequest : BaseWithCameraRequest<CPathPositionData>, IDataRequestConvertor
    {
        private readonly FlexBaseOrganizer _org;

        public CPathPositionRequest(IRecordableCommand requestor, string name, InputHandler callback,
                                    FlexBaseOrganizer org)
            : base(requestor, name, callback)
        {
            _org = org;
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            // If the requestor is not a graphics command, or graphics control is disabled, the
            // iterator yields nothing and no operator can answer this request.
            var command = Requestor as IRecordableGraphicsCommand;

            if (WithGraphicsControl && command != null)
            {
                yield return new OpInputCPathPosition(command, command.View)
                {
                    HandleCamera = HandleCamera,
                    OrbitOnShift = OrbitOnShift
                };
            }
        }

        public Object ConvertToObject(Input input)
        {
            // Input of any other type does not give null but a placeholder: OrientedPoint.Invalid,
            // no control path, an empty branch ID and order -1.
            var convIn = input as CPathPositionInput;
            if (convIn == null)
            {
                return new CPathPositionData(OrientedPoint.Invalid, null, String.Empty, -1);
            }

            var occs = OccurrenceRequest.ConvertToObject(convIn.Occurrence, _org);
            IControlPathModifiable cp = null;
            if (occs != null)
            {
                // Only the first resolved occurrence is used; if it does not implement
                // IControlPathModifiable, the data carries a null control path.
                cp = occs.FirstOrDefault() as IControlPathModifiable;
            }

            // The orientation is rebuilt by applying the recorded transformation matrix to
            // R3DFlatPoint.DEFAULT_ORIENTATION. ConvertToInput builds that rotation from the same
            // default orientation, so both directions must keep this reference.
            Vector3Pair ori = convIn.Orientation.TransformationMatrix * R3DFlatPoint.DEFAULT_ORIENTATION;

            // The recorded translation components are cast to float to build the Point3.
            return new CPathPositionData(new OrientedPoint(new Point3((float)convIn.Orientation.Translation.X,
                                                                      (float)convIn.Orientation.Translation.Y,
                                                                      (float)convIn.Orientation.Translation.Z), ori), cp, convIn.BranchID, convIn.Order);
        }

        public QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer.Input ConvertToInput(object data)
        {
            CPathPositionData convD = data as CPathPositionData;
            // Unlike ConvertToObject, the wrong type gives null here and not a placeholder.
            if (convD == null) return null;

            var rotMat = Matrix4.FromRotation(R3DFlatPoint.DEFAULT_ORIENTATION, convD.PositionAndOrientation.Orientation);

            // The control path is cast to BaseOccurrence for recording; a path that is not a
            // BaseOccurrence passes null to GetOccInput.
            var cpInput = new CPathPositionInput(RecordableCommandsUtil.GetOccInput(convD.ControlPath as BaseOccurrence, null),
                                                 new TransformationInput(convD.PositionAndOrientation.Coordinates, (Point3)rotMat.Rotation),
                                                 convD.BranchID,
                                                 convD.Order);

            return cpInput;
        }
    }

    /// <summary>
    /// Mutable result of CPathPositionRequest; ConvertToObject and ConvertToInput read and write
    /// all four properties.
    /// </summary>
    public class CPathPositionData
    {
        public OrientedPoint PositionAndOrientation { get; set; }
        public IControlPathModifiable ControlPath { get; set; }

		public string BranchID { get; set; }
		public int Order { get; set; }

        public CPathPositionData(OrientedPoint posAndOrientation, IControlPathModifiable ctrlPath, string branchID, int order)
        {
            PositionAndOrientation = posAndOrientation;
            ControlPath = ctrlPath;
			BranchID = branchID;
			Order = order;
        }
    }

    /// <summary>
    /// Request answered by a dialog whose result is already a serializer Input of type TInput; its
    /// name is fixed to "Dialog".
    /// </summary>
    class DialogRequest<TInput> : DataRequest<TInput>, IDataRequestConvertor
        where TInput : Input
    {
        private readonly OpInputDialogWithArgs<TInput>.Args _args;

        public DialogRequest(IRecordableCommand requestor,
                             InputHandler callback,
                             OpInputDialogWithArgs<TInput>.Args args)
            : base(requestor, "Dialog", callback)
        {
            _args = args;
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            // Without dialog arguments no operator is created, so the request cannot be answered
            // through a dialog.
            if (_args == null)
            {
                return Enumerable.Empty<IUserInputOperator>();
            }

            return new OpInputDialogWithArgs<TInput>[] { new OpInputDialogWithArgs<TInput>(Requestor, _args) };
        }

        public override bool IsValueAcceptable(object input)
        {
            // Acceptance is a type check only; a null input is rejected because "is" is false for
            // null.
            return input is TInput;
        }

        // The dialog's value is already an Input, so recording and replaying pass it through.
        public object ConvertToObject(Input input)
        {
            return input;
        }

        public Input ConvertToInput(object data)
        {
            // A direct cast: null passes through, and any non-null object that is not an Input
            // throws InvalidCastException.
            return (Input)data;
        }
    }

    /// <summary>
    /// Requests a float distance; the constructor turns on the command panel and turns off the
    /// graphics control, so by default only the distance panel operator is offered.
    /// </summary>
    public class DistanceRequest : BaseWithCameraRequest<float>, IDataRequestConvertor
    {
        public DistanceRequest(IRecordableCommand requestor, string name, InputHandler callback,
			InputHandler immediateCallback = null)
            : base(requestor, name, callback, immediateCallback)
        {
            WithCommandPanel = true;
            WithGraphicsControl = false;
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            if (WithCommandPanel)
            {
                yield return new OpInputDistance(Requestor);
            }
        }
        
	    public object ConvertToObject(Input input)
        {
            // Direct cast: an input of another type throws InvalidCastException, and a null input
            // throws when the distance field is read.
            return ((DistanceInput)input).distance;
        }

        public Input ConvertToInput(object data)
        {
            if (data == null) return null;
            // Unboxing with (Single) needs a boxed float; a boxed double or int would throw
            // InvalidCastException.
            return new DistanceInput((Single)data);
        }
    }

    /// <summary>
    /// A Point3Request with DragAndDrop switched on; everything else comes from Point3Request.
    /// </summary>
    public class DragRequest : Point3Request
    {
        public DragRequest(IRecordableCommand requestor, string name, InputHandler callback,
			InputHandler immediateCallback = null)
            : base(requestor, name, callback, immediateCallback)
        {
            DragAndDrop = true;
        }
    }

    public class EmptyRequest : DataRequest<DummyData>
    {
        /// <summary>
        /// The parameterless callback is wrapped in an InputHandler that ignores the DummyData it
        /// receives.
        /// </summary>
        public EmptyRequest(IRecordableCommand requestor, Action callback)
            : base(requestor, "Dummy", (data) =>
            {
                callback();
            })
        {
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            // Always yields exactly one OpInputEmpty, whatever flags are set.
            yield return new OpInputEmpty(Requestor);
        }
    }

    /// <summary>
    /// Shared base for single and multiple file-path requests; the dialog options and the open/save
    /// choice come from the non-generic FilePathRequest.Args and FilePathRequest.Type.
    /// </summary>
    public abstract class FilePathRequest<T> : DataRequest<T>
    {
        private readonly FilePathRequest.Args _args;

        protected FilePathRequest(IRecordableCommand requestor,
                                string name,
                                InputHandler callback,
                                FilePathRequest.Args args)
            : base(requestor, name, callback)
        {
            _args = args;
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            if (_args == null)
            {
                return Enumerable.Empty<IUserInputOperator>();
            }

            // The Type in the args picks an open or a save dialog operator; any other value yields
            // no operator.
            switch (_args.Type)
            {
                case FilePathRequest.Type.OpenFile:
                    return new OpInputFileOpen[] { new OpInputFileOpen(Requestor, _args) };
                case FilePathRequest.Type.SaveFile:
                    return new OpInputFileSave[] { new OpInputFileSave(Requestor, _args) };
                default:
                    return Enumerable.Empty<IUserInputOperator>();
            }
        }

        protected FilePathRequest.Type RequestPurpose
        {
            get
            {
                // With no args the purpose counts as OpenFile, so acceptance checks still require
                // existing files.
                if (_args == null)
                    return FilePathRequest.Type.OpenFile;

                return _args.Type;
            }
        }
    }


    /// <summary>
    /// Multi-file variant; it does not implement IDataRequestConvertor.
    /// </summary>
    public class FilePathsRequest : FilePathRequest<FilePathsData>
    {
        public FilePathsRequest(IRecordableCommand requestor,
                                string name,
                                InputHandler callback,
                                FilePathRequest.Args args)
            : base(requestor, name, callback, args)
        {
        }

        public override bool IsValueAcceptable(object input)
        {
            var convIn = input as FilePathsData;

            // For a save dialog any non-null FilePathsData is accepted; for opening, every path
            // must exist, and an empty set passes because All is true on an empty sequence.
            return convIn != null && (RequestPurpose != FilePathRequest.Type.OpenFile || convIn.All(FlexIOBase.FileExists));
        }
    }

    public class FilePathRequest : FilePathRequest<FilePathData>, IDataRequestConvertor
    {
        public class Args
        {
            public Args()
            {
                // Defaults: overwrite confirmation on, single selection, and FilterIndex -1.
                ConfirmOverwrite = true;
                AllowMultiselect = false;
                FilterIndex = -1;
            }

            public Type Type { get; set; }

            public String DefaultExtension { get; set; }
            public Boolean ConfirmOverwrite { get; set; }
            public Boolean AllowMultiselect { get; set; }
            public String Filter { get; set; }
            public Int32 FilterIndex { get; set; }
            public String InitialDirectory { get; set; }
            public String Title { get; set; }
        }

        public enum Type
        {
            OpenFile,
            SaveFile
        }

        public FilePathRequest(IRecordableCommand requestor,
                                string name,
                                InputHandler callback,
                                FilePathRequest.Args args)
            : base(requestor, name, callback, args)
        {
            // The caller's Args instance is changed in place, and it is the same object the base
            // class stores.
            if (args != null)
            {
                // since we are always serialize one, we must not allow multiselect
                args.AllowMultiselect = false;
            }
        }

        public Object ConvertToObject(Input input)
        {
            var mult = input as FilePathsInput;
            // Both single and multiple recorded inputs are accepted; from a FilePathsInput only
            // its first entry is converted.
            var convIn = input as FilePathInput ?? (mult != null ? mult.Inputs[0] : null);

            if (convIn == null)
            {
                // Input of neither type gives null.
                return null;
            }

            return InputConvertor.ToObject(convIn, true);
        }

        public Input ConvertToInput(object data)
        {
            return null;
        }

        public override bool IsValueAcceptable(object input)
        {
            var convIn = input as FilePathData;

            // For opening, the FilePathData's string form must name an existing file; a save path
            // only has to be non-null.
            return convIn != null && (RequestPurpose != Type.OpenFile || FlexIOBase.FileExists(convIn.ToString()));
        }
    }

    /// <summary>
    /// Requests occurrences of type T, selected through the organizer of an occurrence command.
    /// </summary>
    public class InterfaceRequest<T> : BaseSelectRequest<T>
        where T : class
    {
        private readonly FlexBaseOrganizer _org;
        private readonly IGraphicsControl _grControl;

        public InterfaceRequest(IRecordableCommand requestor,
                                string name,
                                InputHandler callback,
                                ArgsBase selectArgs,
                                InputHandler immediateCallback = null)
            : base(requestor, name, callback, selectArgs, immediateCallback)
        {
            // Organizer and view are captured once at construction; each stays null if the
            // requestor does not implement the matching interface.
            var occCmd = requestor as IRecordableOccCommand;
            var graphicsCmd = requestor as IRecordableGraphicsCommand;

            if (occCmd != null)
            {
                _org = occCmd.Organizer;
            }

            if (graphicsCmd != null)
            {
                _grControl = graphicsCmd.View;
            }
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            // Without an organizer the iterator yields nothing, so no selection operator is
            // offered.
            if (_org != null)
            {
                // The Utils.ObjectIs<T> filter limits selectable objects to those of type T;
                // multiselect and empty selection come from the select args.
                var args = OccurrenceRequest.CreateArgs(_org, _selArgs.AllowMultiselect, _selArgs.AllowEmpty,
                                                        Utils.ObjectIs<T>);

                yield return new OpInputSelectOcc(Requestor, _org, args)
                {
                    HandleCamera = HandleCamera,
                    OrbitOnShift = OrbitOnShift,
                    IsOrbitEnabled = IsOrbitEnabled
                };

                yield break;
            }
        }

        public override Object ConvertToObject(Input input)
        {
            // Resolution goes through OccurrenceRequest with the organizer captured at
            // construction, which may be null.
            return OccurrenceRequest.ConvertToObject(input, _org);
        }

        public override Input ConvertToInput(object data)
        {
            // Only an enumerable of BaseOccurrence can be recorded; any other data gives null.
            var occs = data as System.Collections.Generic.IEnumerable<BaseOccurrence>;

            if (occs == null)
            {
                return null;
            }

            return RecordableCommandsUtil.GetOccsInput(occs, null);
        }
    }

    /// <summary>
    /// Requests keyboard keys, read from the graphics control of a graphics command.
    /// </summary>
    public class KeyRequest : DataRequest<Keys>
    {
        public KeyRequest(IRecordableCommand requestor, string name, InputHandler callback,
			InputHandler immediateCallback = null)
            : base(requestor, name, callback, immediateCallback)
        {
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            var grCommand = Requestor as IRecordableGraphicsCommand;

            // Without a graphics command or with graphics control disabled, no operator is
            // created.
            if (grCommand != null && WithGraphicsControl)
            {
                yield return new OpInputGrControlKeys(Requestor, grCommand.View);
            }
        }
    }

    /// <summary>
    /// Requests a list of GUID/version link entries for the given library entity.
    /// </summary>
    public class LinkedPartsRequest : DataRequest<GUIDVerLinkEntryList>
    {
        private readonly LibEntLinkHolder _libEnt;

        public LinkedPartsRequest(IRecordableOccCommand requestor, string name, InputHandler callback,
                                  LibEntLinkHolder libEnt)
            : base(requestor, name, callback)
        {
            _libEnt = libEnt;

            // When the entity has no link entries, an empty list becomes the default value;
            // operators are still created in that case.
            if (!ShowLinkedDialog(libEnt))
            {
                DefaultValue = new GUIDVerLinkEntryList();
            }
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            var occCmd = Requestor as IRecordableOccCommand;

            // The operator needs the organizer's LibraryPool, so a missing organizer gives no
            // operator.
            if (occCmd != null && occCmd.Organizer != null)
            {
                yield return
                    new OpInputLinkedParts(Requestor, occCmd.Organizer.LibraryPool, _libEnt.Links.GUIDVerLinkEntries);
            }
        }

        public override bool IsValueAcceptable(object input)
        {
            return input is GUIDVerLinkEntryList;
        }

        public static Boolean ShowLinkedDialog(LibEntLinkHolder libEnt)
        {
            // True when at least one link entry exists; the constructor uses this to decide on the
            // default value.
            return libEnt.Links.GUIDVerLinkEntries.Any();
        }
    }

    /// <summary>
    /// Requests a name; CreateOperators yields nothing, so the value set up here is the name built
    /// from generatedName, which may be null.
    /// </summary>
    public class NameRequest : DataRequest<NameData>
    {
        public NameRequest(IRecordableCommand requestor, string name, InputHandler callback, string generatedName = null)
            : base(requestor, name, callback)
        {
            DefaultValue = new NameData(generatedName);
        }

        public override System.Collections.Generic.IEnumerable<IUserInputOperator> CreateOperators()
        {
            yield break;
        }
    }
}
