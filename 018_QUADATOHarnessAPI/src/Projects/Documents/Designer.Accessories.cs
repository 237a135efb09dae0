/*
 * Places accessory library parts onto existing 3D occurrences of the designer by building
 * recordable place commands, giving them inputs and running them. Both public methods follow the
 * same path: check arguments, get the designer from PrepareDesigner, resolve the target to its
 * internal occurrence, confirm the command accepts it as master, add the part's GUID and version
 * and the master occurrence as inputs, run the command and cast its result. Graphical placement
 * also adds a snapped position matrix built by CreateMatrix from the position and rotation tuples.
 * Any exception is rethrown through ResolveAllExceptions. HpdAccessEnd releases a FlexDesigner's
 * loaded data and keeps its ID.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Common;
using System;
using System.Linq;
using Props = QUADATO.Harness.Core.Props;
using Actuator = QUADATO.Harness.Actuator;
using ApiOcc = QUADATO.Harness.API.Occurrences;
using ApiOccInterf = QUADATO.Harness.API.Occurrences.Interfaces;
using ApiLibPart = QUADATO.Harness.API.LibraryParts;
using ApiCableEntities = QUADATO.Harness.API.LibraryParts.CableEntities;
using ApiDataStructs = QUADATO.Harness.API.DataStructures;
using ApiLibParts = QUADATO.Harness.API.LibraryParts;
using APIProps = QUADATO.Harness.API.ApiProperties;
using CoreLibEnt = QUADATO.Harness.Core.LibEntities;
using CoreLibEntsEnum = QUADATO.Harness.Core.LibEntities.Enums;
using CoreCollections = QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Appearance;
using System.Windows.Forms;
using System.Linq.Expressions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.API.DataStructures.RapidPrototypes;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.API.Projects.Documents
{
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// A null object is ignored. Otherwise the data is disposed only if it was loaded, and the
        /// ID is stored in _ID in either case.
        /// </summary>
        internal void HpdAccessEnd(FlexDesigner hpdObject)
        {
            if (hpdObject != null)
            {
                if (hpdObject.ReaderStatus == DataReaderStatus.DataLoaded)
                {
                     hpdObject.DisposeData();
                }
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Places non-graphical accessory part to designer with default position and rotation (0|0|0).
        /// </summary>
        /// <param name="part">Non-graphical library part with category Clip, Cover, Element, Protection.</param>
        /// <param name="targetOccurrence">Library part place onto.</param>
        /// <returns>Non-graphical occurrence.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">Thrown when part is not applicable for library part or target occurrence is.</exception>
        public Occurrences.Interfaces.IAccessoryBase PlaceNonGraphicalAccessory(ApiLibParts.BaseLibraryPart part, ApiOccInterf.I3DOccurrence targetOccurrence)
        {
            try
            {
                // Runs before any member of the arguments is read, so a null part or target is
                // reported as a validation failure and not as a dereference.
                Validations.ValidateNonNullArguments(() => new object[] { part, targetOccurrence });

                var partCategory = part.PartType;
                // The part's type is turned into a category type, and it must be one of the
                // non-graphical types. Otherwise the method throws before the designer is prepared
                // or a command is created.
                if (!CategoryTypeExtension.GetAllNonGraphicalTypes().Contains(partCategory.ToCategoryType()))
                {
                    throw new API.Exceptions.ArgumentException($"Library part '{part.GetType().ToString()}' cannot be used for non-graphical accessory.");
                }

                var f = PrepareDesigner();

                Actuator.Commands.Designer.CmdD3DPlaceNonGraphPartR command = new Actuator.Commands.Designer.CmdD3DPlaceNonGraphPartR(f, new BookmarkList(), false);
                
                var ico = GetOccurrenceById(targetOccurrence);
                // The command decides whether the resolved occurrence may hold a non-graphical
                // accessory. The check comes before any input is added, so a rejected target
                // leaves the command without inputs.
                if (!command.CanSelect(ico))
                {
                    throw new API.Exceptions.ArgumentException($"{targetOccurrence.Name.Value} cannot be master of non-graphical accessory.");
                }
                
                GUIDVer gv = new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);
                // The part is identified to the command by a fresh GUIDVer copied from the library
                // part's GUID and version, tagged with the request name PartGuidVer.
                command.WithInput(new LibraryPartInput(gv) { RequestName = "PartGuidVer" });
                command.WithInput(Actuator.Commands.Designer.RecordableCommandsUtil.GetOccInput(ico, "OccurrenceMaster"));

                RunCommand(command);
                // The result is read from the command after RunCommand, so the order of these two
                // calls matters.
                var output = GetCmdResult(command);

                // The as cast returns null instead of throwing when the command result is not an
                // IAccessoryBase.
                return output as Occurrences.Interfaces.IAccessoryBase;
            }
            catch (Exception e)
            {
                // Every exception, including the ArgumentExceptions thrown above, passes through
                // ResolveAllExceptions before it reaches the caller.
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Places graphical accessory on given position and rotation to an occurrence.
        /// </summary>
        /// <param name="part">Graphical library part with category Clip, Cover, Element, Protection, or Miscellaneous.</param>
        /// <param name="targetOccurrence">Occurrence onto which an accessory shall be placed.</param>
        /// <param name="position">Position of new object as 3-tuple of length properties.</param>
        /// <param name="rotation">Rotation of new object as 3-tuple of angle properties.</param>
        /// <returns>Graphical occurrence (instance of <see cref="ILibraryOccurrence"/>).</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">Thrown when part is not applicable for library part or target occurrence is.</exception>
        public Occurrences.Interfaces.ILibraryOccurrence PlaceGraphicalAccessory(
            ApiLibParts.Interfaces.ILibGraphicalPart part, 
            ApiOccInterf.I3DOccurrence targetOccurrence, 
            APIProps.TransformProperty<APIProps.LengthProperty> position, 
            APIProps.TransformProperty<APIProps.AngleProperty> rotation)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { part, targetOccurrence, position, rotation });

                // The graphical part is viewed as a BaseLibraryPart so that its GuidVer can be
                // read for the part input further down.
                var gp = part as ApiLibPart.BaseLibraryPart;

                var designer = PrepareDesigner();

                // A wire terminal with zero pins counts as having no graphic and is rejected. This
                // check runs after PrepareDesigner.
                if (part is ApiLibParts.LibWireTerminal wt && wt.NumberOfPins == 0)
                {
                    throw new API.Exceptions.ArgumentException($"Only graphical wire terminals are allowed. {wt.PartNumber} has no graphic.");
                }

                // The accessory is created with a mandatory link type to its master.
                var command = new Actuator.Commands.Designer.Place_Commands.CmdD3DPlaceGraphicalAccessoryR(designer, new BookmarkList(), false, CoreLibEntsEnum.LinkType.Mandatory, false);

                var tcRet = GetOccurrenceById(targetOccurrence);
                // Uses CanSelectAsMaster, not the CanSelect check used for non-graphical
                // accessories.
                if (!command.CanSelectAsMaster(tcRet))
                {
                    throw new API.Exceptions.ArgumentException($"{targetOccurrence.Name.Value} cannot be master of graphical occurrence!");
                }
                GUIDVer gv1 = new GUIDVer(gp.GuidVer.GUID, gp.GuidVer.Version);

                command.WithInput(new LibraryPartInput(gv1) { RequestName = "PartGuidVer" });
                // The position and rotation become one transform matrix, passed as the snapped
                // position of the new occurrence.
                var m = CreateMatrix(position, rotation);
                command.WithInput(new SnappedPositionInput(m));
                command.WithInput(Actuator.Commands.Designer.RecordableCommandsUtil.GetOccInput(tcRet, "OccurrenceMaster"));

                RunCommand(command);
                var output = GetCmdResult(command);

                return output as Occurrences.Interfaces.ILibraryOccurrence;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Reads the first three numeric values of each tuple as floats and builds a transform with
        /// unit scale. For example, position (10, 0, 5) and rotation (0, 0, 90) give vectors (10,
        /// 0, 5) and (0, 0, 90) with scale (1, 1, 1). No unit conversion happens here.
        /// </summary>
        private Matrix4 CreateMatrix(APIProps.TransformProperty<APIProps.LengthProperty> position, APIProps.TransformProperty<APIProps.AngleProperty> rotation)
        {
            // Both holder lists are indexed from 0 to 2, so each tuple must provide at least three
            // values.
            var posHolder = position.GetValueHolderList();
            var rotHolders = rotation.GetValueHolderList();
            var pos = new MathLib.Vector3(
                (float)(posHolder[0].NumVal), (float)(posHolder[1].NumVal), (float)(posHolder[2].NumVal));
            var rot = new MathLib.Vector3(
                (float)(rotHolders[0].NumVal), (float)(rotHolders[1].NumVal), (float)(rotHolders[2].NumVal));
            var mat = Matrix4.FromTransform(pos, rot, new MathLib.Vector3(1, 1, 1));
            return mat;
        }
    }
}
