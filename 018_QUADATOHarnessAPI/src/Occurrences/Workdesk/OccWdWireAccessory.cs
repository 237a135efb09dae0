/*
 * Exposes a wire accessory occurrence to API callers as typed property wrappers, keeping only an
 * ID string and no reference to the core object. Each property here except UserDefinedProperties
 * opens access with HpdAccessBegin, reads or writes the core OccWireEC, and closes with
 * HpdAccessEnd. HpdAccessBegin checks that the API is initialized, finds the core object by ID and
 * confirms it is still registered with its organizer. HpdAccessEnd copies the core object's ID
 * back into _ID. Writable properties set the core value by reflection and then call
 * InvokePropertyStorageCommand with the property name, the old and new values and a category. Any
 * exception inside those accessors is passed through ExceptionResolver.ResolveAllExceptions, and
 * the resolved exception is thrown instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents an accessory on a workdesk wire.
    /// </summary>
    public class OccWdWireAccessory : BaseWdAccessoryOccurrence, IOccWireAccessory
    {
        /// <summary>
        /// Represents a collection of user-defined properties on a workdesk wire accessory.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegates to the base class helper, and unlike the other properties here it has
                // no try/catch, so exceptions are not passed through ExceptionResolver at this
                // level.
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Gets the color of a workdesk wire accessory.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                // Each read-only getter follows this shape: open access, wrap the current core
                // value in a new property object, then close access, so a new wrapper is created
                // on every read.
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ColorProperty prop = new ColorProperty(ec.PG_Color);
                    // HpdAccessEnd runs only when the read succeeded; if the wrapper construction
                    // throws, control goes straight to the catch and _ID keeps its previous value.
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    // Failures from HpdAccessBegin (API not initialized, unknown ID, deleted
                    // occurrence) and from the read itself all arrive here, and the caller sees
                    // the exception the resolver returns.
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets and sets the length of a workdesk wire accessory.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty prop = new LengthProperty(ec.Length_VH);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // Rejects a null LengthProperty before the core object is touched, so nothing
                    // is written and no storage command is issued.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value holder is captured before the reflective write so that both
                    // the previous and the new state can be handed to
                    // InvokePropertyStorageCommand.
                    ValueHolder oldValue = ec.Length_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    // The core property is located by its string name, so renaming Length_VH on
                    // OccWireEC makes GetProperty return null and the SetValue call below fails.
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("Length_VH");
                    propInfo.SetValue(ec, newValue);
                    object[] attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string category = propInfo.Name;
                    // Category is the property name when the property carries an EditorAttribute
                    // and an empty string otherwise; for example, an undecorated Length_VH yields
                    // "" while a decorated one yields "Length_VH".
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }
                    // The core value has already been changed when this runs; the command receives
                    // the property name, the old and new holders and the category computed above.
                    InvokePropertyStorageCommand(ec, propInfo.Name, oldValue, newValue, category);

                    HpdAccessEnd(ec);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the cross-section of a workdesk wire accessory.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    AreaProperty prop = new AreaProperty(ec.CoreDiameter);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        
        /// <summary>
        /// Gets the outside diameter of a workdesk wire accessory.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty prop = new LengthProperty(ec.OutsideDiameter);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets and sets the imprint on a workdesk wire accessory.
        /// </summary>
        public TextProperty Imprint
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty prop = new TextProperty(ec.Imprint);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // Same null rejection as the Length setter; after it, value.Value must hold a
                    // string, or the cast below throws and is resolved like any other failure.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = ec.Imprint;
                    // Imprint is stored on the core object as a plain string, so the text is
                    // unwrapped from value.Value instead of being converted with GetValueHolder as
                    // Length is.
                    string newValue = (string)value.Value;
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("Imprint");
                    propInfo.SetValue(ec, newValue);
                    object[] attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string category = propInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }
                    // Category follows the same EditorAttribute rule as in the Length setter.
                    InvokePropertyStorageCommand(ec, propInfo.Name, oldValue, newValue, category);

                    HpdAccessEnd(ec);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the material code of a workdesk wire accessory.
        /// </summary>
        public TextProperty MaterialCode
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty prop = new TextProperty(ec.MaterialCode);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the minimum bending radius factor of a workdesk wire accessory.
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    DecimalProperty prop = new DecimalProperty(ec.MinBendRadius_VH);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the resistivity of a workdesk wire accessory.
        /// </summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ResistivityProperty prop = new ResistivityProperty(ec.Resistivity);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the maximum permissible voltage of a workdesk wire accessory.
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    VoltageProperty prop = new VoltageProperty(ec.MaxVoltage);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the maximum permissible current of a workdesk wire accessory.
        /// </summary>
        public CurrentProperty MaxCurrent
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    CurrentProperty prop = new CurrentProperty(ec.MaxCurrent);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the strands of a workdesk wire accessory.
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty prop = new TextProperty(ec.Strands);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Determines whether a workdesk wire accessory is insulated.
        /// </summary>
        public BooleanProperty Insulation
        {
            get
            {
                try
                {
                    OccWireEC ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty prop = new BooleanProperty(ec.Insulation);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Only the ID is stored; the core OccWireEC is looked up again by that ID on every access.
        /// </summary>
        internal OccWdWireAccessory(string id)
            : base(id)
        { }

        #endregion

        #region IApiDataAccess members

        /// <summary>
        /// Runs three checks in order, each with its own exception: the API singleton must be
        /// Initialized, the ID must resolve to an OccWireEC in the SelfControler cache, and that
        /// object must still be registered with its ParentOrganizer.
        /// </summary>
        internal OccWireEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Check the API status.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Check the existance of the underlying object in the cache.
            OccWireEC hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccWireEC;
            // Null covers both an unknown ID and an ID whose cached object is not an OccWireEC,
            // because the lookup uses an as-cast.
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(
                    "Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Check the validity of this API instance.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                // Being found in the cache is not enough: an object that is not registered with
                // its ParentOrganizer is reported as deleted, and the wrapper does not operate on
                // it.
                throw new OccurrenceDeletedException(
                    "Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Closes an access by copying the core object's ID back into _ID, so later lookups use the
        /// core object's current ID; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccWireEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
