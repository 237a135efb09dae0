/*
 * Exposes a shield end occurrence of a workdesk document, mostly by delegating to shield-end and
 * node extension helpers. The remaining read-only properties look up the core OccNode object by
 * the stored ID through HpdAccessBegin and wrap one value from it. They then call HpdAccessEnd to
 * copy the object's ID back into _ID. The shield end links back to its shield, which also serves
 * as its parent path.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.Exceptions;
using System;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// <para>Class represents shield end occurrence in opened document and provides access to its properties.</para>
    /// </summary>
    public class OccWdShieldEnd : BaseWdOccurrence, IOccShieldEnd, IOccNodeEnd
    {
        #region P R O P E R T I E S
        /// <inheritdoc/>
        public BooleanProperty UserDefinedStrippingLength
        {
            get
            {
                // The stripping and coating settings are all read and written through the
                // shield-end extension, with this occurrence as the target.
                return OccShieldEndExtension.GetUserDefinedStrippingLength(this);
            }
            set
            {
                OccShieldEndExtension.SetUserDefinedStrippingLength(this, value);
            }
        }

        /// <inheritdoc/>
        public LengthProperty StrippingLength
        {
            get
            {
                return OccShieldEndExtension.GetStrippingLength(this);
            }
            set
            {
                OccShieldEndExtension.SetStrippingLength(this, value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Coating
        {
            get
            {
                return OccShieldEndExtension.GetCoating(this);
            }
            set
            {
                OccShieldEndExtension.SetCoating(this, value);
            }
        }

        /// <inheritdoc/>
        public LengthProperty CoatingLength
        {
            get
            {
                return OccShieldEndExtension.GetCoatingLength(this);
            }
            set
            {
                OccShieldEndExtension.SetCoatingLength(this, value);
            }
        }

        /// <inheritdoc/>
        public TextProperty CoatingMaterial
        {
            get
            {
                return OccShieldEndExtension.GetCoatingMaterial(this);
            }
            set
            {
                OccShieldEndExtension.SetCoatingMaterial(this, value);
            }
        }

        /// <inheritdoc/>
        public IOccShield GetShield()
        {
            // The cast selects the IOccShieldEnd overload of the helper.
            return OccShieldEndExtension.GetShieldInternal((IOccShieldEnd)this);
        }
        /// <inheritdoc/>
        public IControlPathWithEnds GetParentPath()
        {
            // The owning shield doubles as the parent path, so this returns whatever GetShield
            // returns.
            return GetShield();
        }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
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

        /// <inheritdoc/>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    // HpdAccessBegin throws if the API is not initialized, or if the ID no longer
                    // maps to a registered OccNode.
                    OccNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    // Any failure, including those lookup exceptions, goes through the resolver
                    // with no list of allowed types.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public TextProperty WireName
        {
            get
            {
                TextProperty result;
                try
                {
                    OccNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.WireName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public IPinBase OppositePin
        {
            get
            {
                // The cast selects the shield-end overload of GetOppositePin, whereas ConnectedPin
                // below passes this without a cast.
                return OccNodeExtensions.GetOppositePin((IOccShieldEnd)this);
            }
        }

        /// <inheritdoc/>
        public IPinBase ConnectedPin
        {
            get
            {
                return OccNodeExtensions.GetConnectedPin(this);
            }
        }

        /// <inheritdoc/>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty result;
                try
                {
                    OccNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // As in the shield's CrossSection, the area wrapper is built from CoreDiameter
                    // exactly as read.
                    result = new AreaProperty(hpdObject.CoreDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }
        #endregion P R O P E R T I E S

        /// <summary>
        /// The internal constructor restricts creation to this assembly, and the ID is handed to
        /// the base class.
        /// </summary>
        internal OccWdShieldEnd(string id) : base(id)
        {
        }

        /// <summary>
        /// Runs the same checks as the shield version, but the as-cast targets OccNode, so the ID
        /// of a non-node occurrence is reported as not existing.
        /// </summary>
        internal OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            OccNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNode;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            // An object that is found but no longer registered with its parent organizer is
            // treated as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNode hpdObject)
        {
            // Refreshes _ID from the core object so that later lookups use its current ID.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
