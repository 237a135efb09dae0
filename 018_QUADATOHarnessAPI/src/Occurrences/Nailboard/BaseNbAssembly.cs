using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;

using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using System.Linq;
using QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Occurrence type of assembly on nailboard / base class for nailboard assembly and nailboard static assembly.
    /// </summary>
    public abstract class BaseNbAssembly : BaseNbDrawableOccurrence
    {
        /// <summary>
        /// User defined properties of this assembly
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> ret = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each access builds a new list from the stored properties, so editing the
                    // returned list does not change the assembly by itself; the ListChanged
                    // handler writes the changes back.
                    ret = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    ret.RaiseListChangedEvents = true;
                    // The handler is attached to this particular list, so only lists obtained from
                    // this getter write edits back to the assembly.
                    ret.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return ret;
            }
            set
            {
                try
                {
                    // check if property with the name and the type already exists and cancel the rename of property or setting of type otherwise
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var pl = new Core.Props.Collections.PropertyList();
                    // The whole property list is replaced, not merged, so any property missing
                    // from the value is removed from the assembly.
                    pl.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = pl;
                    // Assigning Properties directly creates no undo entry, unlike Selectable;
                    // listeners are told through the PropGrid_Update event instead.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines if the nail containing group is selectable in visualization. 
        /// </summary>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ApiProperties.BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProp = hpdObject.Selectable;
                    var newProp = (bool)value.Value;
                    var pi = hpdObject.GetType().GetProperty("Selectable");
                    pi.SetValue(hpdObject, newProp, null);
                    var attr = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var attrName = pi.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        attrName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp, attrName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region INTERNAL & PRIVATE METHODS AND OBJECTS
        ///<summary>
        /// Create a new instance of the BaseNbAssembly.
        ///</summary>
        internal BaseNbAssembly(string id)
            : base(id)
        {
        }
        /// <summary>
        /// Start method for HPD interface version of the API object.
        /// </summary>
        /// <param name="dataRequest">Parameter from which the data are required.</param>
        internal OccNAssembly HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = OccNAssembly.FindInstance(_ID) as OccNAssembly;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // Static nail assemblies stay valid even when they are not registered with the
            // organizer; every other assembly in that state counts as deleted.
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Stop method for HPD interface version of the API object.
        /// </summary>
        /// <param name="hpdObject">HPD object for releasing.</param>
        internal void HpdAccessEnd(OccNAssembly hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
