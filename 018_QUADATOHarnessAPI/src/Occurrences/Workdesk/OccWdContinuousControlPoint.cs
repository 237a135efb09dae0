/*
 * Wraps a continuous control point occurrence in a workdesk, backed by an HPD
 * OccNonOrientedControlPoint that is found by ID on each access. The bending radius and the actual
 * bending radius are read only when ShowProperty reports the underlying field as shown; otherwise
 * PropertyDoesNotExistException is raised. Anchoring, position, 3D export and user-defined
 * properties are delegated to shared extension helpers, and writes to them are null-checked.
 * HpdAccessBegin validates the API state, the object's existence and its registration, and
 * HpdAccessEnd copies the object's ID back into _ID after use.
 */
#region // Initialization

using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;

using HPD = QUADATO.Harness.ProjectCore;

#endregion // Initialization

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Concrete control point; it gets the bundle-connectable contract from BaseWdControlPoint.
    /// </summary>
    public class OccWdContinuousControlPoint : BaseWdControlPoint, IOccContinuousControlPoint
    {
        #region Constructor

        /// <summary>
        /// Only stores the ID; the HPD object is not located until a property is accessed.
        /// </summary>
        internal OccWdContinuousControlPoint(string id)
            : base(id)
        {
        }

        #endregion

        #region IOccContinuousControlPoint Members

        /// <summary>
        /// The set radius, stored in PathInterpolationRadius_VH. Both accessors first ask the HPD
        /// object whether that property is shown for this occurrence.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty result;
                try
                {
                    HPD.Occurrences.Designer.OccNonOrientedControlPoint itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A property that is not shown is treated as absent: callers get
                    // PropertyDoesNotExistException rather than its value.
                    if (!itsHpdObj.ShowProperty("PathInterpolationRadius_VH"))
                    {
                        // Released here because the throw below leaves the try before the normal
                        // HpdAccessEnd call is reached.
                        HpdAccessEnd(itsHpdObj);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    result = new LengthProperty(itsHpdObj.PathInterpolationRadius_VH);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    // The caught exception is passed to ExceptionResolver together with the
                    // PropertyDoesNotExistException type.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }

                return result;
            }

            set
            {
                try
                {
                    HPD.Occurrences.Designer.OccNonOrientedControlPoint itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!itsHpdObj.ShowProperty("PathInterpolationRadius_VH"))
                    {
                        HpdAccessEnd(itsHpdObj);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Captured before the write so the storage command receives the replaced
                    // value.
                    var oldValue = itsHpdObj.PathInterpolationRadius_VH;
                    // GetValueHolder converts the LengthProperty into the value written to
                    // PathInterpolationRadius_VH; the getter builds a LengthProperty back from
                    // that same field.
                    var newValue = value.GetValueHolder();
                    var prop = itsHpdObj.GetType().GetProperty("PathInterpolationRadius_VH");
                    prop.SetValue(itsHpdObj, newValue);
                    // Uses the four-argument form, so no category is computed for this property.
                    InvokePropertyStorageCommand(itsHpdObj, prop.Name, oldValue, newValue);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Read-only counterpart taken from PathInterpolationRadiusReal_VH, with its own
        /// ShowProperty check.
        /// </summary>
        public LengthProperty ActualBendingRadius
        {
            get
            {
                LengthProperty result;

                try
                {
                    HPD.Occurrences.Designer.OccNonOrientedControlPoint itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!itsHpdObj.ShowProperty("PathInterpolationRadiusReal_VH"))
                    {
                        // Released early, as in BendingRadius, before the missing property is
                        // reported.
                        HpdAccessEnd(itsHpdObj);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    result = new LengthProperty(itsHpdObj.PathInterpolationRadiusReal_VH);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }

                return result;
            }
        }

        /// <summary>
        /// Delegates to the helper shared with the other workdesk occurrences.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        public BooleanProperty Anchored
        {
            get { return OccurrencePropertyExtension.GetAnchored(this); }

            set
            {
                // Anchored, Position and Exportable3D reject null before delegating. These checks
                // run outside any try, so their exceptions are not routed through
                // ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }

        /// <summary>
        /// Read and written by the translatable extension helpers, not through HpdAccessBegin.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get { return TranslatableExtensions.GetPosition(this); }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                TranslatableExtensions.SetPosition(this, value);
            }
        }

        public BooleanProperty Exportable3D
        {
            get { return OccurrencePropertyExtension.GetExportable3D(this); }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetExportable3D(this, value);
            }
        }

        #endregion // IOccContinuousControlPoint Members

        #region HPD Adapters

        /// <summary>
        /// Provides standard mechanism for restricted access to HPD objects.
        /// </summary>
        /// <param name="dataRequest">The request level information.</param>
        ///<remarks>
        ///This method does not support multithreaded execution.
        ///<para>
        /// <b> Note: Any call to this method must be paired with the call to method <see cref="HpdAccessEnd"/>.
        /// If this does not happen, the new instance of an object is not freed and will cause dirt in the memory.</b>
        /// </para>
        /// </remarks>
        internal HPD.Occurrences.Designer.OccNonOrientedControlPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state of the HPD API singleton is checked before any lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    string.Format("API is not in the 'initialized' state."));
            }

            // The as-cast returns null when the ID is unknown or belongs to another occurrence
            // type; both cases lead to ObjectInvalidException.
            HPD.Occurrences.Designer.OccNonOrientedControlPoint itsHpdObj = HPD.SelfControler
                <HPD.Occurrences.BaseOccurrence>.FindInstance(_ID)
                                  as
                                  HPD.Occurrences.Designer.OccNonOrientedControlPoint;

            if (null == itsHpdObj)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.",
                                                               _ID));
            }

            // Registration with the parent organizer is required; an object found by ID but not
            // registered raises OccurrenceDeletedException.
            if (false == itsHpdObj.ParentOrganizer.IsOccRegistered(itsHpdObj))
            {
                throw new OccurrenceDeletedException(string.Format(
                    "Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            return itsHpdObj;
        }

        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccNonOrientedControlPoint hpdObject)
        {
            if (null != hpdObject)
            {
                // Copies the HPD object's ID into _ID so later lookups use its current ID; a null
                // argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
