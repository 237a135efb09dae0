/*
 * Exposes a wire end to API callers as typed properties, together with a link back to its wire,
 * using a core OccNode that is found by ID. Each accessor that touches the node opens access with
 * HpdAccessBegin, which checks the API state, resolves the ID and confirms the node is still
 * registered. It then closes with HpdAccessEnd, which copies the node's ID back into _ID. Setters
 * write the node by reflection and then call InvokePropertyStorageCommand with the old and new
 * values. StrippingLength can be set only while UserDefinedStrippingLength is true, and
 * CoatingLength only while Coating is true, so callers must set the flag first. GetWire and
 * GetParentPath turn the node's wire into an API wire object through WdOccsFactory.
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
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using CoreEnums = QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a workdesk wire end.
    /// </summary>
    public class OccWdWireEnd : BaseWdOccurrence, IOccWireEnd
    {
        #region Properties

        /// <summary>
        /// Gets and sets the stripping length of a workdesk wire end.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    // Reads have no flag check; only the setter requires
                    // UserDefinedStrippingLength.
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty prop = new LengthProperty(ec.StripLength);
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
                    // The flag is read through the public getter, which opens and closes its own
                    // access before the node is opened for writing. For example, with
                    // CustomizeStripLength false, assigning any length throws
                    // PropertyIsNotEnabledException and the stored StripLength stays unchanged.
                    if (!(bool)this.UserDefinedStrippingLength.Value)
                    {
                        // Thrown inside the try, so this exception also passes through
                        // ExceptionResolver before it reaches the caller.
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = ec.StripLength;
                    ValueHolder newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("StripLength");
                    propInfo.SetValue(ec, newValue);
                    // Unlike the EditorAttribute-based setters in this class, this call uses the
                    // overload without a category argument.
                    InvokePropertyStorageCommand(ec, propInfo.Name, oldValue, newValue);

                    HpdAccessEnd(ec);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets and sets the coating length of a workdesk wire end.
        /// </summary>
        public LengthProperty CoatingLength
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty prop = new LengthProperty(ec.CoatingLength);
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
                    // Gated like StrippingLength but keyed on Coating: while Coating is false, any
                    // coating length is refused with PropertyIsNotEnabledException before the node
                    // is opened.
                    if (!(bool)this.Coating.Value)
                    {
                        throw new PropertyIsNotEnabledException("Coating is not enabled.");
                    }

                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = ec.CoatingLength;
                    ValueHolder newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("CoatingLength");
                    propInfo.SetValue(ec, newValue);
                    InvokePropertyStorageCommand(ec, propInfo.Name, oldValue, newValue);

                    HpdAccessEnd(ec);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets and sets the coating material of a workdesk wire end.
        /// </summary>
        public TextProperty CoatingMaterial
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Returns the enum member's name as text, which is the form the setter parses
                    // back.
                    TextProperty prop = new TextProperty(ec.CoatingMaterial.ToString());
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
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    CoreEnums.CoatingMaterial oldValue = ec.CoatingMaterial;
                    // Enum.Parse with default options is case-sensitive and also accepts a numeric
                    // string; a name that matches no CoatingMaterial member throws
                    // ArgumentException, and a non-string value.Value fails the cast, both
                    // resolved like other failures.
                    CoreEnums.CoatingMaterial newValue = (CoreEnums.CoatingMaterial)Enum.Parse(typeof(CoreEnums.CoatingMaterial), (string)value.Value);
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("CoatingMaterial");
                    propInfo.SetValue(ec, newValue);
                    InvokePropertyStorageCommand(ec, propInfo.Name, oldValue, newValue);

                    HpdAccessEnd(ec);
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets a parent wire of a workdesk wire end.
        /// </summary>
        /// <returns>A parent wire of a workdesk wire end.</returns>
        public IWire GetWire()
        {
            try
            {
                WdOccsFactory factory = new WdOccsFactory();
                // Requests Full data, while every other accessor in this class requests Common.
                OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The node's wire is converted to the program's BaseOccurrence (the alias above),
                // and the factory returns its API counterpart, which is cast to BaseWdWire; if the
                // factory returns another type, the cast throws and the failure is resolved below.
                BaseWdWire result = (BaseWdWire)factory.GetApiOccurrence(ec.GetWire() as BaseOccurrence);
                HpdAccessEnd(ec);
                return result;
            }
            catch (Exception e)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets a parent wire of a workdesk wire end.
        /// </summary>
        /// <returns>A parent wire of a workdesk wire end.</returns>
        public IControlPathWithEnds GetParentPath()
        {
            // Returns the same object GetWire produces, so it shares GetWire's checks and its
            // exception handling.
            return this.GetWire();
        }

        #endregion

        /// <summary>
        /// Represents a collection of user-defined properties on a workdesk wire end.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegates to the base class helpers and adds no exception resolution of its own.
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Determines whether a workdesk wire end has user-defined stripping length.
        /// </summary>
        public BooleanProperty UserDefinedStrippingLength
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty prop = new BooleanProperty(ec.CustomizeStripLength);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // This flag gates the StrippingLength setter, so set it to true before assigning a
            // stripping length.
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = ec.CustomizeStripLength;
                    bool newValue = (bool)value.Value;
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("CustomizeStripLength");
                    propInfo.SetValue(ec, newValue);
                    // Category is the property name when CustomizeStripLength carries an
                    // EditorAttribute, and an empty string otherwise.
                    object[] attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string category = propInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }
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
        /// Determines whether a workdesk wire end has a coating.
        /// </summary>
        public BooleanProperty Coating
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty prop = new BooleanProperty(ec.Coating);
                    HpdAccessEnd(ec);
                    return prop;
                }
                catch (Exception e)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            // Gates the CoatingLength setter the same way UserDefinedStrippingLength gates
            // StrippingLength.
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = ec.Coating;
                    bool newValue = (bool)value.Value;
                    System.Reflection.PropertyInfo propInfo = ec.GetType().GetProperty("Coating");
                    propInfo.SetValue(ec, newValue);
                    // Same EditorAttribute-based category rule as the UserDefinedStrippingLength
                    // setter.
                    object[] attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string category = propInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }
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
        /// Gets the outside diameter of a workdesk wire end.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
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
        /// Gets the wire name of a workdesk wire end.
        /// </summary>
        public TextProperty WireName
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty prop = new TextProperty(ec.WireName);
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
        /// Gets an opposite pin in relation to a workdesk wire end.
        /// </summary>
        public IPinBase OppositePin
        {
            get
            {
                // The pin is obtained through this object's IOccWireEnd interface view, and no
                // exception resolution is added here.
                return ((IOccWireEnd)this).GetOppositePin();
            }
        }

        /// <summary>
        /// Gets a pin connected to the end of a workdesk wire end.
        /// </summary>
        public IPinBase ConnectedPin
        {
            get
            {
                // Forwards to GetConnectedPin without adding exception resolution.
                return this.GetConnectedPin();
            }
        }

        /// <summary>
        /// Gets the cross-section of a workdesk wire end.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                try
                {
                    OccNode ec = HpdAccessBegin(ApiDataReaderRequest.Common);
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

        #region Constructors

        /// <summary>
        /// Only the ID is kept; the core OccNode is looked up again by this ID on each access.
        /// </summary>
        internal OccWdWireEnd(string id)
            : base(id)
        { }

        #endregion

        #region IApiDataAccess members

        /// <summary>
        /// Runs the same three ordered checks as the accessory class's access method, but the ID
        /// must resolve to an OccNode; an ID whose cached object is of another type yields null
        /// from the as-cast, which raises ObjectInvalidException.
        /// </summary>
        internal OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Check the API status.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Check the existance of the underlying object in the cache.
            OccNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNode;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(
                    "Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Check the validity of this API instance.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                // A node that is found in the cache but not registered with its ParentOrganizer is
                // treated as removed from the document.
                throw new OccurrenceDeletedException(
                    "Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the node's ID into _ID after a successful access so that later lookups use the
        /// node's current ID; a null argument leaves _ID as it is.
        /// </summary>
        internal void HpdAccessEnd(OccNode hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
