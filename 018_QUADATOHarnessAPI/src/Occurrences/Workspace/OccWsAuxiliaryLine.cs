/*
 * Presents an auxiliary line occurrence of the project model to API callers and addresses it by
 * the ID in _ID. Start point, end point, color and control points are read or written on the live
 * OccSupportLine returned by HpdAccessBegin, and HpdAccessEnd then copies its ID back. Anchoring
 * and the user-defined properties are handed to shared extension helpers instead. The StartPoint,
 * EndPoint and Color setters write the model first and then pass the old and new values to
 * InvokePropertyStorageCommand. Exceptions raised in those members are converted by
 * ExceptionResolver.ResolveAllExceptions and rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using std = System.Collections;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using System.Reflection;
using QUADATO.Harness.MathLib.Styling;
using HpdBaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsAuxiliaryLine : BaseWsAuxiliaryObject, IOccAuxiliaryLine
    {
        public TransformProperty<LengthProperty> StartPoint
        {
            get
            {
                TransformProperty<LengthProperty> data = null;
                try
                {
                    OccSupportLine hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The start is held as a ValueHolderList, and entries 0, 1 and 2 become the
                    // three components of the returned TransformProperty, so the list is expected
                    // to hold at least three entries.
                    ValueHolderList lengths = hpdOccurrence.Start;

                    data = new TransformProperty<LengthProperty>(
                        new LengthProperty(lengths[0]),
                        new LengthProperty(lengths[1]),
                        new LengthProperty(lengths[2]));

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return data;
            }

            set
            {
                try
                {
                    // Null is checked inside the try, so the resulting exception is also passed
                    // through ExceptionResolver.
                    Validations.ValidateNonNullArgument(() => new TransformProperty<LengthProperty>[] { value });
                    OccSupportLine hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old list is read before the assignment so that the storage command
                    // receives the value being replaced.
                    ValueHolderList oldV = hpdOccurrence.Start;
                    ValueHolderList newV = value.GetValueHolderList();
                    // Start is assigned directly, unlike Color, which is set through reflection.
                    // The last storage argument here is null rather than a name.
                    hpdOccurrence.Start = newV;
                    // The property name is passed as the literal "Start", which has to match the
                    // model property that was just written.
                    InvokePropertyStorageCommand(hpdOccurrence, "Start", oldV, newV, null);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        public TransformProperty<LengthProperty> EndPoint
        {
            get
            {
                TransformProperty<LengthProperty> data = null;
                try
                {
                    OccSupportLine hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same as StartPoint but reads the End list, and again takes its first three
                    // entries as the components.
                    ValueHolderList lengths = hpdOccurrence.End;

                    data = new TransformProperty<LengthProperty>(
                        new LengthProperty(lengths[0]),
                        new LengthProperty(lengths[1]),
                        new LengthProperty(lengths[2]));

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return data;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArgument(() => new TransformProperty<LengthProperty>[] { value });
                    OccSupportLine hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same order as in StartPoint: capture the old End list, assign the new one,
                    // then record both under the literal "End".
                    ValueHolderList oldV = hpdOccurrence.End;
                    ValueHolderList newV = value.GetValueHolderList();
                    hpdOccurrence.End = newV;
                    InvokePropertyStorageCommand(hpdOccurrence, "End", oldV, newV, null);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Resolves the line, asks it for its control points and maps each one through _occFactory
        /// to its API wrapper. The as-cast turns any result that is not an
        /// OccWsAuxiliaryControlPoint into a null element.
        /// </summary>
        public IEnumerable<IOccAuxiliaryControlPoint> GetAuxiliaryControlPoints()
        {
            OccSupportLine hpdOccurrence = null;
            try
            {
                hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Select is deferred, so the factory mapping runs only when the caller enumerates
                // the result. By then the finally block has already called HpdAccessEnd, and
                // exceptions raised during enumeration do not reach the catch below.
                return hpdOccurrence.GetControlPoints().Select(cp => _occFactory.GetApiOccurrence(cp) as OccWsAuxiliaryControlPoint);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            finally
            {
                // Runs on success and on failure. If HpdAccessBegin threw, hpdOccurrence is still
                // null, and HpdAccessEnd ignores it.
                HpdAccessEnd(hpdOccurrence);
            }
        }

        #region IUserDefinedProperties Members

        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        #endregion

        /// <summary>
        /// This property determines whether the line is anchored.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return OccurrencePropertyExtension.GetAnchored(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }

        public ColorProperty Color
        {
            get
            {
                ColorProperty data = null;
                try
                {
                    OccSupportLine hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The model's FlexColor is wrapped in a new ColorProperty for the caller.
                    data = new ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return data;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSupportLine hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor oldValue = hpdOccurrence.Color;
                    // value.Value is cast to System.Drawing.Color and wrapped in a new FlexColor,
                    // which becomes the model's color.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                    // Color is set through reflection by its name. The property's EditorAttribute,
                    // inherited ones included, then decides the last storage argument: "Color"
                    // when an attribute is declared, an empty string otherwise.
                    PropertyInfo prop = hpdOccurrence.GetType().GetProperty("Color");
                    prop.SetValue(hpdOccurrence, newValue);
                    object[] atts = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propName = prop.Name;
                    if (atts == null || atts.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, prop.Name, oldValue, newValue, propName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        #region Properties

        #region Internal Constructors

        internal OccWsAuxiliaryLine(string id)
            : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Resolves _ID with the same three checks as for the other auxiliary objects: an
        /// initialized API, an object under _ID that is an OccSupportLine (any other type gives
        /// null through the as-cast and counts as nonexistent), and continued registration with its
        /// parent organizer, without which it counts as deleted.
        /// </summary>
        internal OccSupportLine HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // 1. Check the API state
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // 5. Return the underlying HPD object
            var hpdOccurrence = SelfControler<HpdBaseOccurrence>.FindInstance(_ID) as OccSupportLine;
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }

            // check if the master occurrence is still a part of the same object graph as its 'copy'
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException(
                    "Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }

            return hpdOccurrence;
        }

        /// <summary>
        /// Copies the resolved line's ID back into _ID; a null argument, as passed by the finally
        /// block after a failed resolve, leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSupportLine hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Properties
    }
}
