using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using static QUADATO.Harness.API.Common.Validations;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Capacitor symbol occurrence in Nailboard Drawing
    /// </summary>
    public class OccNbCapacitorSymbol : BaseNbPartSymbol
    {
        #region Hpd access
        /// <summary> Initializes a new instance of the <see cref="OccNbCapacitorSymbol" /> class. </summary>
        /// <param name="id">Occurrence ID.</param>
        internal OccNbCapacitorSymbol(string id)
            : base(id)
        {
        }


        /// <summary>
        /// Provides API acess to HPD.
        /// </summary>
        /// <param name="dataRequest">The type of access requested.</param>
        /// <returns>HPD occurrence for this </returns>
        /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when object
        /// with this ID does not exists.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when occurrence
        /// is deleted.</exception>
        internal ProjectCore.Occurrences.Drawing.OccNCapacitorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked before the lookup, so every member fails the same way when the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            var hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID);

            // An ID that resolves to an occurrence other than a capacitor symbol is reported as
            // nonexistent.
            if (!(hpdOccurrence is ProjectCore.Occurrences.Drawing.OccNCapacitorSymbol hpdObject))
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Unregistered occurrences are rejected as deleted, except OccBaseNailStatic
            // instances, which pass this check.
            if (hpdOccurrence is QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence realOccurrence && !realOccurrence.ParentOrganizer.IsOccRegistered(realOccurrence) //works for actions
                && !(realOccurrence is OccBaseNailStatic)) //works also for creation
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Concludes API access to HPD occurrence.
        /// </summary>
        /// <param name="hpdObject">The HPD occurrence that was accessed.</param>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Drawing.OccNCapacitorSymbol hpdObject)
        {
            // Re-reads the ID after access. A null argument leaves the stored ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion

        /// <summary>
        /// Each get returns a new copy of the model properties, and its ListChanged events are
        /// routed to ChangeUserDefinedProperties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //need to do double tolist since linq select will retrun ienumerable
                    retVal = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList().ToList());
                    retVal.RaiseListChangedEvents = true; //if this is false, the ListChanged event cannot be raised
                    retVal.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;

            }
            set
            {
                try
                {
                    // Duplicates must match on both name and runtime type. The same name with
                    // another type is accepted.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var updated_list = new PropertyList();
                    // The model list is replaced as a whole. An empty value removes all
                    // user-defined properties.
                    updated_list.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
                    var c = hpdObject as BaseOccurrence;
                    c.Properties = updated_list;
                    // Raised after the assignment so that listeners read the new list.
                    Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, c?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        #region Pins2DVisible
        /// <summary>
        /// Gets or sets a value indicating whether the pins of the part are visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible otherwise, <c>false</c> is invisible (default value is <c>true</c>).
        /// </value>
        public BooleanProperty Pins2DVisible
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var ret = new BooleanProperty(hpdObject.Pins2DVisible);

                    HpdAccessEnd(hpdObject);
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
                    // A null property is rejected before the model is accessed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The old value is captured before the write so that it can be passed on with
                    // the new one.
                    var oldVal = hpdObject.Pins2DVisible;
                    var newVal = (bool)value.Value;

                    // The model property is written through reflection so that the same
                    // PropertyInfo can then be checked for an EditorAttribute.
                    var setter = hpdObject.GetType().GetProperty(nameof(hpdObject.Pins2DVisible));

                    setter.SetValue(hpdObject, newVal);

                    var customAttr = setter.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var propertyName = setter.Name;
                    // The property name is passed on only when the property carries an
                    // EditorAttribute, including inherited ones. Otherwise an empty name is
                    // passed.
                    if (customAttr == null || customAttr.Length == 0)
                        propertyName = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, setter.Name, oldVal, newVal, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region WireSymbol
        /// <summary>
        /// Gets or sets a value indicating whether the wire symbols are visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible otherwise, <c>false</c> is invisible (default value is <c>true</c>).
        /// </value>
        public BooleanProperty WireSymbol
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var ret = new BooleanProperty(hpdObject.WireSymbolsVisible);

                    HpdAccessEnd(hpdObject);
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
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The old value is read before the write so that the storage command receives
                    // both values.
                    var oldVal = hpdObject.WireSymbolsVisible;
                    var newVal = (bool)value.Value;

                    var setter = hpdObject.GetType().GetProperty(nameof(hpdObject.WireSymbolsVisible));
                    setter.SetValue(hpdObject, newVal);

                    // The same rule as Pins2DVisible applies: without an EditorAttribute, an empty
                    // property name is passed.
                    var customAttr = setter.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var propertyName = setter.Name;
                    if (customAttr == null || customAttr.Length == 0)
                        propertyName = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, setter.Name, oldVal, newVal, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Part
        /// <summary> Returns the base part occurrence this capacitor symbol is placed on. </summary>
        public override BaseNbOccurrence Part
        {
            get
            {
                // Returns the first OccNbCapacitor parent, or null when there is none.
                return Parents.OfType<OccNbCapacitor>().FirstOrDefault();
            }
        }
        #endregion

    }
}
