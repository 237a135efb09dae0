/*
 * Gives API callers ID-only wrappers around workspace accessory occurrences: leading part, clip,
 * grommet, splice and light. The wrappers hold no core data of their own. Each typed property
 * accessor first calls HpdAccessBegin, which checks that the API is initialized, looks up the core
 * occurrence by the stored _ID and confirms it is still registered in its parent organizer. The
 * accessor then reads or writes the value on that core object and finishes with HpdAccessEnd,
 * which copies the core object's ID back into _ID. Any exception raised along the way is passed
 * through ExceptionResolver.ResolveAllExceptions, and whatever that returns is thrown to the
 * caller. The RefDes setters write through reflection and then hand the old and new values to
 * InvokePropertyStorageCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    #region ACCESSORIES

    /// <summary>
    /// Wraps a leading part accessory occurrence by ID. Apart from user-defined properties it
    /// exposes no typed properties, so its own logic is only the HpdAccessBegin/HpdAccessEnd pair.
    /// </summary>
    public class OccWsLeadingPartAccessory : BaseWsAccessoryOccurrence, IOccLeadingPartAccessory
    {
        #region PROPERTIES
        /// <summary>
        /// Delegates both directions to the base helpers GetUserDefinedProperties and
        /// SetUserDefinedProperties. No occurrence lookup happens in this class for this property.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion

        #region SPECIAL CONSTRUCTORS

        /// <summary>
        /// Only stores the ID through the base constructor. Whether an occurrence with that ID
        /// exists is not checked here; that check is deferred to HpdAccessBegin on the first
        /// access.
        /// </summary>
        internal OccWsLeadingPartAccessory(string id)
            : base(id)
        { }

        #endregion

        #region PROTECTED HELPER METHODS

        /// <summary>
        /// Resolves _ID to the live core object and checks in a fixed order: API state, then
        /// lookup, then registration. It throws HpdApiNotInitializedException,
        /// ObjectInvalidException or OccurrenceDeletedException respectively. The dataRequest
        /// argument is not read in this body.
        /// </summary>
        internal OccLeadingPartEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The 'as' cast gives null in two cases: no instance has this ID, or the instance is a
            // different occurrence type. Both cases therefore end in the ObjectInvalidException
            // below.
            OccLeadingPartEC occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLeadingPartEC;

            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An object can still be found by ID after it has been removed from the document.
            // Registration in its parent organizer is what separates a live occurrence from a
            // deleted one.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Closes an access opened by HpdAccessBegin by refreshing _ID from the core object. If the
        /// core object's ID changed during the access, the wrapper follows it. A null argument
        /// leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccLeadingPartEC hpdObject)
        {
            // Check for access on deleted objects is done in the HpdAccessBegin() so the check is not needed here anymore.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }

    /// <summary>
    /// Clip accessory wrapper with the same shape as the leading part wrapper: user-defined
    /// properties plus the access pair, typed to OccClipEC.
    /// </summary>
    public class OccWsClipAccessory : BaseWsAccessoryOccurrence, IOccClipAccessory
    {
        #region PROPERTIES
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion

        #region SPECIAL CONSTRUCTORS

        /// <summary>
        /// Stores the ID only. Existence and type are checked later, in HpdAccessBegin.
        /// </summary>
        internal OccWsClipAccessory(string id)
            : base(id)
        { }

        #endregion

        #region PROTECTED HELPER METHODS

        /// <summary>
        /// Same checks and order as the other wrappers. The lookup must yield an OccClipEC; an ID
        /// that belongs to another occurrence type is reported as not existing.
        /// </summary>
        internal OccClipEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccClipEC occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccClipEC;

            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Rejects occurrences that are still findable by ID but no longer registered with
            // their organizer, meaning they were deleted from the document.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Refreshes _ID from the resolved clip so later lookups use the core object's current ID.
        /// Null is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccClipEC hpdObject)
        {
            // Check for access on deleted objects is done in the HpdAccessBegin() so the check is not needed here anymore.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }

    /// <summary>
    /// Grommet accessory wrapper. Its structure matches the clip wrapper, typed to OccGrommetEC.
    /// </summary>
    public class OccWsGrommetAccessory : BaseWsAccessoryOccurrence, IOccGrommetAccessory
    {
        #region PROPERTIES
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion

        #region SPECIAL CONSTRUCTORS

        internal OccWsGrommetAccessory(string id)
            : base(id)
        { }

        #endregion

        #region PROTECTED HELPER METHODS

        /// <summary>
        /// Fails fast when the API is not initialized, before any lookup is attempted. After that,
        /// a missing or wrong-typed instance and a deregistered one produce different exceptions.
        /// </summary>
        internal OccGrommetEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A result that is not an OccGrommetEC becomes null here and is then treated like a
            // missing ID.
            OccGrommetEC occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccGrommetEC;

            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Runs only after a successful access. It keeps _ID in line with the core object's ID.
        /// </summary>
        internal void HpdAccessEnd(OccGrommetEC hpdObject)
        {
            // Check for access on deleted objects is done in the HpdAccessBegin() so the check is not needed here anymore.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }

    /// <summary>
    /// Splice accessory wrapper. Besides the read/write RefDes it offers read-only length and text
    /// getters, each of which resolves the core OccSpliceEC again on every call.
    /// </summary>
    public class OccWsSpliceAccessory : BaseWsAccessoryOccurrence, IOccSpliceAccessory
    {
        #region PROPERTIES
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// The setter validates, resolves the occurrence, writes the new string via reflection and
        /// then reports the change with InvokePropertyStorageCommand. The getter wraps the current
        /// string in a new TextProperty.
        /// </summary>
        public TextProperty RefDes
        {
            set
            {
                try
                {
                    // Rejects a null TextProperty before the occurrence is resolved, so no core
                    // state is touched on that path.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be captured before the write below, because it is passed
                    // along with the new one to the storage command.
                    String oldValue = hpdObject.RefDes;
                    // Assumes value.Value holds a string. Any other type raises
                    // InvalidCastException, which the catch hands to ExceptionResolver.
                    String newValue = (String)value.Value;

                    // Looks up the property by name on the runtime type of the core object. The
                    // write and the attribute check that follow both depend on this lookup finding
                    // a public RefDes property.
                    var propertyInfo = hpdObject.GetType().GetProperty("RefDes");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // The 'true' argument makes inherited EditorAttribute declarations count as
                    // well.
                    object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    String propertyEditor = propertyInfo.Name;
                    // propertyEditor is the property name when an EditorAttribute is present,
                    // otherwise an empty string. For example, "RefDes" with no attribute becomes
                    // "".
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyEditor = String.Empty;
                    }

                    // The value has already been written by the reflection call above. This passes
                    // the property name, old and new strings and the editor name to the base
                    // class, which decides what is recorded.
                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditor /* optional - used only if property has editor attribute */);

                    // Reached only when every earlier step succeeded. If an exception occurs, _ID
                    // is not refreshed.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Every exception type, including the API's own, goes through the resolver,
                    // which decides which exception the caller finally sees.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            get
            {
                TextProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each get returns a fresh TextProperty holding the string read at that
                    // moment, not a live binding to the occurrence.
                    result = new TextProperty(hpdObject.RefDes);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size is read from the core Size_VH member.
                    result = new LengthProperty(hpdObject.Size_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FixedExtraLength maps to the core AddOnLength member.
                    result = new LengthProperty(hpdObject.AddOnLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // PreferredCoating maps to the core PreferedPlating member. The API name and
                    // the core name differ.
                    result = new TextProperty(hpdObject.PreferedPlating);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // StrippingLength maps to the core StripLength member.
                    result = new LengthProperty(hpdObject.StripLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only, like the other getters below RefDes. No setters exist for these
                    // values in this class.
                    result = new LengthProperty(hpdObject.CavitySize);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty EmbeddedLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccSpliceEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // EmbeddedLength maps to the core EmbededLength member. This getter exists on
                    // splices only.
                    result = new LengthProperty(hpdObject.EmbededLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        #endregion

        #region SPECIAL CONSTRUCTORS

        /// <summary>
        /// Stores the ID only. The splice is resolved and validated on each property access.
        /// </summary>
        internal OccWsSpliceAccessory(string id)
            : base(id)
        { }

        #endregion

        #region PROTECTED HELPER METHODS

        /// <summary>
        /// Returns the live OccSpliceEC for _ID after the state, type and registration checks.
        /// Every splice property above goes through this method first.
        /// </summary>
        internal OccSpliceEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A lookup that yields a different occurrence type becomes null and is reported as a
            // missing ID.
            OccSpliceEC occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccSpliceEC;

            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Distinguishes a deleted splice from a live one whose wrapper still holds its ID.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Copies the core object's ID back into _ID at the end of each access. Null is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccSpliceEC hpdObject)
        {
            // Check for access on deleted objects is done in the HpdAccessBegin() so the check is not needed here anymore.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }

    /// <summary>
    /// Light accessory wrapper. It shares the splice's RefDes and length getters, has no
    /// EmbeddedLength, and adds RatedCurrent and PowerConsumption.
    /// </summary>
    public class OccWsLightAccessory : BaseWsAccessoryOccurrence, IOccLightAccessory
    {
        #region PROPERTIES
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        public TextProperty RefDes
        {
            set
            {
                try
                {
                    // Null is rejected before any lookup or write, so nothing is changed on this
                    // path.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    String oldValue = hpdObject.RefDes;
                    String newValue = (String)value.Value;

                    // Same reflection write as in the splice wrapper, here against the runtime
                    // type of OccLightEC.
                    var propertyInfo = hpdObject.GetType().GetProperty("RefDes");
                    propertyInfo.SetValue(hpdObject, newValue);
                    object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    String propertyEditor = propertyInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyEditor = String.Empty;
                    }

                    // Called only after the reflection write. It receives the name, the old and
                    // new strings and the editor name, which is empty when no EditorAttribute is
                    // present.
                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyEditor /* optional - used only if property has editor attribute */);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            get
            {
                TextProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.RefDes);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size reads Size_VH, as in the splice wrapper.
                    result = new LengthProperty(hpdObject.Size_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.AddOnLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // PreferredCoating reads PreferedPlating.
                    result = new TextProperty(hpdObject.PreferedPlating);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.StripLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.CavitySize);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public CurrentProperty RatedCurrent
        {
            get
            {
                CurrentProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core RatedCurrent value in a new CurrentProperty on each call.
                    result = new CurrentProperty(hpdObject.RatedCurrent);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        public PowerProperty PowerConsumption
        {
            get
            {
                PowerProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core PowerConsumption value in a new PowerProperty on each call.
                    result = new PowerProperty(hpdObject.PowerConsumption);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        #endregion

        #region SPECIAL CONSTRUCTORS

        /// <summary>
        /// Stores the ID only. Existence and type are checked on each access.
        /// </summary>
        internal OccWsLightAccessory(string id)
            : base(id)
        { }

        #endregion

        #region PROTECTED HELPER METHODS

        /// <summary>
        /// Same check order as the other wrappers, returning OccLightEC.
        /// </summary>
        internal OccLightEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A non-light occurrence with this ID becomes null here and is then reported as
            // missing.
            OccLightEC occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLightEC;

            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A light that is found but not registered counts as deleted and raises
            // OccurrenceDeletedException.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Refreshes _ID from the resolved light after each successful access. A null argument
        /// leaves it unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccLightEC hpdObject)
        {
            // Check for access on deleted objects is done in the HpdAccessBegin() so the check is not needed here anymore.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }

    #endregion
}
