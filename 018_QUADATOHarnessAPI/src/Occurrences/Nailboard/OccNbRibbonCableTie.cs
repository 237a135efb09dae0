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
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Management for cable tie in nail/ribbon board.
    /// </summary>
    public class OccNbRibbonCableTie : BaseNbRibbonPoint, IOccNbCableTie
    {
        /// <summary>
        /// Flat tie point current color
        /// </summary>
        public override ColorProperty Color
        {
            get
            {
                return this.GetTieColor();
            }
            set
            {
                this.SetTieColor(value);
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
                // Each read builds a fresh snapshot; edits to the returned list reach the tie
                // through ChangeUserDefinedProperties.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(occFlatTie.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    this.HpdAccessEnd(occFlatTie);

                }
                catch (Exception ex)
                {
                    // Exceptions are normalised by ExceptionResolver, so callers see the API's
                    // exception types.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only when both the name and the property
                    // type match. The check runs before the tie is fetched, so a rejected list
                    // leaves it untouched.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) //NOTE: The second condition is logicaly evaluated only whene the first one is TRUE. Otherwise it is skipped (not evaluated). This makes it safe to use otherwise [even null can be used for second condition, for example] 
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The whole property set is replaced, not merged; assigning an empty list
                    // clears every user property.
                    PropertyList tempList = new PropertyList(); //empty list to store new user property
                    tempList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList()); //the decorator pattern is actually at CreateHpDUserDefinedProperty of UserDefinedProperty
                    occFlatTie.Properties = tempList; //Bam! This is the moment when user prop is assigned (also with Value (value). It is here because UserDefinedProperties is propper validation mechanism

                    // Notifies the parent organizer only after the new list is assigned.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] { occFlatTie?.ParentOrganizer, "Properties" });
                    
                    this.HpdAccessEnd(occFlatTie);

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
        /// Gets or sets specifying whether the Flat tie point can be selectable or not be selectable to user.
        /// </summary>
        /// <exception cref="HpdApiException">Base exception raised when HPD API is used incorrectly.</exception>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(occFlatTie.Selectable);

                    this.HpdAccessEnd(occFlatTie);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the tie is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the write so that the storage command receives both the old
                    // and the new value.
                    bool oldValue = occFlatTie.Selectable;
                    bool newValue = (bool)value.Value;

                    Type type = occFlatTie.GetType();
                    PropertyInfo propertyInfo = type.GetProperty("Selectable");

                    propertyInfo.SetValue(occFlatTie, newValue);

                    var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string name = propertyInfo.Name;

                    // The name argument is empty unless the property carries an EditorAttribute.
                    if (attributes == null || attributes.Length == 0)
                    {
                        name = string.Empty;
                    }

                    //NOTE: Start invoke procedure for storage
                    this.InvokePropertyStorageCommand(occFlatTie, propertyInfo.Name, oldValue, newValue, name);
                    //NOTE: End invoke procedure for storage

                    this.HpdAccessEnd(occFlatTie);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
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
        /// Gets or sets specifying whether the Flat tie point can be displayed or not.
        /// </summary>
        /// <exception cref="Exceptions.HpdApiException">Base exception raised when HPD API is used incorrectly.</exception>
        public BooleanProperty ShowCableTies
        {
            get
            {
                try
                {
                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(occFlatTie.ShowTies);

                    this.HpdAccessEnd(occFlatTie);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The public name is ShowCableTies, but the stored change is recorded under
                    // the core property name "ShowTies".
                    bool oldValue = occFlatTie.ShowTies;
                    bool newValue = (bool)value.Value;

                    Type type = occFlatTie.GetType();
                    PropertyInfo propertyInfo = type.GetProperty("ShowTies");

                    propertyInfo.SetValue(occFlatTie, newValue);

                    var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string name = propertyInfo.Name;

                    // Without an EditorAttribute the storage command gets an empty name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        name = string.Empty;
                    }

                    //NOTE: Start invoke procedure for storage
                    this.InvokePropertyStorageCommand(occFlatTie, propertyInfo.Name, oldValue, newValue, name);
                    //NOTE: End invoke procedure for storage

                    this.HpdAccessEnd(occFlatTie);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the size of the cable tie point.
        /// </summary>
        public override LengthProperty Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // Null is rejected here; SetSize handles any further checks on the value.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSize(value);
            }
        }

        /// <summary>
        /// Gets the specifying cable tie width. This property is read-only.
        /// </summary>
        public LengthProperty TieWidth
        {
            get
            {
                LengthProperty ret = null;
                try
                {
                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ret = new LengthProperty(occFlatTie.TieWidth);

                    this.HpdAccessEnd(occFlatTie);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the maximum diameter of the cable tie. This property is read-only.
        /// </summary>
        public LengthProperty MaxDiameter
        {
            get
            {
                LengthProperty ret = null;
                try
                {
                    OccNFlatTiePoint occFlatTie = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads TieMaxDiameter_UI, not a raw diameter field.
                    LengthProperty maxDiameterPara = new LengthProperty(occFlatTie.TieMaxDiameter_UI);
                    ret = maxDiameterPara;

                    this.HpdAccessEnd(occFlatTie);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
        }

        /// <summary>
        /// Internal so that only the API creates instances; each access finds the tie again by ID.
        /// </summary>
        internal OccNbRibbonCableTie(string id) : base(id) { }

        /// <summary>
        /// The API must be initialised, the ID must resolve to a flat tie point, and the tie must
        /// be registered unless it is a static nail. A wrong occurrence type throws the same
        /// exception as a missing ID.
        /// </summary>
        internal OccNFlatTiePoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccNFlatTiePoint occFlatTie = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFlatTiePoint;
            if (occFlatTie == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = occFlatTie;
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return occFlatTie;
        }

        /// <summary>
        /// Refreshes the stored ID from the accessed tie; a null tie is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccNFlatTiePoint hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
