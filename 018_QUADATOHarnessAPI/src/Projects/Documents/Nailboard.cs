/*
 * Exposes a nailboard document through the harness API: it reads and writes the document's
 * descriptive properties, manages its derivation sources, and runs editing commands that shrink
 * bundles, place gaps, nails, tables, dimensions and control points. Many members bracket their
 * work with HpdAccessBegin, which checks the API state, finds the core FlexNailboard by the stored
 * ID and reads it up to the requested data level, and HpdAccessEnd, which releases Common-level
 * data and stores the ID again. Editing methods instead get the drawing from
 * PrepareDrawingForWriting, look up core occurrences by the IDs of the API occurrences they were
 * given, and wrap them in a command run through RunCommand. After a command they check for
 * FINISHED_SUCCESSFUL and map the created core occurrence back to an API object through
 * OccFactory. Exceptions raised inside the try blocks are passed to
 * ExceptionResolver.ResolveAllExceptions, and whatever it returns is thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Nailboard.Commands;
using static QUADATO.Harness.Primitives.Forms.ProgressForm;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    ///     This class represents the nailboard.
    /// </summary>
    public class Nailboard : Drawing2D
    {
        /// <summary>
        ///     Shrinks bundle between anchor and grip to provided length.
        ///     Shrink direction depends on distance of grip point to the anchor and grip.
        /// </summary>
        /// <param name="anchorPoint">The occurrence to determine move direction.</param>
        /// <param name="gripPoint">The occurrence for dragging along move direction.</param>
        /// <param name="shrankDistance">The shrank distance.</param>
        /// <returns>Created shrinking gap.</returns>
        public OccNbGap ShrinkBundle(BaseNbControlPoint anchorPoint, BaseNbControlPoint gripPoint,
            LengthProperty shrankDistance)
        {
            // These argument checks run before the try block, so their exceptions reach the caller
            // without going through ExceptionResolver. The length must carry a value and must not
            // be negative; zero passes the check.
            Validations.ValidateNonNullArguments(() => new[] { anchorPoint, gripPoint });
            Validations.ValidateNonNullArguments(() => new[] { shrankDistance });
            if (shrankDistance.Value == null || (float)shrankDistance.Value < 0)
            {
                throw new ArgumentException("Gap length is invalid. Make sure you enter positive non-null value.");
            }

            try
            {
                // PrepareDrawingForWriting returns the base drawing type. The `as` cast gives null
                // when the document is not a FlexNailboard, and that null is turned into an
                // ArgumentException here instead of failing later on a member access.
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                if (nailboard == null)
                {
                    throw new ArgumentException("It is not possible to perform shrinking in this Nailboard.");
                }

                // Each API point is resolved to its core occurrence at Full data level. The `as`
                // casts give null for any core type other than OccNControlPoint, and the two
                // checks below report which argument had the wrong type.
                OccNControlPoint anchorCP = anchorPoint.HpdAccessBegin
                    (ApiDataReaderRequest.Full) as OccNControlPoint;
                OccNControlPoint gripCP = gripPoint.HpdAccessBegin
                    (ApiDataReaderRequest.Full) as OccNControlPoint;

                if (anchorCP == null)
                {
                    throw new ArgumentException(
                        $"Occurrence {anchorPoint.Name} cannot be used as anchor because it has wrong type.");
                }

                if (gripCP == null)
                {
                    throw new ArgumentException(
                        $"Occurrence {gripPoint.Name} cannot be used as grip because it has wrong type.");
                }

                // ResetOccPassed is called right before each path walk on this nailboard. The same
                // pairing appears before FindAllBunchPoints in MoveWireHarnessSegment.
                nailboard.ResetOccPassed();
                // The length is measured from anchorCP to the occurrence with gripCP.ID. A
                // negative result is taken to mean that no path joins the two points, and the two
                // false flags are passed as they stand.
                float distance = anchorCP.CalculateReal3DLength(null, gripCP.ID, false, false);

                if (0 > distance)
                {
                    throw new ArgumentException("Distance between anchor and grip cannot be determined. " +
                                                "Make sure those points lie on the same control path.");
                }

                // The requested length is converted to meters on a clone and then compared with
                // the measured distance. Example: 150 mm becomes 0.15; with a distance of 0.4 the
                // command runs, and with a distance of 0.1 an ArgumentException is thrown. A value
                // equal to the distance passes.
                LengthProperty shrink = shrankDistance.Clone() as LengthProperty;
                shrink?.Convert(Unit.Meter);
                float shrinkDistance = (float)shrink?.Value;

                if (shrinkDistance > distance)
                {
                    throw new ArgumentException(
                        "Provided shrink length is greater then distance between anchor and grip.");
                }

                // The shrink command receives both core points and the meter value. Any status
                // other than FINISHED_SUCCESSFUL after RunCommand is reported as
                // OperationFailedException, so the null-or-gap result below is only reached after
                // a successful run.
                CmdN2DShrinkHSegmentsDynamic cmd = new CmdN2DShrinkHSegmentsDynamic(nailboard,
                    anchorCP, gripCP, shrinkDistance);
                RunCommand(cmd);

                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Shrink bundle command failed.");
                }

                // The core occurrence created by the command is mapped to its API wrapper. The
                // `as` cast gives null if the factory returns a type other than OccNbGap.
                OccNbGap result = OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as OccNbGap;

                // The nailboard is released only on this success path, after the result has been
                // mapped.
                HpdAccessEnd(nailboard);

                return result;
            }
            catch (Exception e)
            {
                // Every exception from the block, including the ArgumentExceptions thrown above,
                // passes through the resolver before it leaves the method.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Places gap on the path between anchor and grip.
        ///     Gap direction and side depends on distance of grip point to the anchor and grip.
        /// </summary>
        /// <param name="anchorPoint">The occurrence to determine space direction.</param>
        /// <param name="gripPoint">The occurrence to determine side.</param>
        /// <param name="gapLength">The desired gap length.</param>
        /// <returns>Created shrinking gap.</returns>
        public OccNbGap PlaceGap(BaseNbControlPoint anchorPoint, BaseNbControlPoint gripPoint,
            LengthProperty gapLength)
        {
            // These are the same argument checks as in ShrinkBundle, made outside the try block:
            // null arguments and a null or negative gap length are rejected, while zero passes.
            Validations.ValidateNonNullArguments(() => new[] { anchorPoint, gripPoint });
            Validations.ValidateNonNullArguments(() => new[] { gapLength });
            if (gapLength.Value == null || (float)gapLength.Value < 0)
            {
                throw new ArgumentException("Gap length is invalid. Make sure you enter positive non-null value.");
            }

            try
            {
                // The nailboard and both points are resolved here only to measure the distance.
                // ShrinkBundle repeats the whole lookup and the measurement before it runs the
                // command.
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                if (nailboard == null)
                {
                    throw new ArgumentException("It is not possible to perform shrinking in this Nailboard.");
                }

                OccNControlPoint anchorCP = anchorPoint.HpdAccessBegin
                    (ApiDataReaderRequest.Full) as OccNControlPoint;
                OccNControlPoint gripCP = gripPoint.HpdAccessBegin
                    (ApiDataReaderRequest.Full) as OccNControlPoint;
                if (anchorCP == null)
                {
                    throw new ArgumentException(
                        $"Occurrence {anchorPoint.Name} cannot be used as anchor because it has wrong type.");
                }

                if (gripCP == null)
                {
                    throw new ArgumentException(
                        $"Occurrence {gripPoint.Name} cannot be used as grip because it has wrong type.");
                }

                nailboard.ResetOccPassed();
                float distance = anchorCP.CalculateReal3DLength(null, gripCP.ID, false, false);

                if (0 > distance)
                {
                    throw new ArgumentException("Distance between anchor and grip cannot be determined. " +
                                                "Make sure those points lie on the same control path.");
                }

                // The gap length is converted to meters on a clone so that it can be subtracted
                // from the measured distance.
                LengthProperty gap = gapLength.Clone() as LengthProperty;
                gap?.Convert(Unit.Meter);
                float gapDist = (float)gap?.Value;
                // The shrink length is whatever part of the path is not kept as gap. Example: a
                // distance of 0.8 and a gap of 300 mm (0.3) give a shrink of 0.5, which
                // ShrinkBundle checks again against 0.8 and accepts. A gap equal to the distance
                // gives 0, which passes both range checks.
                float shrink = distance - gapDist;
                if (0 > shrink)
                {
                    throw new ArgumentException(
                        "Provided gap length is greater then distance between anchor and grip.");
                }

                // The shrink length is rebuilt as a meter LengthProperty, and the result of
                // ShrinkBundle is returned unchanged.
                return ShrinkBundle(anchorPoint, gripPoint, new LengthProperty((double)shrink, Unit.Meter));
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Gets or sets nailboard scale.
        /// </summary>
        /// <value>Sets or returns nailboard scale.</value>
        public TextProperty Scale
        {
            get
            {
                TextProperty result;
                try
                {
                    // Scale is read and written at Metadata data level, while the other text
                    // properties of this class use Common.
                    ProjectCore.FlexNailboard nailboard = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    result = nailboard.ScaleText;
                    HpdAccessEnd(nailboard);
                }
                catch (Exception exception)
                {
                    // Getter failures go to the resolver with HpdApiNotInitializedException and
                    // ObjectInvalidException passed as extra types; the setters pass no extra
                    // types.
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
            set
            {
                try
                {
                    ProjectCore.FlexNailboard nailboard = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    // Only value.Value is assigned. A null value argument fails at this point and
                    // is handled by the catch below.
                    nailboard.ScaleText = value.Value;
                    // AfterChangeProperty runs before HpdAccessEnd, which disposes data read at
                    // Common level. This way the change is reported while the data is still
                    // loaded.
                    AfterChangeProperty(nailboard);
                    HpdAccessEnd(nailboard);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the revision text of this nailboard.
        /// </summary>
        /// <value>Sets or returns the revision of this nailboard.</value>
        public TextProperty RevisionText
        {
            get
            {
                TextProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The revision text is read from the nailboard itself, not from CommonProps.
                    result = flexDocument.RevisionText;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
            set
            {
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This follows the same write sequence as Scale: assign the value, report the
                    // change, then release the document.
                    flexDocument.RevisionText = value.Value;
                    AfterChangeProperty(flexDocument);
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        ///     Gets the path to the nailboard.
        /// </summary>
        /// <value>Returns the path to the nailboard.</value>
        public override TextProperty Path
        {
            // Path is read-only. The getter follows the same access, read and release pattern as
            // the other getters.
            get
            {
                TextProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = flexDocument.Path;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
        }

        /// <summary>
        ///     Gets or sets the creator name of this nailboard.
        /// </summary>
        /// <value>Sets or returns the creator name of this nailboard.</value>
        public override TextProperty CreatedBy
        {
            get
            {
                TextProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CreatedBy, CreatedDate and Description are held in CommonProps, whereas
                    // Path, RevisionText, LastModified and LastModifiedBy are read directly from
                    // the nailboard.
                    result = flexDocument.CommonProps.CreatedBy;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
            set
            {
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The new creator name goes into CommonProps, and the change is reported
                    // before the document is released.
                    flexDocument.CommonProps.CreatedBy = value.Value;
                    AfterChangeProperty(flexDocument);
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        ///     Gets the date when this nailboard was created.
        /// </summary>
        /// <value>Returns the date when this nailboard was created.</value>
        public override DateTimeProperty CreatedDate
        {
            get
            {
                DateTimeProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CreatedDate is read-only and is taken from CommonProps at Common data level.
                    result = flexDocument.CommonProps.CreatedDate;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
        }

        /// <summary>
        ///     Gets or sets the description of this nailboard.
        /// </summary>
        /// <value>Sets or returns the description of this nailboard.</value>
        public override TextProperty Description
        {
            get
            {
                TextProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = flexDocument.CommonProps.Description;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
            set
            {
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The description is written to CommonProps and reported through
                    // AfterChangeProperty before the document is released.
                    flexDocument.CommonProps.Description = value.Value;
                    AfterChangeProperty(flexDocument);
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        ///     Gets the date when this nailboard was last modified.
        /// </summary>
        /// <value>Returns the date when this nailboard was last modified.</value>
        public override DateTimeProperty LastModified
        {
            get
            {
                DateTimeProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LastModified is read-only and comes from the nailboard rather than from
                    // CommonProps.
                    result = flexDocument.LastModified;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
        }

        /// <summary>
        ///     Gets the name of the person who last modified this nailboard.
        /// </summary>
        /// <value>Returns the name of the person who last modified this nailboard.</value>
        public override TextProperty LastModifiedBy
        {
            get
            {
                TextProperty result;
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LastModifiedBy is read-only and follows the same pattern as LastModified.
                    result = flexDocument.LastModifiedBy;
                    HpdAccessEnd(flexDocument);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException) });
                }

                return result;
            }
        }

        /// <summary>
        ///     Gets an indication whether the document is valid.
        /// </summary>
        /// <value>Returns an indication whether the document is valid.</value>
        public override bool IsValid
        {
            get
            {
                // Only ObjectInvalidException is mapped to false. Other exceptions, such as
                // HpdApiNotInitializedException from HpdAccessBegin, propagate unresolved.
                // HpdAccessBegin throws instead of returning null, so a normal return always
                // yields true.
                try
                {
                    ProjectCore.FlexNailboard nailboard = HpdAccessBegin(ApiDataReaderRequest.Common);
                    return nailboard != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     Removes this document.
        /// </summary>
        public override void Remove()
        {
            try
            {
                // Deletion goes through the owning project, and a UI refresh event follows.
                // Failures are resolved with FlexProjectFileOpenException and
                // FlexProjectFileLockedException passed as extra types.
                ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);

                flexDocument.Project.DeleteDocument(flexDocument);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, null);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(FlexProjectFileOpenException),
                    typeof(FlexProjectFileLockedException) });
            }
        }

        /// <summary>
        /// This bridges the base class's document-typed access to the typed HpdAccessBegin.
        /// </summary>
        protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
        {
            return HpdAccessBegin(dataRequest);
        }

        /// <summary>
        /// The `as` cast gives null for any other document type, and HpdAccessEnd ignores null.
        /// </summary>
        protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
        {
            HpdAccessEnd(hpdObject as ProjectCore.FlexNailboard);
        }

        /// <summary>
        ///     Saves nailboard with other name.
        /// </summary>
        /// <param name="name">The new name.</param>
        /// <returns>Instance of nailboard.</returns>
        public Nailboard SaveAs(string name)
        {
            // HpdAccessBegin is called before the try block, so API-state and missing-object
            // errors from it are thrown unresolved.
            ProjectCore.FlexNailboard original = HpdAccessBegin(ApiDataReaderRequest.Full);
            ProjectCore.FlexNailboard copy;
            try
            {
                // A closed document is rejected with FileClosedException, which is passed to the
                // resolver as an extra type.
                if (!original.IsOpened)
                {
                    throw new FileClosedException("Document is closed.");
                }

                // The original's command history is cleared before the copy is written, so after
                // SaveAs the original has an empty history list.
                original.CommandInvoker.ClearHistoryList();
                copy = original.SaveAs(name);
                // Occ_Selected is raised with this wrapper as sender and the original core
                // document as argument.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Selected, this, original);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(FileClosedException) });
            }

            // A null copy is checked after the try block, so this OperationFailedException reaches
            // the caller unresolved.
            if (copy == null)
            {
                throw new OperationFailedException();
            }

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, null);

            // A new wrapper is built from the copy's ID, while this instance keeps referring to
            // the original document.
            return new Nailboard(copy.ID);
        }

        /// <summary>
        ///     Gets or sets the name of the document.
        /// </summary>
        /// <value>Returns the name of the document.</value>
        public override string Name
        {
            get
            {
                // The getter has no try/catch, so errors from HpdAccessBegin reach the caller as
                // thrown.
                ProjectCore.FlexNailboard doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                string result = doc.Name;
                HpdAccessEnd(doc);
                return result;
            }
            set
            {
                try
                {
                    ProjectCore.FlexNailboard flexDocument = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Renaming is delegated to the project, and a UI refresh follows. Rename, lock
                    // and open errors are passed to the resolver as extra types.
                    flexDocument.Project.RenameDocument(flexDocument, value);
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, null);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, new[] { typeof(FlexProjectErrorRenamingFile),
                        typeof(FlexProjectFileLockedException), typeof(FlexProjectFileOpenException) });
                }
            }
        }

        internal ProjectCore.FlexNailboard HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Access is refused unless the API singleton reports Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The core document is found by the wrapper's stored ID. A missing object becomes
            // ObjectInvalidException, which several getters and IsValid handle.
            ProjectCore.FlexNailboard flexNailboard =
                (ProjectCore.FlexNailboard)FlexBaseOrganizer.FindInstance(this._ID);

            if (flexNailboard == null)
            {
                throw new ObjectInvalidException("Object with this ID (" + this._ID + ") does not exist.");
            }

            // The two enums are compared and converted through their numeric values, so their
            // members must keep the same order. Data is read only when the current status is lower
            // than the requested level. If the document already holds data above Metadata, that
            // data is disposed before the read. Example: a document at Common asked for Full is
            // disposed, then read at Full; a document at Metadata asked for Full is read directly.
            if (flexNailboard.ReaderStatus < (DataReaderStatus)dataRequest)
            {
                if (flexNailboard.ReaderStatus > DataReaderStatus.Metadata)
                {
                    flexNailboard.DisposeData();
                }

                // The request is cast first to DataReaderStatus and then to the ProjectCore
                // DataReaderRequest that Read accepts.
                flexNailboard.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)((DataReaderStatus)dataRequest));
            }

            return flexNailboard;
        }

        /// <summary>
        /// Only Common-level data is released, as Drawing2D.HpdAccessEnd: the Full data of an opened
        /// nailboard stays loaded for later calls.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.FlexNailboard hpdObject)
        {
            if (hpdObject != null)
            {
                if (hpdObject.ReaderStatus == DataReaderStatus.Common)
                {
                    hpdObject.DisposeData();
                }

                // _ID is reassigned from the core object on every release, so the wrapper follows
                // the core document's ID from then on.
                this._ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// The constructor is internal, so callers outside the assembly receive instances from the
        /// API, for example the wrapper returned by SaveAs. A NbOccsFactory is handed to the base
        /// class.
        /// </summary>
        internal Nailboard(string id) : base(id, new NbOccsFactory())
        {
        }

        /// <summary>
        ///     Gets nailboard settings object.
        /// </summary>
        /// <value>Returns nailboard settings object.</value>
        public NailboardSettings Settings
        {
            get
            {
                // The drawing comes from PrepareDrawing, and each access builds a new
                // NailboardSettings wrapper around the core settings and the nailboard. There is
                // no try/catch here, so errors propagate as thrown.
                ProjectCore.FlexNailboard nb = PrepareDrawing() as ProjectCore.FlexNailboard;
                return new NailboardSettings(nb.Settings, nb);
            }
        }

        /// <summary>
        ///     Gets date, when nailboard was last updated.
        /// </summary>
        /// <value>Returns date, when nailboard was last updated.</value>
        public override DateTimeProperty LastUpdate
        {
            get
            {
                try
                {
                    ProjectCore.FlexNailboard drawing = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The date is read from the nailboard's data sources and cast explicitly to
                    // DateTimeProperty.
                    DateTimeProperty result = (DateTimeProperty)drawing.NailboardDataSources.LastUpdated;
                    HpdAccessEnd(drawing);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Applid nailboard.
        /// </summary>
        /// <value>Returns nailboard related electrical configuration.</value>
        public override ElectricalConfigurationInfo ElectricalConfigurationInfo
        {
            get
            {
                try
                {
                    // Metadata level is enough to find the configuration ID. That ID is matched
                    // against the electrical configurations of the nailboard's variant.
                    ProjectCore.FlexNailboard nb = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    string elConfigId = nb.NailboardDataSources.ElectricalConfigurationID;
                    ElectricConfiguration electricConfiguration = nb.Variant.ElConfigurations
                        .FirstOrDefault<ElectricConfiguration>(c => c.Id == elConfigId);
                    ElectricalConfigurationInfo result = null;
                    // When no configuration has the stored ID, the property returns null rather
                    // than throwing.
                    if (electricConfiguration != null)
                    {
                        result = new ElectricalConfigurationInfo(
                            electricConfiguration.Id, electricConfiguration.Name, electricConfiguration.Description,
                            electricConfiguration.PartName, electricConfiguration.ElOptions);
                    }

                    HpdAccessEnd(nb);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Gets nailboard current display configuration.
        /// </summary>
        /// <value>Returns current display configuration.</value>
        public override EntityInfo CurrentDisplayConfiguration
        {
            get
            {
                try
                {
                    ProjectCore.FlexNailboard nb = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    // The result is null when no display configuration is current; otherwise it
                    // carries the configuration's ID as a string and its name.
                    NailboardDisplayConfiguration currentConfiguration = nb.CurrentDisplayConfiguration;
                    NailboardDisplayConfigurationInfo result = null;
                    if (currentConfiguration != null)
                    {
                        result = new NailboardDisplayConfigurationInfo(
                            currentConfiguration.ID.ToString(), currentConfiguration.Name);
                    }

                    HpdAccessEnd(nb);
                    return result;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Gets local rotation grid from nailboard.
        /// </summary>
        /// <value>Returns local rotation grid in the nailboard.</value>
        public LocalRotationGridNbStyle LocalRotationGrid
        {
            get
            {
                try
                {
                    // The core rotation grid occurrence is mapped through OccFactory. The `as`
                    // cast gives null if the mapped object is not a LocalRotationGridNbStyle.
                    ProjectCore.FlexNailboard nb = PrepareDrawing() as ProjectCore.FlexNailboard;
                    LocalRotationGridNbStyle occLocalGrid =
                        OccFactory.GetApiOccurrence(nb.OccLocalRotateGrid) as LocalRotationGridNbStyle;

                    HpdAccessEnd(nb);
                    return occLocalGrid;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Gets local displacement grid from nailboard.
        /// </summary>
        /// <value>Returns local displacement grid in the nailboard.</value>
        public LocalGridNbStyle LocalGrid
        {
            get
            {
                try
                {
                    ProjectCore.FlexNailboard nb = PrepareDrawing() as ProjectCore.FlexNailboard;
                    // LocalGrid is mapped from the core OccLocalShrinkGrid occurrence.
                    LocalGridNbStyle occLocalGrid =
                        OccFactory.GetApiOccurrence(nb.OccLocalShrinkGrid) as LocalGridNbStyle;

                    HpdAccessEnd(nb);
                    return occLocalGrid;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        internal override string TemplateFileExtension => "hxnt";

        /// <summary>
        ///     Embed the document into Quadato environment window.
        /// </summary>
        /// <param name="tryReadOnly">Indicates if the document will be opened as read only.</param>
        /// <param name="useBackup">
        ///     If it's true, the backup file will be opened, otherwise the source file will
        ///     be opened. The class instance identifier will be bound with the opened source file.
        /// </param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileClosedException">Thrown if the document is not closed.</exception>
        public override void Open(bool tryReadOnly, bool useBackup)
        {
            // When the backup is requested, the core document is restored first, and only then
            // does the base class open it.
            if (useBackup)
            {
                RestoreFlexNailboard();
            }

            base.Open(tryReadOnly, useBackup);

            ProjectCore.FlexNailboard nb = HpdAccessBegin(ApiDataReaderRequest.Common);
            // If StartPostDerivation is set after opening, FirstOpenAfterDerivation runs once on
            // the core document before it is released.
            if (nb.StartPostDerivation)
            {
                nb.FirstOpenAfterDerivation();
            }

            // Release goes through HpdDocAccessEnd, which forwards to HpdAccessEnd.
            this.HpdDocAccessEnd(nb);
        }

        /// <summary>
        ///     Applies display configuration to nailboard. The nailboard will be opened.
        /// </summary>
        /// <param name="nailboardDisplayConfiguration">The display configuration to apply.</param>
        /// <exception cref="ArgumentException">Invalid nailboard display configuration.</exception>
        public override void ApplyDisplayConfiguration(EntityInfo nailboardDisplayConfiguration)
        {
            try
            {
                // The null check runs inside the try block here, so a null argument is resolved
                // like the other errors.
                Validations.ValidateNonNullArguments(() => new[] { nailboardDisplayConfiguration });
                ProjectCore.FlexNailboard nailboard =
                    PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                // The configuration is looked up in the project's nailboard display configuration
                // set by comparing its ID as a string with the given Id. An unknown Id, or a match
                // of another configuration type (the `as` cast gives null), ends in
                // ArgumentException.
                NailboardDisplayConfiguration config =
                    nailboard.Project.NailboardDisplayConfigurationSet.DisplayConfigurations
                        .FirstOrDefault(dc => dc.ID.ToString() == nailboardDisplayConfiguration.Id)
                    as NailboardDisplayConfiguration;
                if (config == null)
                {
                    throw new ArgumentException("Invalid nailboard display configuration.");
                }

                // The matched configuration is applied with the flag set to true.
                nailboard.ApplyDisplayConfiguration(config, true);

                HpdAccessEnd(nailboard);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Updates nailboard. Nailboard will be opened.
        /// </summary>
        public override void Update()
        {
            try
            {
                // UpdateInternal runs through the API worker's Progress call, with a title looked
                // up in the LRS text table.
                HpdApi.GetInstance().Worker.Progress(Singleton<LRS>.Instance["Nailboard", "NailUpdate", "NailUpdate"],
                    this.UpdateInternal);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Gets all environment occurrences in this nailboard.
        /// </summary>
        /// <returns> Environment occurrences collection.</returns>
        public override IEnumerable<QUADATO.Harness.API.Occurrences.BaseOccurrence> GetEnvironmentOccurrences()
        {
            try
            {
                // Print frames are the only occurrences taken from the organizer; each one is
                // mapped to its API wrapper before the drawing is released.
                ProjectCore.Flex2DDrawing drawing = PrepareDrawing();
                List<QUADATO.Harness.API.Occurrences.BaseOccurrence> list = drawing.GetOrganizerOccurrencesIs<OccNPrintFrame, QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>()
                    .Select(o => OccFactory.GetApiOccurrence(o)).ToList();
                HpdAccessEnd(drawing);
                // Three grid entries are appended after release, so the list holds the print
                // frames plus 3 items. Each grid property does its own drawing access, and
                // GlobalGrid is added through an `as` cast that can add null.
                list.Add(GlobalGrid as QUADATO.Harness.API.Occurrences.BaseOccurrence);
                list.Add(LocalRotationGrid);
                list.Add(LocalGrid);
                return list;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Adds sources to this nailboard.
        /// </summary>
        /// <param name="sources">Sources to be added.</param>
        public void AddSources(IEnumerable<WireHarnessInfo> sources)
        {
            try
            {
                // The argument check is inside the try block, so a null collection is resolved
                // like other errors.
                Validations.ValidateNonNullArgument<IEnumerable<WireHarnessInfo>[]>(() => new[] { sources });
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;

                Flex2DDrawingInputs currentInputs;
                // The designer kind is taken from the inputs as they are before anything is added.
                // It stays null while the nailboard has no harnesses, and the first validated
                // source then fixes it for the rest of the loop.
                bool? isWorkdesk = GetIsWorkdesk(nailboard, out currentInputs);
                foreach (WireHarnessInfo source in sources)
                {
                    // Each source is checked against the designer kind before it is added, and the
                    // check can set isWorkdesk for the sources that follow.
                    ValidateNewSource(nailboard, source, ref isWorkdesk);
                    // The All test short-circuits, so a source already present among the data
                    // sources is skipped without calling AddNailboardDataSource. Only a failed add
                    // of a new source raises OperationFailedException.
                    if (nailboard.DataSources.GetSources().All(s => s.ReportedObjectID != source.Id) &&
                        !nailboard.AddNailboardDataSource(source.Id, source.DocumentId))
                    {
                        throw new OperationFailedException("Add source " + source.Name + " (" + source.Id +
                                                           ") failed.");
                    }
                }

                // The nailboard is updated from its new sources before the arrangers run.
                nailboard.Update();

                // The harness arranger receives the inputs captured before the sources were added,
                // together with the project's designers. The `?.` passes null when the nailboard
                // has no variant.
                HarnessArranger harnessArranger = new HarnessArranger(nailboard, currentInputs,
                    nailboard.Variant?.Project.GetDesigners());
                // Wire ends are arranged before harnesses, and the view is then rendered and
                // fitted to show the result.
                new WireEndArranger(nailboard).Arrange();
                harnessArranger.Arrange();

                nailboard.CurrentView.Render();
                nailboard.CurrentView.Fit();

                HpdAccessEnd(nailboard);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Removes sources from this nailboard.
        /// </summary>
        /// <param name="sources">Sources to be removed.</param>
        public override void RemoveSources(IEnumerable<DerivationSource> sources)
        {
            try
            {
                // The null check is again made inside the try block.
                Validations.ValidateNonNullArgument<IEnumerable<DerivationSource>[]>(() => new[] { sources });
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;

                List<string> idsToRemove = new List<string>();
                foreach (DerivationSource source in sources)
                {
                    // Every source must already feed this nailboard; any other source raises
                    // ArgumentException.
                    if (nailboard.DataSources.GetSources().Any(s => s.ReportedObjectID == source.Id))
                    {
                        // When no occurrence is found for the source ID, only the data source
                        // entry is removed, at once. Otherwise the occurrence ID is collected for
                        // the batch removal below.
                        OccBaseNailWork occ = nailboard.GetOccurrenceByIDW(source.Id);
                        if (occ == null)
                        {
                            nailboard.NailboardDataSources.RemoveHarnessSourceByID(source.Id);
                        }
                        else
                        {
                            idsToRemove.Add(occ.ID);
                        }
                    }
                    else
                    {
                        throw new ArgumentException("This drawing is not created from source '" + source.Name +
                                                    "' (" + source.Id + ").");
                    }
                }

                // Collected occurrence IDs are removed in one call, followed by an update, a
                // render and a fit of the current view.
                nailboard.RemoveNailboardSources(idsToRemove);
                nailboard.Update();
                nailboard.CurrentView.Render();
                nailboard.CurrentView.Fit();
                HpdAccessEnd(nailboard);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Inserts balloons to all wire harness related to this nailboard.
        /// </summary>
        /// <returns>The created balloon occurrence.</returns>
        public override IEnumerable<IOcc2DBalloon> PlaceBalloons()
        {
            try
            {
                // InsertBalloonsCmd runs at once, but Select and Cast are deferred. The mapping to
                // API balloons therefore happens when the caller enumerates, outside this try
                // block, and Cast throws InvalidCastException for a mapped object that is not an
                // OccNbBalloon.
                return this.InsertBalloonsCmd().Select(a => OccFactory.GetApiOccurrence(a))
                    .Cast<OccNbBalloon>();
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Brings nailboard occurrence one layer forward.
        /// </summary>
        /// <param name="occurrence">The occurrence to move.</param>
        public void BringOneLayerForward(BaseNbDrawableOccurrence occurrence)
        {
            // Each layer method only checks for null and forwards the occurrence to the matching
            // base-class helper; there is no try/catch in these methods.
            Validations.ValidateNonNullArguments(() => new[] { occurrence });
            this.SendLayerForward(occurrence);
        }

        /// <summary>
        ///     Sends nailboard occurrence one layer backward.
        /// </summary>
        /// <param name="occurrence">The occurrence to move.</param>
        public void SendOneLayerBackward(BaseNbDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => new[] { occurrence });
            this.SendLayerBackward(occurrence);
        }

        /// <summary>
        ///     Brings nailboard occurrence to front.
        /// </summary>
        /// <param name="occurrence">The occurrence to move.</param>
        public void BringToFront(BaseNbDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => new[] { occurrence });
            this.SendLeyerToFront(occurrence);
        }

        /// <summary>
        ///     Sends nailboard occurrence to back.
        /// </summary>
        /// <param name="occurrence">The occurrence to move.</param>
        public void SendToBack(BaseNbDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => new[] { occurrence });
            this.SendLayerToBack(occurrence);
        }

        /// <summary>
        ///     Moving with wire harness segments between two points.
        /// </summary>
        /// <param name="anchorPoint">The occurrence identifying anchor point.</param>
        /// <param name="movePoint">The occurrence identifying translation direction</param>
        /// <param name="moveAngle">The angle, which is used for segments translation.</param>
        public void MoveWireHarnessSegment(BaseNbControlPoint anchorPoint, BaseNbControlPoint movePoint,
            AngleProperty moveAngle)
        {
            // The null and ribbon checks run before the try block, so their exceptions are not
            // resolved. A ribbon point given as either argument is rejected.
            Validations.ValidateNonNullArguments(() => new object[] { anchorPoint, movePoint, moveAngle });
            if (anchorPoint is BaseNbRibbonPoint || movePoint is BaseNbRibbonPoint)
            {
                throw new ArgumentException("Segments of ribbon control path cannot be moved.");
            }

            try
            {
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                // If any harness on the nailboard was arranged by hand, segment moves are refused
                // for the whole nailboard.
                if (nailboard.GetOrganizerOccurrences<OccNHarness, OccNHarness>()
                    .Where(item => item.ArrangeHarnessType == ArrangeType.DrawnByHand).Any())
                {
                    throw new OperationFailedException(
                        "You are not allowed to move with wire harness segments created in workdesk.");
                }

                // The angle is converted to radians on a clone; 90 degrees, for example, becomes
                // about 1.5708.
                ApiProperties.UnitProperties.UnitClassProperty angle = moveAngle.Clone();
                angle.Convert(Unit.Radian);

                // Both points are looked up in this nailboard by ID, and anything that is not an
                // OccNControlPoint is rejected with a message naming the argument.
                OccNControlPoint cpAnchor = nailboard.GetOccurrenceByID(anchorPoint.ID) as OccNControlPoint;

                if (cpAnchor == null)
                {
                    throw new ArgumentException($"Control point '{anchorPoint.Name}' ({anchorPoint.ID}) cannot be " +
                                                "used as anchor point.");
                }

                OccNControlPoint cpGrip = nailboard.GetOccurrenceByID(movePoint.ID) as OccNControlPoint;

                if (cpGrip == null)
                {
                    throw new ArgumentException($"Control point '{movePoint.Name}' ({movePoint.ID}) cannot be " +
                                                "used for moving with wire harness segment.");
                }

                // The bunch points reachable from the anchor are collected after ResetOccPassed.
                List<OccNControlPoint> collector = new List<OccNControlPoint>();
                nailboard.ResetOccPassed();
                cpAnchor.FindAllBunchPoints(collector, null, null);

                // The grip must be one of those collected points, which keeps both points on the
                // same control path.
                if (!collector.Any(p => p.ID == cpGrip.ID))
                {
                    throw new ArgumentException($"Control point '{movePoint.Name}' ({movePoint.ID}) cannot be used " +
                                                "for moving with wire harness segment. Only control points on " +
                                                "the same control path as the anchor point are allowed.");
                }

                // The rotation command gets the radian value as float; it runs through RunCommand
                // before the nailboard is released.
                CmdN2DRotateHSegmentsDynamic cmd = new CmdN2DRotateHSegmentsDynamic(nailboard, cpAnchor, cpGrip,
                    (float)angle.Value);
                RunCommand(cmd);

                HpdAccessEnd(nailboard);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Inserts 2D objects into wire harnesses.
        /// </summary>
        /// <param name="occurrences">The occurrences to add.</param>
        /// <param name="controlPoint">The control point for instertion.</param>
        public void AddToWireHarness(IEnumerable<I2DFreeDrawing> occurrences, BaseNbControlPoint controlPoint)
        {
            // Both overloads share AddToWireHarnessInternal: one passes a control point, the other
            // a pin as the insertion target.
            this.AddToWireHarnessInternal(occurrences, controlPoint);
        }

        /// <summary>
        ///     Inserts 2D objects into wire harnesses.
        /// </summary>
        /// <param name="occurrences">The occurrences to add.</param>
        /// <param name="pin">Pin which is connected to the control point for instertion.</param>
        public void AddToWireHarness(IEnumerable<I2DFreeDrawing> occurrences, OccNbPin pin)
        {
            this.AddToWireHarnessInternal(occurrences, pin);
        }

        /// <summary>
        ///     Removes 2D objects from wire harnesses.
        /// </summary>
        /// <param name="occurrences">The occurrences to remove.</param>
        public void RemoveFromWireHarness(IEnumerable<I2DFreeDrawing> occurrences)
        {
            // The collection check runs before the try block and validates its elements as well.
            Validations.ValidateNonNullArgumentsWithCollections(() => new[] { occurrences });
            try
            {
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                // Duplicates are dropped with Distinct before the lookup. An occurrence that does
                // not resolve to an IDrawingFreeObject becomes a null entry in the list handed to
                // the command.
                List<IDrawingFreeObject> objectsToRemove = occurrences.Distinct()
                    .Select(o => nailboard.GetOccurrenceByID(o.ID) as IDrawingFreeObject).ToList();
                // The remove command runs through RunCommand, and a status other than
                // FINISHED_SUCCESSFUL is reported as OperationFailedException.
                CmdN2DRemoveHarness cmd = new CmdN2DRemoveHarness(nailboard, objectsToRemove);
                RunCommand(cmd);
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Remove from wire harness command failed.");
                }

                HpdAccessEnd(nailboard);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Places nail to the provided control point.
        /// </summary>
        /// <param name="controlPoint">The control point for nail placing.</param>
        /// <param name="position">2D position of the nail.</param>
        /// <returns>Created nail.</returns>
        /// <exception cref="PartNotFoundException">No nail connector in the place where it's going to be placed.</exception>
        public OccNbNail PlaceNail(BaseNbControlPoint controlPoint, Transform2DProperty<LengthProperty> position)
        {
            // Both arguments are checked outside the try block.
            Validations.ValidateNonNullArguments(() => new object[] { controlPoint, position });

            try
            {
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                // A nail needs either the default symbol or an available nail symbol. When neither
                // holds, the error names the configured symbol's GUID and version, read from a
                // second Settings access.
                if (!this.Settings.Objects.NailDefaults.UseDefaultSymbol && !nailboard.IsNailSymbolAvailable)
                {
                    ApiNailDefault sym = this.Settings.Objects.NailDefaults;
                    throw new PartNotFoundException($"Nail symbol ({sym.SymbolGuid.Value}_{sym.SymbolVersion.Value}) " +
                                                    "not found. Connect to correct library or use an another nail " +
                                                    "symbol.");
                }

                // The control point must resolve to an OccNControlPoint in this nailboard.
                OccNControlPoint cp = nailboard.GetOccurrenceByID(controlPoint.ID) as OccNControlPoint;
                if (cp == null)
                {
                    throw new ArgumentException("For given controlPoint was not found corresponding control point " +
                                                "occurrence in Harness.");
                }

                // The position is converted to meters and placed on the z = 0 plane.
                position.Convert(Unit.Meter);
                Point3 inserPoint = new Point3((float)position.X.Value, (float)position.Y.Value, 0);

                // The insert command gets the control point and the insertion point, and only a
                // successful status lets the created nail be mapped.
                CmdN2DInsertNailDynamic cmd = new CmdN2DInsertNailDynamic(nailboard, cp, inserPoint);
                RunCommand(cmd);
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Creating of new nail failed.");
                }

                // The created nail is mapped through OccFactory; the `as` cast gives null for
                // another API type.
                return OccFactory.GetApiOccurrence(cmd.CreatedNail) as OccNbNail;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Places table with wire harness related to this nailboard to the provided position.
        /// </summary>
        /// <param name="position">2D position of the new table.</param>
        /// <returns>Created table occurrence.</returns>
        public OccNbHarnessesTable PlaceWireHarnessesTable(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });

            // The clone and meter conversion happen before the try block, so a failure here is not
            // resolved.
            Transform2DProperty<UnitClassProperty> p = position.Clone();
            p.Convert(Unit.Meter);
            Point3 inserPoint = new Point3((float)p.X.Value, (float)p.Y.Value, 0);

            try
            {
                // This table needs no control point: the writable drawing and the insertion point
                // are all the command takes.
                ProjectCore.Flex2DDrawing drawing = this.PrepareDrawingForWriting();
                CmdN2DInsertHarnessesTable cmd = new CmdN2DInsertHarnessesTable(drawing, inserPoint);
                this.RunCommand(cmd);
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place wire harnesses table command failed.");
                }

                // The table occurrence is read from the command's OccAsBaseNailboard and mapped
                // before the drawing is released.
                OccNbHarnessesTable created =
                    this.OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as OccNbHarnessesTable;
                this.HpdAccessEnd(drawing);

                return created;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Places connectable object table attached to connector end point of control path to the provided position.
        /// </summary>
        /// <param name="controlPoint">The end point of the cable.</param>
        /// <param name="position">2D position of the new table.</param>
        /// <returns>Created table occurrence.</returns>
        public IOccConnectorTable PlaceConnectableObjectTable(IOccNbConnectorPoint controlPoint,
            Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { controlPoint, position });
            try
            {
                ProjectCore.Flex2DDrawing drawing = this.PrepareDrawingForWriting();
                // ConvertToMeters produces the meter copy of the position; X and Y become the
                // insertion point with z = 0.
                Transform2DProperty<UnitClassProperty> p = this.ConvertToMeters(position);
                Point3 inserPoint = new Point3((float)p.X.Value, (float)p.Y.Value, 0);

                // The end point must resolve to an IFanPointBase; other occurrences are rejected
                // with ArgumentException.
                IFanPointBase cp = drawing.GetOccurrenceByID(controlPoint.ID) as IFanPointBase;
                if (cp == null)
                {
                    throw new ArgumentException($"Connector table cannot be placed to the end point " +
                                                $"{controlPoint.Name} ({controlPoint.ID}).");
                }

                CmdN2DPlaceConnTableDynamic cmd = new CmdN2DPlaceConnTableDynamic(drawing, cp, inserPoint);
                this.RunCommand(cmd);
                // A failed command is reported as a control point with no related connector.
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException($"No connector related with this control point " +
                                                       $"{controlPoint.Name} ({controlPoint.ID}).");
                }

                IOccConnectorTable created =
                    this.OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccConnectorTable;
                this.HpdAccessEnd(drawing);

                return created;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Places bundle content table attached to a control point to the provided position.
        /// </summary>
        /// <param name="controlPoint">The control point for attaching the table.</param>
        /// <param name="position">2D position of the new table.</param>
        /// <returns>Created table occurrence.</returns>
        public IOccControlPathTable PlaceBundleContentTable(BaseNbControlPoint controlPoint,
            Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { controlPoint, position });
            try
            {
                ProjectCore.Flex2DDrawing drawing = this.PrepareDrawingForWriting();
                Transform2DProperty<UnitClassProperty> p = this.ConvertToMeters(position);
                Point3 inserPoint = new Point3((float)p.X.Value, (float)p.Y.Value, 0);

                // Any OccNBasePoint is accepted as the anchor for a bundle content table.
                OccNBasePoint cp = drawing.GetOccurrenceByID(controlPoint.ID) as OccNBasePoint;
                if (cp == null)
                {
                    throw new ArgumentException($"Bundle content table cannot be placed to the control point " +
                                                $"{controlPoint.Name} ({controlPoint.ID}).");
                }

                // The command takes the drawing, the point and the insertion point; its created
                // occurrence is mapped to IOccControlPathTable.
                CmdN2DPlaceControlPathTableDynamic cmd =
                    new CmdN2DPlaceControlPathTableDynamic(drawing, cp, inserPoint);
                this.RunCommand(cmd);
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place control path table command failed.");
                }

                IOccControlPathTable created =
                    this.OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccControlPathTable;
                this.HpdAccessEnd(drawing);

                return created;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Places accessory and blind plug table attached to a control point to the provided position.
        /// </summary>
        /// <param name="controlPoint">The control point for attaching the table.</param>
        /// <param name="position">2D position of the new table.</param>
        /// <returns>Created table occurrence.</returns>
        public IOccPartAccessoryTable PlacePartAccessoryTable(BaseNbControlPoint controlPoint,
            Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { controlPoint, position });
            try
            {
                ProjectCore.Flex2DDrawing drawing = this.PrepareDrawingForWriting();
                Transform2DProperty<UnitClassProperty> p = this.ConvertToMeters(position);
                Point3 inserPoint = new Point3((float)p.X.Value, (float)p.Y.Value, 0);

                // The part accessory table follows the same lookup as the bundle content table and
                // also accepts any OccNBasePoint.
                OccNBasePoint cp = drawing.GetOccurrenceByID(controlPoint.ID) as OccNBasePoint;
                if (cp == null)
                {
                    throw new ArgumentException($"Part accessory table cannot be placed to the control point " +
                                                $"{controlPoint.Name} ({controlPoint.ID}).");
                }

                // Only the command type and the error message differ from PlaceBundleContentTable.
                CmdN2DPlacePartAccessoryTableDynamic cmd =
                    new CmdN2DPlacePartAccessoryTableDynamic(drawing, cp, inserPoint);
                this.RunCommand(cmd);
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place part accessory table command failed.");
                }

                IOccPartAccessoryTable created =
                    this.OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccPartAccessoryTable;
                this.HpdAccessEnd(drawing);

                return created;
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        ///     Places a new control point of the selected control path between two provided control points.
        /// </summary>
        /// <param name="controlPoint1">First control point of the curve that should be divided.</param>
        /// <param name="controlPoint2">Second (neighboring) control point of the curve that should be divided.</param>
        /// <param name="distanceFromCp1">Desired length for the first segment of the resulting two.</param>
        /// <returns>Created control point.</returns>
        /// <exception cref="ArgumentException">The given control points are not of type 'OccNControlPoint'.</exception>
        public OccNbCustomPoint PlaceControlPoint(BaseNbControlPoint controlPoint1, BaseNbControlPoint controlPoint2,
            LengthProperty distanceFromCp1)
        {
            try
            {
                // All three arguments are checked inside the try block.
                Validations.ValidateNonNullArguments(() => new object[] { controlPoint1, controlPoint2, distanceFromCp1 });
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                // Both points must be OccNControlPoint occurrences of this nailboard, or an
                // ArgumentException is thrown.
                OccNControlPoint cp1 = nailboard.GetOccurrenceByID(controlPoint1.ID) as OccNControlPoint;
                OccNControlPoint cp2 = nailboard.GetOccurrenceByID(controlPoint2.ID) as OccNControlPoint;
                if (cp1 == null || cp2 == null)
                {
                    throw new ArgumentException("Invalid control points.");
                }

                // The distance from the first point is converted to meters on a clone; 250 mm, for
                // example, is passed as 0.25.
                LengthProperty convertedDist = distanceFromCp1.Clone() as LengthProperty;
                convertedDist.Convert(Unit.Meter);

                float convDistance = (float)convertedDist.Value;
                CmdN2DInsertCustomPointDynamic cmd =
                    new CmdN2DInsertCustomPointDynamic(nailboard, cp1, cp2, convDistance);
                // The command checks its own parameters before it runs, and its message is thrown
                // as ArgumentException, so invalid input never reaches RunCommand.
                if (!cmd.CheckAndSetupParameters(out string parametersCheckErrorMessage))
                {
                    throw new ArgumentException(parametersCheckErrorMessage);
                }

                this.RunCommand(cmd);

                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Placing command of control point failed.");
                }

                OccNbCustomPoint result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard)
                    as OccNbCustomPoint;
                this.HpdAccessEnd(nailboard);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Places inner dimensions between two provided control points.
        /// </summary>
        /// <param name="controlPoint1">The first control point.</param>
        /// <param name="controlPoint2">The second control point.</param>
        /// <returns><see cref="OccNbInnerDimension" />.</returns>
        public OccNbInnerDimension PlaceInnerDimension(BaseNbControlPoint controlPoint1,
            BaseNbControlPoint controlPoint2)
        {
            // The null check is outside the try block.
            Validations.ValidateNonNullArguments(() => new[] { controlPoint1, controlPoint2 });
            try
            {
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                OccNBasePoint cp1 =
                    nailboard.GetOccurrenceByID(controlPoint1.ID) as OccNBasePoint;
                OccNBasePoint cp2 =
                    nailboard.GetOccurrenceByID(controlPoint2.ID) as OccNBasePoint;

                if (cp1 == null || cp2 == null)
                {
                    throw new ArgumentException("Control points not found in this nailboard.");
                }

                // CanInsertDimension is checked before running, and a false value is reported as
                // non-neighboring points.
                CmdN2DInsertInnerDimesnionDynamic cmd = new CmdN2DInsertInnerDimesnionDynamic(nailboard, cp1, cp2);
                if (!cmd.CanInsertDimension)
                {
                    throw new ArgumentException("Cannot place inner dimension between these control points, because " +
                                                "they are not neighboring.");
                }

                RunCommand(cmd);

                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place inner dimension command failed.");
                }

                OccNbInnerDimension result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard)
                    as OccNbInnerDimension;

                HpdAccessEnd(nailboard);
                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Places outer dimensions between two provided control points.
        /// </summary>
        /// <param name="controlPoint1">The first control point.</param>
        /// <param name="controlPoint2">The second control point.</param>
        /// <param name="position">Position of new dimension occurrence.</param>
        /// <returns><see cref="OccNbOuterDimension" />.</returns>
        public OccNbOuterDimension PlaceOuterDimension(BaseNbControlPoint controlPoint1, BaseNbControlPoint controlPoint2,
            Transform2DProperty<LengthProperty> position)
        {
            try
            {
                // The null check here is inside the try block, unlike in PlaceInnerDimension.
                Validations.ValidateNonNullArguments(() => new object[] { controlPoint1, controlPoint2, position });

                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;

                OccNBasePoint cp1 =
                    nailboard.GetOccurrenceByID(controlPoint1.ID) as OccNBasePoint;
                OccNBasePoint cp2 =
                    nailboard.GetOccurrenceByID(controlPoint2.ID) as OccNBasePoint;

                if (cp1 == null || cp2 == null)
                {
                    throw new ArgumentException("Invalid control points.");
                }

                // The position is converted to meters on a clone and becomes the insertion point
                // with z = 0.
                Transform2DProperty<UnitClassProperty> convertedPosition = position.Clone();
                convertedPosition.Convert(Unit.Meter);
                Point3 inserPoint = new Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);

                CmdN2DInsertOuterDimensionDynamic cmd =
                    new CmdN2DInsertOuterDimensionDynamic(nailboard, cp1, cp2, inserPoint);

                RunCommand(cmd);

                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Placing command of outer dimension failed.");
                }

                OccNbOuterDimension result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard)
                    as OccNbOuterDimension;
                HpdAccessEnd(nailboard);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The base class receives the same NailboardSettings wrapper that the Settings property
        /// builds.
        /// </summary>
        internal override BaseSettings GetSettings()
        {
            return this.Settings;
        }

        /// <summary>
        /// The delete command receives the drawing cast to FlexNailboard, its current view, the
        /// occurrences and a true flag.
        /// </summary>
        internal override CmdDeleteOcc GetDeleteOccCmd(ProjectCore.Flex2DDrawing drawing,
            IEnumerable<BaseOccurrence> occs)
        {
            return new CmdN2DDeleteOcc(drawing as ProjectCore.FlexNailboard, drawing.CurrentView, occs,
                true);
        }

        /// <summary>
        /// The organizer is cast to FlexNailboard for the template command, which gives null for
        /// any other document type.
        /// </summary>
        internal override BaseSaveDocAsTemplateCmd GetSaveTemplateCommand(IFlexStudioDocument organizer,
            string filePath)
        {
            return new CmdN2DSaveAsTemplate(organizer as ProjectCore.FlexNailboard, filePath);
        }

        /// <summary>
        /// The position is converted before the type test, and only an OccNSpecialComponentBase
        /// yields a command; any other occurrence raises ArgumentException.
        /// </summary>
        internal override CmdN2DPlaceSpecialComponentsTable GetPlaceSpecialComponentTableCmd(
            ProjectCore.Flex2DDrawing drawing, BaseOccurrence specialComponent, Transform2DProperty<LengthProperty> position)
        {
            Transform2DProperty<UnitClassProperty> convertedPosition = ConvertToMeters(position);
            Point3 inserPoint = new Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);
            if (specialComponent is OccNSpecialComponentBase table)
            {
                return new CmdN2DPlaceSpecialComponentsTableDynamic(drawing, table, inserPoint);
            }

            throw new ArgumentException($"Occurrence {specialComponent.Name} ({specialComponent.ID}) is not " +
                                        $"special component from nailboard.");
        }

        /// <summary>
        /// Only an OccNSplicePoint can receive a spider diagram; any other occurrence raises
        /// ArgumentException.
        /// </summary>
        internal override CmdN2DPlaceSpliceSpider GetPlaceSpiderDiagramCmd(ProjectCore.Flex2DDrawing drawing,
            BaseOccurrence specialComponent, Transform2DProperty<LengthProperty> position)
        {
            Transform2DProperty<UnitClassProperty> convertedPosition = ConvertToMeters(position);
            Point3 inserPoint = new Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);
            if (specialComponent is OccNSplicePoint table)
            {
                return new CmdN2DPlaceSpiderDiagramDynamic(drawing, table, inserPoint);
            }

            throw new ArgumentException($"Occurrence {specialComponent.Name} ({specialComponent.ID}) is not " +
                                        $"splice from nailboard.");
        }

        /// <summary>
        /// This is the work item run by Update under the progress display, and it always returns
        /// null.
        /// </summary>
        private object UpdateInternal(object[] objs)
        {
            try
            {
                // Full data is read because the update needs the whole document.
                ProjectCore.FlexNailboard drawing = HpdAccessBegin(ApiDataReaderRequest.Full);

                // A closed document is updated in place and refreshed, then the method returns
                // without reaching HpdAccessEnd.
                if (!drawing.IsOpened)
                {
                    drawing.UpdateClosedDocument();
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, null, drawing);
                    return null;
                }

                // For an open document, the update command goes straight to the document's
                // CommandInvoker instead of RunCommand.
                CmdN2DUpdateNailboard cmd = new CmdN2DUpdateNailboard(drawing);
                drawing.CommandInvoker.ExecuteCommand(cmd);

                HpdAccessEnd(drawing);

                // Views_Changed and UI_RefreshNeeded are raised after release, with the core
                // document as argument.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Views_Changed, null, drawing);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, null, drawing);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }

            return null;
        }

        #region Copy workspace version of methods from Pinboard

        private void RestoreFlexNailboard()
        {
            ProjectCore.FlexNailboard doc = null;
            try
            {
                // The document is read at Common level and handed to the base RestoreFlexDocument;
                // Open calls this before opening from a backup.
                doc = HpdAccessBegin(ApiDataReaderRequest.Common);

                RestoreFlexDocument(doc);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// A new, unsaved core nailboard is created with only its name set.
        /// </summary>
        protected sealed override IFlexStudioDocument GetFlexDocument(string name)
        {
            ProjectCore.FlexNailboard newNailboard = new ProjectCore.FlexNailboard();
            newNailboard.Name = name;
            return newNailboard;
        }

        #endregion

        private void AddToWireHarnessInternal(IEnumerable<I2DFreeDrawing> occurrences, BaseNbOccurrence controlPoint)
        {
            // The control point is checked before the collection; both checks run outside the try
            // block.
            Validations.ValidateNonNullArguments(() => new[] { controlPoint });
            Validations.ValidateNonNullArgumentsWithCollections(() => new[] { occurrences });
            try
            {
                ProjectCore.FlexNailboard nailboard = PrepareDrawingForWriting() as ProjectCore.FlexNailboard;
                // The target must resolve to an IDrawingPoint; a pin passed from the public
                // overload is looked up by its ID in the same way.
                IDrawingPoint cp = nailboard.GetOccurrenceByID(controlPoint.ID) as IDrawingPoint;
                // Duplicates are removed, and unresolved occurrences become null entries, as in
                // RemoveFromWireHarness.
                List<IDrawingFreeObject> objectsToRemove = occurrences.Distinct()
                    .Select(o => nailboard.GetOccurrenceByID(o.ID) as IDrawingFreeObject).ToList();
                if (cp == null)
                {
                    throw new OperationFailedException($"Control point {controlPoint.Name} " +
                                                       $"({controlPoint.ID}) is not " +
                                                       $"{nameof(IDrawingPoint)}.");
                }

                // The change command gets the objects and the target point; any status other than
                // FINISHED_SUCCESSFUL raises OperationFailedException.
                CmdN2DChangeHarness cmd = new CmdN2DChangeHarness(nailboard, objectsToRemove, cp);

                RunCommand(cmd);
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Add to wire harness command failed.");
                }

                HpdAccessEnd(nailboard);
            }
            catch (Exception exception)
            {
                throw ExceptionResolver.ResolveAllExceptions(exception);
            }
        }

        /// <summary>
        /// The designer kind of the existing content is returned, and the inputs used to find it
        /// are handed back to the caller for arranging.
        /// </summary>
        internal static bool? GetIsWorkdesk(ProjectCore.FlexNailboard nailboard, out Flex2DDrawingInputs currentInputs)
        {
            bool? isWorkdesk = default;
            // The inputs are generated from the nailboard's current data sources.
            currentInputs = nailboard.GenerateNailboardInputsFromDataSources();
            if (currentInputs.Harnesses.Any())
            {
                // Only the first harness is consulted. Its designer arrange type decides the kind,
                // with DrawnByHand meaning workdesk, and no harnesses leave the result null.
                isWorkdesk = currentInputs.Harnesses.First().Value.DesignerArrangeType == ArrangeType.DrawnByHand;
            }

            return isWorkdesk;
        }

        internal static void ValidateNewSource(ProjectCore.FlexNailboard nailboard,
            WireHarnessInfo source, ref bool? isWorkdesk)
        {
            // First requires a designer whose ID equals source.DocumentId; when none exists, LINQ
            // throws InvalidOperationException, which the caller's catch passes to the resolver.
            FlexDesigner designer =
                nailboard.Variant.Project.GetDesigners().First(d => d.ID == source.DocumentId);

            // Once a kind is known, each new source must match it. Example: isWorkdesk true and a
            // designer that is not a Workdesk raise ArgumentException.
            if (isWorkdesk != null)
            {
                if ((designer.Type == FlexDocType.Workdesk) != isWorkdesk.Value)
                {
                    throw new ArgumentException("Only sources from the same type of designer as already used " +
                                                $"sources are allowed (all from " +
                                                $"{(isWorkdesk.Value ? "Workdesk" : "Workspace")}).");
                }
            }
            else
            {
                // The first source checked without a known kind fixes it through the ref parameter
                // for the later sources in AddSources.
                isWorkdesk = designer.Type == FlexDocType.Workdesk;
            }
        }
    }
}
