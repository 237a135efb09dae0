/*
 * Exposes a shield wire occurrence through the public wire interface and reads live data from the
 * project core by ID. Direct reads follow one pattern: HpdAccessBegin checks the API state and
 * resolves _ID to a registered core object, the value is wrapped in an API property, and
 * HpdAccessEnd writes the object's ID back into _ID. Many inherited or interface members are
 * switched off and throw the disabled-property exception. Others delegate to shared extension
 * helpers. Failures in the direct reads and in the pin operations pass through ExceptionResolver
 * before they reach the caller.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings;
using System.Linq.Expressions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;

using ProjIO = QUADATO.Harness.ProjectCore.Occurrences;
using ProjOccInt = QUADATO.Harness.API.Occurrences.Interfaces;
using Extensions = QUADATO.Harness.API.Common.Extensions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Takes its wire behaviour from BaseWsWire and overrides the members that a shield wire either
    /// reads differently or does not support.
    /// </summary>
    public class OccWsShieldWire : BaseWsWire,
        IOccShieldWire
    {
        #region Public Methods

        public override LengthProperty Length
        {
            // Reads Length_VH from the core object, viewed as a control path, and wraps the core
            // value unchanged in a LengthProperty.
            get
            {
                LengthProperty length;

                // Any failure, including an invalid or deleted occurrence reported by
                // HpdAccessBegin, is translated by ExceptionResolver. HpdAccessEnd is then
                // skipped, so _ID keeps its previous value.
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    length = new LengthProperty( ( hpdObject as ProjIO.Designer.OccControlPath ).Length_VH );
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return length;
            }
        }

        /// <summary>
        /// Returns the raw length (without adding bending radii, contact allowances, etc.)
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty length;

                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Uses the same access pattern as Length, but reads RawLength_VH instead of
                    // Length_VH.
                    length = new LengthProperty( ( hpdObject as ProjIO.Designer.OccControlPath ).RawLength_VH );
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return length;
            }
        }
        
        public override TextProperty Name
        {
            get => base.Name;
            // Renaming is blocked: the setter always throws the disabled-property exception, while
            // the getter still returns the base name.
            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }

        /// <summary>
        /// Disabled in both directions: reading or writing throws, and so do the other members
        /// below that use propertyDisabledException.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }

        public LengthProperty BendingRadius
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }

        /// <summary>
        /// Only the getter is overridden, and it throws, so the colour of a shield wire cannot be
        /// read.
        /// </summary>
        public override ColorProperty Color
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }

        public override TextProperty Imprint
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }

        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }
        /// <summary>
        /// Delegated to the shared wire helper instead of being read directly; no exception
        /// translation happens in this class.
        /// </summary>
        public LengthProperty CableLength
        {
            get => OccWireExtension.GetCableLength(this);
        }

        public IOccConductiveShield ConductiveShield
        {
            get => OccWireExtension.GetConductiveShield(this);
        }

        /// <summary>
        /// Pin lookup is delegated to the reconnection helpers, and any exception is converted by
        /// ExceptionResolver.
        /// </summary>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            try
            {
                return ReconnectableExtensions.GetPinsConnected(this);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// No argument checks happen in this method: from and to are passed to
        /// ReconnectableExtensions as given, and its exceptions are translated.
        /// </summary>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                ReconnectableExtensions.ReconnectWire(this, from, to);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public override TextProperty MaterialCode
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }
        public BooleanProperty Selectable
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }

        /// <summary>
        /// Control points come from the common path helper, which is called without exception
        /// translation.
        /// </summary>
        public override IList<ProjOccInt.IControlPoint> GetControlPoints()
        {
            return Extensions.GetControlPointsOfPath(this);
        }

        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();

            set
            {
                // Rejects a null value before the write, so SetExportable3D never receives null.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        public override LengthProperty OutsideDiameter
        {
            get
            {
                return OccWireExtension.GetOutsideDiameter(this);
            }
        }
        
        public override AreaProperty CrossSection
        {
            get
            {
                return OccWireExtension.GetCrossSection(this);
            }
        }

        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty connectedPins;

                try
                {
                    // Returns the core object's ConnectedPinsUI text unchanged, using the same
                    // Begin/End access pair as Length.
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    connectedPins = new TextProperty(hpdObject.ConnectedPinsUI);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return connectedPins;
            }
        }
        #endregion

        #region Constructors


        /// <summary>
        /// The constructor is internal, so instances are created inside this assembly from an
        /// existing occurrence ID.
        /// </summary>
        internal OccWsShieldWire(string id)
            : base(id)
        {
        }

        #endregion
        #region Private Helpers

        /// <summary>
        /// Resolves _ID to the live core object through three checks, each with its own exception.
        /// The API must be initialized, the ID must map to an OccShieldWire instance, and that
        /// object must still be registered with its parent organizer.
        /// </summary>
        internal ProjIO.Designer.OccShieldWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // If an instance of another occurrence type is found, the as cast turns it into null,
            // and it is reported as a non-existent ID.
            ProjIO.Designer.OccShieldWire hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjIO.Designer.OccShieldWire;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Finding the object by ID is not enough: it must also still be registered with its
            // organizer, or it counts as deleted from the document.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Call this after each successful read to copy the object's current ID back into _ID. A
        /// null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ProjIO.Designer.OccShieldWire hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Private Helpers
    }
}
