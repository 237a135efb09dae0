/*
 * Wraps a core nailboard control-point occurrence and exposes its bending radius, its original
 * bending radius and its user-defined properties. Each accessor calls HpdAccessBegin to check the
 * API state and resolve _ID to a live core object, reads or writes it, and then calls HpdAccessEnd
 * to copy the object's ID back into _ID. The core object's ShowProperty flags decide whether a
 * radius is readable or writable, so getters can return null. Exceptions from any step are passed
 * through ExceptionResolver.ResolveAllExceptions before being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using System.Collections;
using HPD_ = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbControlPoint : BaseNbControlPoint
    {
        /// <summary>
        ///     Read-write property. Property used to drive bending radius of the control point in nailboard.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty output = null;
                try
                {
                    HPD_.OccNControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The radius is reported when it is editable (BendRadius_UI) or read-only
                    // (BendRadius_RO_VH). Either way the value is taken from BendRadius_VH; with
                    // neither flag set the result stays null.
                    if (hpdOccurrence.ShowProperty("BendRadius_UI") ||
                        hpdOccurrence.ShowProperty("BendRadius_RO_VH"))
                    {
                        output = new LengthProperty(hpdOccurrence.BendRadius_VH);
                    }
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return output;
            }
            set
            {
                try
                {
                    HPD_.OccNControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Only an editable radius may be written; a radius shown read-only is readable
                    // through the getter but refused here.
                    if (!hpdOccurrence.ShowProperty("BendRadius_UI"))
                    {
                        throw new PropertyIsNotEnabledException("BendingRadius property is not enabled for editing.");
                    }
                    // The old holder is saved before the write because the storage command needs
                    // both the previous and the new value.
                    var old = hpdOccurrence.BendRadius_UI;
                    // A null value throws here, before the core object is modified.
                    var nV = value.GetValueHolder();
                    hpdOccurrence.BendRadius_UI = nV;
                    // Invoked after the new holder is already in place, under the name
                    // BendRadius_UI.
                    InvokePropertyStorageCommand(hpdOccurrence, "BendRadius_UI", old, nV);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Read-only property. Returns the value of the bending radius property.
        /// </summary>
        public LengthProperty OriginalBendingRadius
        {
            get
            {
                LengthProperty output = null;
                try
                {
                    HPD_.OccNControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Gives null unless BendRadiusW_VH is shown; otherwise it wraps
                    // BendRadiusW_VH, which is separate from the editable radius.
                    if (hpdOccurrence.ShowProperty("BendRadiusW_VH"))
                    {
                        output = new LengthProperty(hpdOccurrence.BendRadiusW_VH);
                    }
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return output;
            }
        }

        internal OccNbControlPoint(string id) : base(id) { }

        internal QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so an uninitialized API never reaches
            // FindInstance.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPoint hpdOccurrence = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as
                QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPoint;

            // Null covers two cases: nothing came back for _ID, or the found occurrence is not an
            // OccNControlPoint.
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An existing object that is no longer registered with its parent organizer is treated
            // as deleted; static nail occurrences skip this test.
            if (hpdOccurrence != null && !hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence) && !(hpdOccurrence is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }

        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPoint hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshes _ID from the core object so that later lookups use its current ID.
                _ID = hpdObject.ID;
            }
        }

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> output = new BindingList<UserDefinedProperty>();

                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property is copied into a new UserDefinedProperty with its name
                    // and an API wrapper from ApiObjectFactory, giving the caller a separate list.
                    output = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // Raise list changed on every edit of the list (not just when the list is completelly replaced)
                    output.RaiseListChangedEvents = true;
                    // Later edits to the returned list reach ChangeUserDefinedProperties through
                    // this handler.
                    output.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return output;
            }
            set
            {
                try
                {
                    // Test for duplicities
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // A clash needs both an equal name and an equal runtime property type. For
                        // example, Width twice with one type counts 2 and throws, while Width
                        // under two different types passes. A null value fails earlier, in ToList.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // Validation runs before the lookup, so a rejected list leaves the core object
                    // untouched.
                    QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var pL = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    pL.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Assigns a whole new core list built from every entry of value, in order.
                    hpdOccurrence.Properties = pL;
                    // Invoke callback for selection set changed neccessary for FF protocol to know about user defined property change
                    Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
    }
}
