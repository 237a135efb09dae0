/*
 * Exposes the end of a shield wire as an occurrence, and most of its properties are read-only.
 * Shield-related values are fetched through OccShieldEndExtension and pin lookups through
 * OccNodeExtensions. Wire name, outside diameter and cross section are read straight from the core
 * OccNode using the HpdAccessBegin/HpdAccessEnd pair. Every setter throws the disabled-property
 * exception directly, without passing it through ExceptionResolver, and the user-defined property
 * getter does the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsShieldWireEnd : BaseWsOccurrence,
        IOccShieldWireEnd
    {
        /// <summary>
        /// The name is taken from the related shield end, so it follows that object rather than
        /// being stored on this end.
        /// </summary>
        public override TextProperty Name
        {
            get
            {
                return OccShieldEndExtension.GetRelatedShieldEnd(this).Name;
            }

            set
            {
                // Thrown as is: unlike in the shield wire class, it does not go through
                // ExceptionResolver.
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        public IOccShieldEnd RelatedShieldEnd
        {
            get
            {
                // Uses the same helper call as Name, and it runs again on every access.
                return OccShieldEndExtension.GetRelatedShieldEnd(this);
            }
        }

        public BooleanProperty UserDefinedStrippingLength
        {
            get
            {
                // Reading is delegated to OccShieldEndExtension. The setters here and on the
                // stripping and coating properties below always throw.
                return OccShieldEndExtension.GetUserDefinedStrippingLength(this);
            }

            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        public LengthProperty StrippingLength
        {
            get
            {
                return OccShieldEndExtension.GetStrippingLength(this);
            }

            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        public BooleanProperty Coating
        {
            get
            {
                return OccShieldEndExtension.GetCoating(this);
            }

            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        public LengthProperty CoatingLength
        {
            get
            {
                return OccShieldEndExtension.GetCoatingLength(this);
            }

            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        public TextProperty CoatingMaterial
        {
            get
            {
                return OccShieldEndExtension.GetCoatingMaterial(this);
            }

            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        /// <summary>
        /// Disabled in both directions: user-defined properties cannot be read or written on a
        /// shield wire end.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }

            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        /// <summary>
        /// GetShield and GetParentPath call the same helper, so the parent path of this end is the
        /// shield returned here.
        /// </summary>
        public IOccShield GetShield()
        {
            return OccShieldEndExtension.GetShieldInternal(this);
        }

        /// <summary>
        /// Returns the wire found by the extension helper, with no exception translation in this
        /// class.
        /// </summary>
        public IWire GetWire()
        {
            return OccShieldEndExtension.GetWireInternal(this);
        }

        public IControlPathWithEnds GetParentPath()
        {
            return OccShieldEndExtension.GetShieldInternal(this);
        }
        
        public TextProperty WireName
        {
            get
            {
                TextProperty wireName;

                // Reads WireName from the core node. Failures, including a missing or deleted
                // occurrence, are translated by ExceptionResolver, and HpdAccessEnd is skipped
                // when they occur.
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    wireName = new TextProperty(hpdObject.WireName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return wireName;
            }
        }

        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty outsideDiameter;

                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core value is wrapped unchanged in a LengthProperty.
                    outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return outsideDiameter;
            }
        }

        public IPinBase OppositePin
        {
            // Both pin lookups are delegated to OccNodeExtensions, without exception translation.
            get => OccNodeExtensions.GetOppositePin(this);
        }

        public IPinBase ConnectedPin
        {
            get => OccNodeExtensions.GetConnectedPin(this);
        }

        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty coreDiameter;

                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The area value is built from the node's CoreDiameter field and wrapped as is
                    // in an AreaProperty.
                    coreDiameter = new AreaProperty(hpdObject.CoreDiameter);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return coreDiameter;
            }
        }

        /// <summary>
        /// The end is bound to an existing occurrence ID and is resolved again through
        /// HpdAccessBegin on each direct read.
        /// </summary>
        internal OccWsShieldWireEnd(string id)
            : base(id)
        {
        }
        #region Private Helpers

        /// <summary>
        /// Runs the same three checks as the shield wire helper, but the ID must resolve to an
        /// OccNode. The API must be initialized, an object of that type must exist for _ID, and it
        /// must still be registered with its organizer.
        /// </summary>
        internal OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // If an instance of another type is found, the as cast yields null, and it is reported
            // as a non-existent ID.
            OccNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNode;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Syncs _ID with the node's current ID after a successful read. A null argument changes
        /// nothing.
        /// </summary>
        internal void HpdAccessEnd(OccNode hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Private Helpers
    }
}
