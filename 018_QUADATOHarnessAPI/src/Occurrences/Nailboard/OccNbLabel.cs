using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Management for Label point in nail/ribbon board.
    /// </summary>
    public class OccNbLabel : BaseNbControlPoint, IOccNbLabel{
        /// <summary>
        /// Label point current color
        /// </summary>
        public override ColorProperty Color
        {
            get
            {
                return this.GetLabelColor();
            }
            set
            {
                this.SetLabelColor(value);
            }
        }

        /// <summary>
        /// Obtains graphical decorations.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations
        {
            get
            {
                return this.GetDecorations();
            }
        }

        /// <summary>
        /// User defined property
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException"></exception>
        /// <exception cref="ObjectInvalidException"></exception>
        /// <exception cref="OccurrenceDeletedException"></exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Each read returns a new snapshot list; editing it raises ListChanged, which
                // ChangeUserDefinedProperties handles for this label point.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(lbl.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    this.HpdAccessEnd(lbl);

                }
                catch (Exception ex)
                {
                    // All failures are rethrown through ExceptionResolver, so callers only see the
                    // API's own exception types.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // A duplicate means the same name and the same property type. For example,
                    // "Len" as a length plus "Len" as text is accepted, but two "Len" length
                    // entries throw. The check runs before the label point is fetched, so a
                    // rejected list changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) //NOTE: The second condition is logicaly evaluated only whene the first one is TRUE. Otherwise it is skipped (not evaluated). This makes it safe to use otherwise [even null can be used for second condition, for example] 
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The assigned list replaces all existing user properties rather than merging
                    // with them; an empty list removes them all.
                    PropertyList tempList = new PropertyList(); //empty list to store new user property
                    tempList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList()); //the decorator pattern is actually at CreateHpDUserDefinedProperty of UserDefinedProperty
                    lbl.Properties = tempList; //Bam! This is the moment when user prop is assigned (also with Value (value). It is here because UserDefinedProperties is propper validation mechanism

                    // Raised only after the new list is in place, so the parent organizer's
                    // listeners see the updated properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] { lbl?.ParentOrganizer, "Properties" });
                    
                    this.HpdAccessEnd(lbl);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Obtains supplier information.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return GetSupplier();
            }
        }

        /// <summary>
        /// Obtains manufacturer information.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return GetManufacturer();
            }
        }

        /// <summary>
        /// Gets or sets specifying whether the Label point can be selectable or not be selectable to user.
        /// </summary>
        /// <exception cref="HpdApiException">Base exception raised when HPD API is used incorrectly.</exception>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(lbl.Selectable);

                    this.HpdAccessEnd(lbl);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the label point is looked up, so nothing is
                    // read or changed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write because the storage command
                    // records both old and new values.
                    bool oldValue = lbl.Selectable;
                    bool newValue = (bool)value.Value;

                    Type type = lbl.GetType();
                    // The PropertyInfo is looked up by name so the same member supplies both the
                    // value write and the attribute check below.
                    PropertyInfo propertyInfo = type.GetProperty("Selectable");

                    propertyInfo.SetValue(lbl, newValue);

                    var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string name = propertyInfo.Name;

                    // Without an EditorAttribute the storage command gets an empty name, while the
                    // property name itself is still passed separately.
                    if (attributes == null || attributes.Length == 0)
                    {
                        name = string.Empty;
                    }

                    //NOTE: Start invoke procedure for storage
                    this.InvokePropertyStorageCommand(lbl, propertyInfo.Name, oldValue, newValue, name);
                    //NOTE: End invoke procedure for storage

                    this.HpdAccessEnd(lbl);

                }
                catch (Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Retrieves collection of electrical options.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
        }

        /// <summary>
        /// Gets or sets specifying whether the labels are visible or not.
        /// </summary>
        /// <exception cref="HpdApiException">Base exception raised when HPD API is used incorrectly.</exception>
        public BooleanProperty ShowLabels
        {
            get
            {
                try
                {
                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(lbl.ShowLabels);

                    this.HpdAccessEnd(lbl);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write so the storage command can record the
                    // change.
                    bool oldValue = lbl.ShowLabels;
                    bool newValue = (bool)value.Value;

                    Type type = lbl.GetType();
                    PropertyInfo propertyInfo = type.GetProperty("ShowLabels");

                    propertyInfo.SetValue(lbl, newValue);

                    var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string name = propertyInfo.Name;

                    // Same rule as Selectable: the name argument is empty unless the property
                    // carries an EditorAttribute.
                    if (attributes == null || attributes.Length == 0)
                    {
                        name = string.Empty;
                    }

                    //NOTE: Start invoke procedure for storage
                    this.InvokePropertyStorageCommand(lbl, propertyInfo.Name, oldValue, newValue, name);
                    //NOTE: End invoke procedure for storage

                    this.HpdAccessEnd(lbl);

                }
                catch (Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Obtains the label text of the Label point. This property is read-only.
        /// </summary>
        public TextProperty LabelText
        {
            get
            {
                return this.GetLabelText();
            }
        }

        /// <summary>
        /// Gets the specifying whether the label text has been customized. This property is read-only.
        /// </summary>
        /// <exception cref="HpdApiException">Base exception raised when HPD API is used incorrectly.</exception>
        public BooleanProperty CustomizedText
        {
            get
            {
                try
                {
                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(lbl.CustomizedText);

                    this.HpdAccessEnd(lbl);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the size of the Label point.
        /// </summary>
        public override LengthProperty Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // Null is rejected here; any further checks on the size happen in SetSize.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSize(value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the Label point's label text. This is the lower left corner position of the Label point's text relative to the Label point's position.
        /// </summary>
        public Transform2DProperty<LengthProperty> LabelTextPosition
        {
            get
            {
                return this.GetLabelTextPosition();
            }
            set
            {
                // Null is rejected before SetLabelTextPosition is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetLabelTextPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the label text font of the Label point.
        /// </summary>
        public ApiFont LabelFont
        {
            get
            {
                return this.GetLabelFont();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetLabelFont(value);
            }
        }

        /// <summary>
        /// Gets the label text width of the Label point.
        /// </summary>
        public LengthProperty LabelWidth
        {
            get
            {
                LengthProperty ret = null;
                try
                {
                    OccNLabelPoint lbl = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ret = new LengthProperty(lbl.LabelWidth);

                    this.HpdAccessEnd(lbl);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
        }

        /// <summary>
        /// Internal so that add-ins obtain instances only from the API; the ID is resolved again on
        /// every access.
        /// </summary>
        internal OccNbLabel(string id) : base(id) { }

        /// <summary>
        /// The checks run in this order: API state, then lookup by ID, then registration. A lookup
        /// that finds a different occurrence type fails the same way as a missing ID and throws
        /// ObjectInvalidException.
        /// </summary>
        internal OccNLabelPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccNLabelPoint lbl = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLabelPoint;
            if (lbl == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = lbl;
            // Static nails are exempt from the registration check, so they pass even when they are
            // not registered with their organizer.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return lbl;
        }

        /// <summary>
        /// Re-reads the ID from the accessed object so this wrapper keeps following it; a null
        /// object leaves the stored ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNLabelPoint hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

    }
}
