/*
 * Reads and writes an occurrence's user defined properties by converting between the internal
 * property list and UserDefinedProperty objects. Reading wraps each internal property and returns
 * a BindingList whose changes are forwarded to the occurrence. Writing rejects duplicates,
 * replaces the whole internal list, refreshes the property grid and redraws the view. Each step
 * that touches the internal occurrence sits between HpdAccessBegin and HpdAccessEnd, and
 * exceptions pass through ExceptionResolver. The IUserDefinedProperties overloads cast to
 * IOccurrence and delegate to the IOccurrence versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using HPromise = QUADATO.Harness.ProjectCore.Occurrences;
using System.ComponentModel;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Exceptions;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Extension class for IOccurrence and UserDefinedProperty class.
    /// </summary>
    internal static class UserDefinedPropertiesExtension
    {
        /// <summary>The user defined properties of an occurrence reached through its IUserDefinedProperties side.</summary>
        internal static IList<UserDefinedProperty> GetUserDefinedProperties(this IUserDefinedProperties occ)
        {
            return ((IOccurrence)occ).GetUserDefinedProperties();
        }

        /// <summary>Sets the user defined properties of an occurrence reached through its IUserDefinedProperties side.</summary>
        internal static void SetUserDefinedProperties(this IUserDefinedProperties occ, IList<UserDefinedProperty> value)
        {
            ((IOccurrence)occ).SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Method that converts internal HpD object (Property) of IOccurrence udp object to BindingList{UserDefinedProperty}
        /// </summary>
        /// <returns>Returns the list of current user defined properties.</returns>
        internal static IList<UserDefinedProperty> GetUserDefinedProperties(this IOccurrence occ)
        {
            BindingList<UserDefinedProperty> returnValue = new BindingList<UserDefinedProperty>();
            try
            {
                var baseOccurrence = (occ as BaseOccurrence);
                var hpdOccurrence = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);

                // Each internal property keeps its PropertyName as the name, and ApiObjectFactory
                // builds the matching API property.
                returnValue = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties.Select(p =>
                {
                    return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                }).ToList<UserDefinedProperty>().ToList<UserDefinedProperty>());

                returnValue.RaiseListChangedEvents = true;
                // The handler is attached after the list is filled, so later edits made through
                // the returned list, such as Add or Remove, are passed to
                // ChangeUserDefinedProperties.
                returnValue.ListChanged += new ListChangedEventHandler(baseOccurrence.ChangeUserDefinedProperties);
                baseOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return returnValue;
        }

        internal static void SetUserDefinedProperties(this IOccurrence occ, IList<UserDefinedProperty> value)
        {
            try
            {
                // Duplicates need both the same name and the same property type. For example, two
                // entries named Color with the same property type give a count of 2 and throw,
                // while entries with the same name but different types pass.
                if (value.ToList<UserDefinedProperty>().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                {
                    throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                }

                var baseOccurrence = (occ as BaseOccurrence);
                var hpdOccurrence = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                PropertyList pl = new PropertyList();
                pl.AddRange(value.ToList<UserDefinedProperty>().Select(p => { return p.CreateHpDUserDefinedProperty(); }).ToList<Property>());
                // The assignment replaces every existing property, so an empty list removes them
                // all.
                hpdOccurrence.Properties = pl;

                // Tells the property grid that the parent organizer's Properties changed, so the
                // grid shows the new list.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, 
                    new object[] { hpdOccurrence.ParentOrganizer, "Properties" });

                // Rendering is skipped when the parent organizer has no current view.
                hpdOccurrence.ParentOrganizer.CurrentView?.Render();
                baseOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

    }
}
