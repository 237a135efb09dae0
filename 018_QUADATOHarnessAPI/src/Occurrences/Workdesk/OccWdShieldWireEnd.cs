using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Class that represents the end of a shield end in a wire.
    /// </summary>
    public class OccWdShieldWireEnd : BaseWdOccurrence, IOccShieldWireEnd
    {
        /// <summary>
        /// Gets or sets the Name property of the object.
        /// </summary>
        /// <value>The name.</value>
        /// <remarks>
        /// This property is aliased to the even-named property of the "shield" end of the cable.
        /// </remarks>
        public override TextProperty Name
        {
            get
            {
                // The name comes from the related shield end, so it changes whenever that shield
                // end is renamed.
                return this.GetRelatedShieldEnd().Name;
            }
            set
            {
                // These setters throw the exception directly, without ExceptionResolver, unlike
                // the shield wire wrapper.
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        /// <summary>
        /// The related to this wire end shield end
        /// </summary>
        /// <value>The related shield end.</value>
        public IOccShieldEnd RelatedShieldEnd
        {
            get { return this.GetRelatedShieldEnd(); }
        }

        #region User defined length properties
        //-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the UserDefinedStrippingLength property of the object.
        /// </summary>
        /// <value>The user defined stripping length.</value>
        /// <value>
        /// <returns>
        /// Flag as a <see cref="T:QUADATO.Harness.API.ApiProperties.BooleanProperty"></see> object.
        /// </returns>
        /// </value>
        /// <remarks>
        /// This property is aliased to the even-named property of the "shield" end of the cable.
        /// </remarks>
        public BooleanProperty UserDefinedStrippingLength
        {
            get
            {
                // The stripping and coating values are read through extension methods; every
                // setter in this class refuses writes.
                return this.GetUserDefinedStrippingLength();
            }
            set 
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the StrippingLength property of the object.
        /// </summary>
        /// <value>The stripping length.</value>
        /// <value>
        /// <returns>
        /// Length as a <see cref="T:QUADATO.Harness.API.ApiProperties.LengthProperty"></see> object.
        /// </returns>
        /// </value>
        /// <remarks>
        /// This property is aliased to the even-named property of the "shield" end of the cable.
        /// </remarks>
        public LengthProperty StrippingLength
        {
            get
            {
                return this.GetStrippingLength();
            }
            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }
        //-------------------------------------------------------------------
        #endregion

        #region Coat properties
        //-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OccWdShieldWireEnd"/> has a coat.
        /// </summary>
        /// <value><c>true</c> if coating; otherwise, <c>false</c>.</value>
        /// <value>
        /// <returns>
        /// Coating as a <see cref="T:QUADATO.Harness.API.ApiProperties.BooleanProperty"></see> object.
        /// </returns>
        /// </value>
        /// <remarks>
        /// This property is aliased to the even-named property of the "shield" end of the cable.
        /// </remarks>
        public BooleanProperty Coating
        {
            get
            {
                return this.GetCoating();
            }
            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the length of the coating.
        /// </summary>
        /// <value>The length of the coating.</value>
        /// <value>
        /// <returns>
        /// Length as a <see cref="T:QUADATO.Harness.API.ApiProperties.LengthProperty"></see> object.
        /// </returns>
        /// </value>
        /// <remarks>
        /// This property is aliased to the even-named property of the "shield" end of the cable.
        /// </remarks>
        public LengthProperty CoatingLength
        {
            get
            {
                return this.GetCoatingLength();
            }
            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the coating material.
        /// </summary>
        /// <value>The coating material.</value>
        /// <value>
        /// <returns>
        /// Coating material code or name as a <see cref="T:QUADATO.Harness.API.ApiProperties.TextProperty"></see> object.
        /// </returns>
        /// </value>
        /// <remarks>
        /// This property is aliased to the even-named property of the "shield" end of the cable.
        /// </remarks>
        public TextProperty CoatingMaterial
        {
            get
            {
                return this.GetCoatingMaterial();
            }
            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }
        #endregion
        //-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        /// <remarks>
        /// This property is disabled for this type.
        /// </remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Reading also throws, so a shield wire end never exposes user defined properties,
                // not even an empty list.
                throw OccShieldEndExtension.propertyDisabledException;
            }
            set
            {
                throw OccShieldEndExtension.propertyDisabledException;
            }
        }

        #region Relations
        //-------------------------------------------------------------------
        /// <summary>
        /// Gets the related shield.
        /// </summary>
        /// <returns>
        /// Shield.
        /// </returns>
        public IOccShield GetShield()
        {
            // GetShield and GetParentPath return the same object; the shield serves both as the
            // shield and as the path that owns this end.
            return this.GetShieldInternal();
        }
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        /// <summary>
        /// Gets the related wire.
        /// </summary>
        /// <returns>
        /// Wire or null if none is found.
        /// </returns>
        public IWire GetWire()
        {
            // May return null when no wire is related to this end.
            return this.GetWireInternal();
        }
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
        /// <summary>
        /// Gets the related parent path.
        /// </summary>
        /// <returns>
        /// Shield.
        /// </returns>
        public IControlPathWithEnds GetParentPath()
        {
            return this.GetShieldInternal();
        }
        //-------------------------------------------------------------------

        #endregion


        #region Basic Properties
        //-------------------------------------------------------------------
        /// <summary>
        /// Gets the outside diameter.
        /// </summary>
        /// <value>Diameter.</value>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty diameter;
                try
                {
                    var node = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The diameter is read from the underlying node, not from the related shield
                    // end.
                    diameter = new LengthProperty(node.OutsideDiameter);

                    this.HpdAccessEnd(node);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return diameter;
            }
        }

        /// <summary>
        /// Wire Name of this node property
        /// </summary>
        /// <value>
        /// Wire name
        /// </value>
        public TextProperty WireName
        {
            get
            {
                TextProperty wireName;
                try
                {
                    var node = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The wire name is read from the node itself, so it can differ from Name,
                    // which comes from the shield end.
                    wireName = new TextProperty(node.WireName);

                    this.HpdAccessEnd(node);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return wireName;
            }
        }

		/// <summary>
		/// Gets the opposite pin.
		/// </summary>
		/// <value>The opposite pin.</value>
		/// <value>
		/// <returns>
		/// Pin as an <see cref="T:QUADATO.Harness.API.Occurrences.Interfaces.IPinBase"></see> object.
		/// </returns>
		/// </value>
		public IPinBase OppositePin
        {
            get
            {
                // The opposite pin is the one at the far end of the same wire from ConnectedPin.
                return this.GetOppositePin();
            }
        }

		/// <summary>
		/// Gets the ConnectedPin property of the object.
		/// </summary>
		/// <value>The connected pin.</value>
		/// <value>
		/// <returns>
		/// Pin as an <see cref="T:QUADATO.Harness.API.Occurrences.Interfaces.IPinBase"></see> object.
		/// </returns>
		/// </value>
		public IPinBase ConnectedPin
        {
            get { return this.GetConnectedPin(); }
        }

        
        //-------------------------------------------------------------------
        /// <summary>
        /// Gets the cross section.
        /// </summary>
        /// <value>Cross-section of the shield end core</value>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty diameter;
                try
                {
                    var node = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The area value is built directly from the node's CoreDiameter with no
                    // conversion, so the number is passed on unchanged.
                    diameter = new AreaProperty(node.CoreDiameter);

                    this.HpdAccessEnd(node);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return diameter;
            }
        }
        #endregion

        #region access methods
		//-------------------------------------------------------------------
		/// <summary>
		/// Constructor used internally
		/// Used as return value for accessing in HicupApi
		/// </summary>
		/// <param name="id">Id of object.</param>
		internal OccWdShieldWireEnd(string id) : base(id) { }
		//-------------------------------------------------------------------
		//-------------------------------------------------------------------
        /// <summary>
        /// Start Hpd requests on references object.
        /// </summary>
        /// <param name="dataRequest">Which queries should be executed.</param>
        /// <returns>The Hpd object.</returns>
        internal OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every node read starts here, so nothing works before the core API is initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException();

            // Only OccNode occurrences qualify; an id that resolves to another occurrence type is
            // treated as not existing.
            var result = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNode;

            if (null == result)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A deleted node can still be found by id, so registration in its document is checked
            // before use.
            if (!result.ParentOrganizer.IsOccRegistered(result))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return result;
        }
		//-------------------------------------------------------------------
		//-------------------------------------------------------------------
		/// <summary>
		/// End Hpd requests on references object.
		/// </summary>
		/// <param name="hpdObject">The Hpd object.</param>
		internal void HpdAccessEnd(OccNode hpdObject)
        {
            // Refreshes the cached id from the node after each successful access; null is ignored
            // so the old id is kept.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
		//-------------------------------------------------------------------
        #endregion
    }
}
