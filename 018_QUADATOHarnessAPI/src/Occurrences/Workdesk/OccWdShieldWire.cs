using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Shield wire instance in cable workdesk.
	/// </summary>
	public class OccWdShieldWire : BaseWdWire, IOccShieldWire
	{
		//-------------------------------------------------------------------
        /// <summary>
		/// Gets or sets the Name property of the object.
		/// </summary>
		/// <value>Name text property object.</value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
		public override TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Renaming is refused even though reading is allowed; the name is only exposed for
                // display and lookup, never edited through this wrapper.
                throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
            }
        }
        //-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the BendingRadiiCheck property of the object.
		/// </summary>
		/// <value>The bending radii check.</value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
		public BooleanProperty BendingRadiiCheck
		{
			// Reading also throws here, not just writing, so callers that enumerate all properties
			// by reflection must expect this exception from the getter.
			get
			{
				throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
			}
			set
			{
				throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
			}
		}
        //-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the BendingRadius property of the object.
		/// </summary>
		/// <value>The bending radius.</value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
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
        //-------------------------------------------------------------------

        //-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the Color property of the object.
		/// </summary>
		/// <value>The color.</value>
		/// <value>
		/// <returns>
		/// Color string of type <see cref="T:QUADATO.Harness.API.ApiProperties.ColorProperty"></see>.
		/// </returns>
		/// </value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
		public override ColorProperty Color
		{
			// Color has only a getter, and it always throws; there is no way to read or set a
			// color on a shield wire through this wrapper.
			get
			{
				throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
			}
		}
        //-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the Imprint property of the object.
		/// </summary>
		/// <value>The imprint.</value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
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
        //-------------------------------------------------------------------
        
        //-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the Interpolation property of the object.
		/// </summary>
		/// <value>The interpolation.</value>
		/// <value>
		/// <returns>
		/// See <see cref="T:QUADATO.Harness.API.Common.Enums.ApiPathInterpolationAlgorithm"></see>.
		/// </returns>
		/// </value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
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
        //-------------------------------------------------------------------
        
        //-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the MaterialCode property of the object.
		/// </summary>
		/// <value>The material code.</value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
		public override TextProperty MaterialCode
		{
			// Like Color, MaterialCode is read-only here and the read itself always throws.
			get
			{
				throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
			}
		}
        //-------------------------------------------------------------------
		
		//-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the Selectable property of the object.
		/// </summary>
		/// <value>
		/// <c>true</c> if the cable is selectable.
		/// </value>
		/// <value>
		/// <returns>
		/// Selectable as a <see cref="T:QUADATO.Harness.API.ApiProperties.BooleanProperty"></see> object.
		/// </returns>
		/// </value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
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
		}//-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets connected pins.
		/// </summary>
		/// <returns>
		/// List of IOccurrence that represent pins.
		/// Most times there will be only two values in the list
		/// except when this wire has branches.
		/// </returns>
		public override IEnumerable<IPinBase> GetConnectedPins()
		{
			try
			{
				// Any failure from the pin lookup is passed through ExceptionResolver so plugins
				// see the API's own exception types instead of core model exceptions.
				return this.GetPinsConnected();
			}
			catch (Exception e)
			{
				throw ExceptionResolver.ResolveAllExceptions(e);
			}
		} 
        //-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the user defined properties.
		/// </summary>
		/// <value>The user defined properties.</value>
		/// <remarks>
		/// This property is disabled for this type.
		/// </remarks>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// Both directions throw, so a shield wire never exposes user defined properties, not
			// even an empty list.
			get
			{
				throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
			}
			set
			{
				throw ExceptionResolver.ResolveAllExceptions(OccShieldExtension.propertyDisabledException);
			}
		}
		//-------------------------------------------------------------------

		//-------------------------------------------------------------------
        /// <summary>
        /// Gets cable length.
        /// </summary>
        /// <value>Cable length.</value>
        public LengthProperty CableLength { get { return this.GetCableLength(); } }
		//-------------------------------------------------------------------

		//-------------------------------------------------------------------
        /// <summary>
        /// Gets the conductive shield if exist.
        /// If not a null reference is returned. Conductive shield consists of all wires of the same part list.
        /// </summary>
        /// <value>Conductive shield or null.</value>
        public IOccConductiveShield ConductiveShield { get { return this.GetConductiveShield(); } }
		//-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Reconnect a shield wire to another end from one side only.
		/// </summary>
		/// <param name="from">
		/// Specify a pin at a specific location which defines the wire end which should be reconnected.
		/// </param>
		/// <param name="to">
		/// Specifies the new pins where the wire should be connected to.
		/// </param>
		public override void Reconnect(IPinBase from, IPinBase to)
		{
			try
			{
				// Only the end identified by the from pin is moved; the other end keeps its
				// connection.
				this.ReconnectWire(from, to);
			}
			catch (Exception e)
			{
				// Core exceptions from the reconnect are translated here; a failed reconnect
				// surfaces as an API exception, never as a raw model error.
				throw ExceptionResolver.ResolveAllExceptions(e);
			}
		} 
		//-------------------------------------------------------------------

		//-------------------------------------------------------------------
        /// <summary>
        /// Gets the control points.
        /// </summary>
        /// <returns>List of control points.</returns>
        public override IList<IControlPoint> GetControlPoints()
        {
            // The cast to IControlPath selects the extension method that reads control points from
            // the path.
            return (this as IControlPath).GetControlPointsOfPath();
        }
        //-------------------------------------------------------------------

        #region End Properties
		//-------------------------------------------------------------------
        /// <summary>
        /// Gets or sets exportable 3d.
        /// </summary>
        /// <value>Propery that is 3D exportable.</value>
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                // A null value is rejected before it reaches the core setter, so Exportable3D can
                // never be cleared to null.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                
                this.SetExportable3D(value);
            }
        }
		//-------------------------------------------------------------------

        #region Location & geometry properties
		//-------------------------------------------------------------------
		/// <summary>
		/// Gets the Length property of the object.
		/// </summary>
		/// <value>Length property object.</value>
		/// <value>
		/// <returns>
		/// Length as a <see cref="T:QUADATO.Harness.API.ApiProperties.LengthProperty"></see> object.
		/// </returns>
		/// </value>
		public override LengthProperty Length
		{
		    get
		    {
		        LengthProperty retVal;
		        try
		        {
		            // HpdAccessBegin fails if the API is not initialized or the occurrence is
		            // missing or deleted, so every read below revalidates the id first.
		            var pro = this.HpdAccessBegin(ApiDataReaderRequest.Common);
		            retVal = new LengthProperty(pro.Length_VH);

		            // HpdAccessEnd is skipped when the read throws; this is harmless because it
		            // only refreshes the cached id.
		            this.HpdAccessEnd(pro);
		        }
		        catch (Exception e)
		        {
		            throw ExceptionResolver.ResolveAllExceptions(e);
		        }

                return retVal;
		    }
		}
		//-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets the RawLength property of the object.
		/// </summary>
		/// <value>The raw length.</value>
		/// <value>
		/// <returns>
		/// Length as a <see cref="T:QUADATO.Harness.API.ApiProperties.LengthProperty"></see> object.
		/// </returns>
		/// </value>
		public LengthProperty RawLength
		{
			get
			{
				LengthProperty retVal;
				try
				{
					var pro = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// RawLength_VH is read separately from Length_VH; the two values come from
					// different core properties and need not match.
					retVal = new LengthProperty(pro.RawLength_VH);

					this.HpdAccessEnd(pro);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}

				return retVal;
			}
		} 
		//-------------------------------------------------------------------

        #region basic props
		//-------------------------------------------------------------------
		/// <summary>
		/// Gets the OutsideDiameter property of the object.
		/// </summary>
		/// <value>OutsideDiameter property object.</value>
		/// <value>
		/// <returns>
		/// Diameter as a <see cref="T:QUADATO.Harness.API.ApiProperties.LengthProperty"></see> object.
		/// </returns>
		/// </value>
		public override LengthProperty OutsideDiameter
		{
		    get { return this.GetOutsideDiameter(); }
		}
		//-------------------------------------------------------------------
		//-------------------------------------------------------------------
		/// <summary>
		/// Gets the CrossSection property of the object.
		/// </summary>
		/// <value>CrossSection property object.</value>
		/// <value>
		/// <returns>
		/// Cross-section as a <see cref="T:QUADATO.Harness.API.ApiProperties.AreaProperty"></see> object.
		/// </returns>
		/// </value>
		public override AreaProperty CrossSection
		{
			get { return this.GetCrossSection(); }
		}
		//-------------------------------------------------------------------

		//-------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the ConnectedPins property of the object.
		/// </summary>
		/// <value>ConnectedPins property object.</value>
		/// <value>
		/// <returns>
		/// String with two numbers - document and coordinate - of connected pins.
		/// Each Id of the pin is separated by ";". In case of creating branch more Ids will exist.
		/// </returns>
		/// </value>
		public override TextProperty ConnectedPins
		{
			get
			{
				TextProperty retVal;
				try
				{
                    var wire = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ConnectedPinsUI holds pin ids separated by ";"; more than two ids appear
                    // only when the wire has branches.
                    retVal = new TextProperty(wire.ConnectedPinsUI);

                    this.HpdAccessEnd(wire);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}

				return retVal;
			}   	
		}
		//-------------------------------------------------------------------
        #endregion
        #endregion
        #endregion

        #region access methods
		//-------------------------------------------------------------------
		/// <summary>
		/// Constructor used internally
		/// Used as return value for accessing in HicupApi
		/// </summary>
		/// <param name="id">Id of object.</param>
		internal OccWdShieldWire(string id):base(id) { }
		//-------------------------------------------------------------------
		//-------------------------------------------------------------------
		/// <summary>
		/// Start Hpd requests on references object.
		/// </summary>
		/// <param name="dataRequest">Which queries should be executed.</param>
		/// <returns>The Hpd object.</returns>
		internal OccShieldWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Every accessor passes through this check, so no property of the wrapper works before
			// the core API is initialized.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException();

            // The wrapper holds only an id; the live core object is looked up on each access, and
            // a non-shield-wire occurrence with the same id yields null here.
            var result = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccShieldWire;

			if (null == result)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			
			// An occurrence can still be found by id after removal from its document, so
			// registration with its organizer is checked separately.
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
		internal void HpdAccessEnd(OccShieldWire hpdObject)
		{
		    // The id is copied back from the core object so the wrapper follows the id the core
		    // object holds after the access.
		    if (hpdObject != null)
		        _ID = hpdObject.ID;
		}
		//-------------------------------------------------------------------

		#endregion
	}
}
