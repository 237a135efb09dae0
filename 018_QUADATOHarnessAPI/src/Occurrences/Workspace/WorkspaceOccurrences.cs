/*
 * Exposes label, insulator end, shield end and cable twist end occurrences to API callers as
 * lightweight wrappers that keep an occurrence ID (_ID) rather than the core object. Each read or
 * write first resolves that ID to the live core object through HpdAccessBegin, which checks the
 * API state, looks the ID up, checks the object type and confirms the object is still registered
 * in its document. The value is then read or written, and HpdAccessEnd copies the core object's ID
 * back into the wrapper. Any exception raised along the way is passed through
 * ExceptionResolver.ResolveAllExceptions and the result is rethrown. Parent paths are found by
 * filtering the Parents collection by interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using HpdBase = QUADATO.Harness.ProjectCore;
using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences;
using HpdOccDes = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HPDC = QUADATO.Harness.Core;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    //----------------------------------------------------------------------------

    public class OccWsLabel : BaseWsLabel, IOccLabel
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Reading and writing user-defined properties is handed to helper methods called on
            // this wrapper, so this class does no core lookup for them.
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        public IOccCableUnit CableUnit
        {
            // The cable unit is resolved by a helper method rather than through HpdAccessBegin in
            // this class.
            get { return this.GetCableUnit(); }
        }

        //----------------------------------------------------------------------------

        internal OccWsLabel(string id)
            : base(id)
        {
        }

        //----------------------------------------------------------------------------

        internal HpdOccDes.OccLabel HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state check comes before any lookup, so an uninitialized API fails with
            // HpdApiNotInitializedException rather than a lookup error.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // The "as" cast yields null both when no occurrence has this ID and when the ID
            // belongs to an occurrence that is not an OccLabel, so both cases end in the same
            // ObjectInvalidException.
            HpdOccDes.OccLabel target = HpdOcc.BaseOccurrence.FindInstance(_ID) as HpdOccDes.OccLabel;
            if (target == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            // An object can still be found by ID after it has been removed from its document, so
            // the parent organizer's registration is checked as well, and a deleted occurrence
            // raises OccurrenceDeletedException.
            if (!target.ParentOrganizer.IsOccRegistered(target))
                throw
                    new OccurrenceDeletedException("Occurrence (" + _ID +
                                                   ") is deleted from this document. It is no more valid.");

            // Callers read from or write to this returned core object directly.
            return target;
        }
    }

    //----------------------------------------------------------------------------

    public class OccWsInsulatorEnd : BaseWsOccurrence, IOccInsulatorEnd
    {
        /// <summary>
        /// Same helper-based user-defined property access as the label wrapper.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty value;
                try
                {
                    // The read path is begin, read, end; if HpdAccessBegin throws, no value is
                    // built and HpdAccessEnd is not called.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core object's outside diameter holder is wrapped in a LengthProperty for
                    // the API caller.
                    value = new LengthProperty(hpdObject.OutsideDiameter);
                    // Reached only when the read succeeded, so the stored ID is refreshed only
                    // after a successful access.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every exception, including the ones HpdAccessBegin throws, is turned into
                    // whatever ResolveAllExceptions returns before it reaches the caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        public TextProperty WireName
        {
            get
            {
                TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The wire name follows the same begin, read, end pattern, wrapped as a
                    // TextProperty.
                    value = new TextProperty(hpdObject.WireName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        public IPinBase OppositePin
        {
            // The opposite and connected pins are resolved by helper methods, not by
            // HpdAccessBegin in this class.
            get { return this.GetOppositePin(); }
        }
        public IPinBase ConnectedPin
        {
            get { return this.GetConnectedPin(); }
        }
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The AreaProperty is built from the core object's CoreDiameter value holder.
                    value = new AreaProperty(hpdObject.CoreDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        //----------------------------------------------------------------------------

        internal OccWsInsulatorEnd(string id)
            : base(id)
        {
        }

        //----------------------------------------------------------------------------

        internal HpdOccDes.OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // This lookup uses the same checks as the label wrapper, except that the core object
            // must be an OccNode.
            HpdOccDes.OccNode target = HpdOcc.BaseOccurrence.FindInstance(_ID) as HpdOccDes.OccNode;
            if (target == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            if (!target.ParentOrganizer.IsOccRegistered(target))
                throw
                    new OccurrenceDeletedException("Occurrence (" + _ID +
                                                   ") is deleted from this document. It is no more valid.");

            return target;
        }
        internal void HpdAccessEnd(HpdOccDes.OccNode hpdObject)
        {
            // The null guard keeps the current ID when no object is passed; otherwise the wrapper
            // takes the core object's ID, so later accesses look up whatever ID the object now
            // has.
            if (hpdObject != null) _ID = hpdObject.ID;
        }
        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core property is StripLength, wrapped as a LengthProperty for the
                    // caller.
                    value = new LengthProperty(hpdObject.StripLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowProperty("StripLengthReadOnly") returning true means the length is
                    // locked, so the write stops before anything changes; the exception is thrown
                    // inside the try and also passes through the resolver.
                    if (hpdObject.ShowProperty("StripLengthReadOnly"))
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }
                    // The old holder is captured before the write so that the storage command
                    // receives both the before and the after values.
                    HPDC.Props.ValueHolder curValue = hpdObject.StripLength;
                    HPDC.Props.ValueHolder newValue = value.GetValueHolder();
                    // The property is located by its name string, which must match the core
                    // property name exactly; propInfo.Name then passes that same name to the
                    // storage command.
                    var propInfo = hpdObject.GetType().GetProperty("StripLength");
                    propInfo.SetValue(hpdObject, newValue);
                    // The change is recorded only after the new value is already set on the core
                    // object; if recording throws, the value stays set and HpdAccessEnd is
                    // skipped.
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, curValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public IInsulator GetInsulator()
        {
            // Takes the first IInsulator among the parents in collection order; with none, LINQ's
            // First throws InvalidOperationException, which is not caught here.
            return Parents.OfType<IInsulator>().First();
        }
        public IControlPathWithEnds GetParentPath()
        {
            // For an insulator end, the parent control path is the insulator itself.
            return GetInsulator();
        }
    }

    //----------------------------------------------------------------------------

    public class OccWsShieldEnd : BaseWsOccurrence, IOccShieldEnd
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // User-defined properties again go through the shared helpers.
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The shield end outside diameter uses the same begin, read, end sequence as
                    // the insulator end.
                    value = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        public TextProperty WireName
        {
            get
            {
                TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new TextProperty(hpdObject.WireName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        public IPinBase OppositePin
        {
            get { return this.GetOppositePin(); }
        }
        public IPinBase ConnectedPin
        {
            get { return this.GetConnectedPin(); }
        }
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // As with the insulator end, the cross section is built from the CoreDiameter
                    // holder.
                    value = new AreaProperty(hpdObject.CoreDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        //----------------------------------------------------------------------------

        internal OccWsShieldEnd(string id)
            : base(id)
        {
        }

        //----------------------------------------------------------------------------

        internal HpdOccDes.OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // Resolves to an OccNode with the same three checks: API state, type match and
            // registration.
            HpdOccDes.OccNode target = HpdOcc.BaseOccurrence.FindInstance(_ID) as HpdOccDes.OccNode;
            if (target == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            if (!target.ParentOrganizer.IsOccRegistered(target))
                throw
                    new OccurrenceDeletedException("Occurrence (" + _ID +
                                                   ") is deleted from this document. It is no more valid.");

            return target;
        }

        //----------------------------------------------------------------------------

        internal void HpdAccessEnd(HpdOccDes.OccNode hpdObject)
        {
            // Adopts the core object's current ID after a successful access.
            if (hpdObject != null) _ID = hpdObject.ID;
        }
        public BooleanProperty UserDefinedStrippingLength
        {
            // The shield end stripping and coating values are read and written only through helper
            // methods, so none of them pass through HpdAccessBegin or HpdAccessEnd in this class.
            get { return this.GetUserDefinedStrippingLength(); }
            set { this.SetUserDefinedStrippingLength(value); }
        }
        public LengthProperty StrippingLength
        {
            get { return this.GetStrippingLength(); }
            // Stripping length is handled by its own helpers, kept apart from the
            // UserDefinedStrippingLength flag above.
            set { this.SetStrippingLength(value); }
        }
        public BooleanProperty Coating
        {
            get { return this.GetCoating(); }
            set { this.SetCoating(value); }
        }
        public LengthProperty CoatingLength
        {
            get { return this.GetCoatingLength(); }
            set { this.SetCoatingLength(value); }
        }
        public TextProperty CoatingMaterial
        {
            get { return this.GetCoatingMaterial(); }
            set { this.SetCoatingMaterial(value); }
        }
        public IOccShield GetShield()
        {
            // The shield is found by a helper method rather than by filtering Parents as the other
            // ends do.
            return this.GetShieldInternal();
        }
        public IControlPathWithEnds GetParentPath()
        {
            // For a shield end, the parent control path is the shield returned by GetShield.
            return GetShield();
        }
    }

    //----------------------------------------------------------------------------

    public class OccWsCablesTwistEnd : BaseWsOccurrence, IOccCablesTwistEnd
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Shared user-defined property helpers, as in the other wrappers.
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The twist end outside diameter follows the usual begin, read, end sequence.
                    value = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        public TextProperty WireName
        {
            get
            {
                TextProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The wire name is read from the core node and wrapped as a TextProperty.
                    value = new TextProperty(hpdObject.WireName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        public IPinBase OppositePin
        {
            // Pin lookups are handed to helper methods.
            get { return this.GetOppositePin(); }
        }
        public IPinBase ConnectedPin
        {
            get { return this.GetConnectedPin(); }
        }

        //----------------------------------------------------------------------------

        internal OccWsCablesTwistEnd(string id)
            : base(id)
        {
        }

        //----------------------------------------------------------------------------

        internal HpdOccDes.OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // The twist end also resolves to an OccNode, with the same existence and registration
            // checks.
            HpdOccDes.OccNode target = HpdOcc.BaseOccurrence.FindInstance(_ID) as HpdOccDes.OccNode;
            if (target == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            if (!target.ParentOrganizer.IsOccRegistered(target))
                throw
                    new OccurrenceDeletedException("Occurrence (" + _ID +
                                                   ") is deleted from this document. It is no more valid.");

            return target;
        }
        internal void HpdAccessEnd(HpdOccDes.OccNode hpdObject)
        {
            // Takes the core object's ID so the next lookup uses it.
            if (hpdObject != null) _ID = hpdObject.ID;
        }
        //----------------------------------------------------------------------------
        public LengthProperty Untwisted
        {
            get
            {
                LengthProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The public name is Untwisted, but the core property read is UntwistedLength.
                    value = new LengthProperty(hpdObject.UntwistedLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The read-only flag "UntwistedLengthReadOnly" blocks the edit before any
                    // value changes.
                    if (hpdObject.ShowProperty("UntwistedLengthReadOnly"))
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }
                    // The previous holder is kept so that the storage command can be given the old
                    // and new values.
                    HPDC.Props.ValueHolder curValue = hpdObject.UntwistedLength;
                    HPDC.Props.ValueHolder newValue = value.GetValueHolder();
                    // The reflection lookup uses the core property name "UntwistedLength", not the
                    // public name Untwisted.
                    var propInfo = hpdObject.GetType().GetProperty("UntwistedLength");
                    propInfo.SetValue(hpdObject, newValue);
                    // Called after SetValue, so the core object already holds the new value when
                    // the command is invoked.
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, curValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public IOccCablesTwist GetTwist()
        {
            // Returns the first IOccCablesTwist parent; an end with no such parent makes First
            // throw InvalidOperationException, and nothing here catches it.
            return Parents.OfType<IOccCablesTwist>().First();
        }
        public IControlPathWithEnds GetParentPath()
        {
            // For a twist end, the parent control path is the twist itself.
            return GetTwist();
        }
    }

    //----------------------------------------------------------------------------
}
