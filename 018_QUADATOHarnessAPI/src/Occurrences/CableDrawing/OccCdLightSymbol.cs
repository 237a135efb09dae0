/*
 * Exposes a light symbol of the cable drawing through the API: its user-defined properties, two
 * visibility flags and the light part that owns it. Every accessor finds the live core
 * OccNLightSymbol from _ID with HpdAccessBegin, which checks API state, existence and
 * registration. It then reads or writes that object and calls HpdAccessEnd to store its current ID
 * back. Failures are passed through ExceptionResolver.ResolveAllExceptions and rethrown. The two
 * flag setters write through reflection and then give the old and new values to
 * InvokePropertyStorageCommand. The property list setter instead assigns the core collection
 * directly and raises a property grid update event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using APICommon = QUADATO.Harness.API.Common;
using HpdOccurrenceDataModels = QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdLightSymbol : BaseCdPartSymbol
    {
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            
            get
            {
                // This placeholder is never returned on failure, because any exception from the
                // lookup or conversion is rethrown.
                BindingList<ApiProperties.UserDefinedProperty> list = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);
                    // Every read builds a new list of wrappers, each holding a property name and a
                    // converted value, separate from the core collection.
                    list = new BindingList<ApiProperties.UserDefinedProperty>
                        (hpd.Properties
                        .Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList().ToList());

                    list.RaiseListChangedEvents = true;
                    // Changes made to the returned list raise ListChanged, which is routed to
                    // ChangeUserDefinedProperties.
                    list.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return list;
            }
            set
            {
                try
                {
                    // An entry is rejected when another entry shares both its name and its runtime
                    // property type. For example, two "Color" entries of the same property type
                    // throw, while "Color" with two different property types passes. The check
                    // runs before any lookup, so nothing is changed on rejection; a null value
                    // fails in ToList and also reaches the resolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);
                    var properties = new Core.Props.Collections.PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    var hpdOcc = hpd;
                    // Replaces the symbol's entire collection, so properties left out of value are
                    // removed.
                    hpdOcc.Properties = properties;
                    // The property grid update is raised only after the assignment, with the
                    // parent organizer and the name "Properties" as arguments.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdOcc?.ParentOrganizer, nameof(hpdOcc.Properties) });

                    HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

            }
        }

        public ApiProperties.BooleanProperty Pins2DVisible
        {
            get
            {
                ApiProperties.BooleanProperty prop;
                try
                {
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);

                    // Each read wraps the core flag's current value in a new BooleanProperty.
                    prop = new ApiProperties.BooleanProperty(hpd.Pins2DVisible);
                    
                    HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return prop;
            }

            set
            {
                try
                {
                    // A null BooleanProperty is rejected here, before the symbol is looked up.
                    APICommon.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);

                    // The previous value is captured before writing, so it can be passed to
                    // InvokePropertyStorageCommand together with the new one.
                    object oldValue = hpd.Pins2DVisible;

                    // value.Value is cast to bool; if the cast fails, the exception is passed to
                    // the resolver and the symbol is left unchanged.
                    bool sent = (bool)value.Value;


                    // The core property is looked up by name on the runtime type, so this string
                    // has to match the core property's name exactly.
                    PropertyInfo prop = hpd.GetType().GetProperty("Pins2DVisible");

                    prop.SetValue(hpd, sent);

                    // The attribute string sent with the command is the property name when the
                    // property, including inherited declarations, carries an EditorAttribute, and
                    // an empty string otherwise.
                    var subStrat = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attribute = prop.Name;
                    if (subStrat == null || subStrat.Length == 0)
                    {
                        attribute = string.Empty;
                    }

                    // By this point the flag is already set on the core object; the command
                    // receives the property name, old value, new value and attribute string.
                    InvokePropertyStorageCommand(hpd, prop.Name, oldValue, sent, attribute);


                    HpdAccessEnd(hpd);

                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

            }
        }

        public ApiProperties.BooleanProperty WireSymbol
        {
            get
            {
                ApiProperties.BooleanProperty prop;
                try
                {
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);

                    // Exposed as WireSymbol, but it reads the core flag WireSymbolsVisible.
                    prop = new ApiProperties.BooleanProperty(hpd.WireSymbolsVisible);
                    
                    HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return prop;
            }

            set
            {
                try
                {
                    // Follows the same validate, capture, write and store steps as the
                    // Pins2DVisible setter, applied to WireSymbolsVisible.
                    APICommon.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest.Common);

                    object oldValue = hpd.WireSymbolsVisible;

                    bool sent = (bool)value.Value;


                    // The reflected name is WireSymbolsVisible, not the API property name
                    // WireSymbol.
                    PropertyInfo prop = hpd.GetType().GetProperty("WireSymbolsVisible");

                    prop.SetValue(hpd, sent);

                    var subStrat = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attribute = prop.Name;
                    if (subStrat == null || subStrat.Length == 0)
                    {
                        attribute = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpd, prop.Name, oldValue, sent, attribute);


                    HpdAccessEnd(hpd);

                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

            }
        }

        internal OccCdLightSymbol(string id) : base(id) { }

        /// <summary>
        /// Returns the matching core light symbol or throws, so every accessor can use the result
        /// without checking for null.
        /// </summary>
        internal HpdOccurrenceDataModels.Drawing.OccNLightSymbol HpdAccessBegin(APICommon.Enums.ApiDataReaderRequest dataRequest)
        {
            //we check the state of the API
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            //try to find the HpD object
            HpdOccurrenceDataModels.Drawing.OccNLightSymbol hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpdOccurrenceDataModels.Drawing.OccNLightSymbol;

            if (hpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            ProjectCore.Occurrences.BaseOccurrence hpdOcc = hpdObject;
            // A symbol that is found but no longer registered with its parent organizer is
            // reported as deleted; static nail occurrences skip this check.
            if (hpdObject != null && !hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc) && !((hpdOcc is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// end the access to the HpD associated object.
        /// </summary>
        internal void HpdAccessEnd(HpdOccurrenceDataModels.Drawing.OccNLightSymbol hpdObject)
        {
            // update the ID in case it has changed
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #region <-- Occurrence members -->


        /// <summary>
        /// Get the parent object of the object.
        /// </summary>
        /// <value> 
        /// Gets the parent object of the occurrence. If the object has no parent object, it returns null.
        /// </value>
        /// <remarks>Setter is Not supported.</remarks>
        public override BaseCdOccurrence Part
        {
            get
            {
                // Returns the first parent that is an OccCdLight, skipping other parent types, or
                // null when there is none.
                return Parents.OfType<OccCdLight>().FirstOrDefault();
            }
        }
        #endregion <-- Occurrence members -->
    }
}
