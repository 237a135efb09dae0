/*
 * Wraps a cable-tie occurrence for the API by keeping only its ID in _ID and finding the
 * underlying OccTie again on every property access. Several properties hand off to extension
 * methods on this object. The rest follow one pattern: HpdAccessBegin finds and checks the OccTie,
 * the value is read or written, and HpdAccessEnd copies the occurrence's ID back into _ID. Setters
 * that write directly first capture the old value, then assign the new one by reflection and pass
 * both values to InvokePropertyStorageCommand. Any exception on these paths goes to
 * ExceptionResolver.ResolveAllExceptions, and the exception it returns is thrown.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Represents an occurrence of a cable tie (workdesk).
	/// </summary>
	public abstract class BaseWdCableTie : BaseWdOccurrence, ICableTieBase
	{
		#region ctors

		/// <summary>
		/// No OccTie lookup happens in this constructor, so an ID with no matching occurrence only
		/// fails at the first property access, inside HpdAccessBegin.
		/// </summary>
		internal BaseWdCableTie( string id ) : base( id ) { }

		#endregion

		#region properties

		/// <inheritdoc/>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties( this ); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties( this, value ); }
		}

		/// <inheritdoc/>
		public IOccWireHarness WireHarness
		{
			get { return this.GetWireHarness(); }
			set { this.SetWireHarness( value ); }
		}

		/// <inheritdoc/>
		public LibraryPartNumber Supplier
		{
			get { return this.GetSupplier(); }
			set
			{
				// Null is rejected before SetSupplier is called, so the extension method never
				// receives a null part number.
				Validations.ValidateNonNullArguments( () => value );
				this.SetSupplier( value );
			}
		}

		/// <inheritdoc/>
		public LibraryPartNumber Manufacturer
		{
			get { return this.GetManufacturer(); }
			set
			{
				// Same null rule as Supplier, applied before SetManufacturer.
				Validations.ValidateNonNullArguments( () => value );
				this.SetManufacturer( value );
			}
		}

		/// <inheritdoc/>
		public IList<ElectricalOption> ElectricalOptions
		{
			get { return this.GetElectricalOptions(); }
			set
			{
				// A null list is rejected here; an empty list is not checked and goes to
				// SetElectricalOptions as is.
				Validations.ValidateNonNullArguments( () => value );
				this.SetElectricalOptions( value );
			}
		}

		/// <inheritdoc/>
		public BooleanProperty InBom
		{
			get
			{
				BooleanProperty returnValue;
				try
				{
					// The lookup throws if the API is not initialized, or if the tie is missing or
					// no longer registered. An exception between this line and HpdAccessEnd skips
					// HpdAccessEnd, so _ID keeps its earlier value.
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					returnValue = new BooleanProperty(hpdObject.InBom);					
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}
			set
			{
				try
				{
					// Validation sits inside the try block, so a null argument is also routed
					// through ExceptionResolver like every other failure.
					Validations.ValidateNonNullArguments( () => value );
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					// The old value is read before the reflection write below; it is the only copy
					// of the prior state that reaches the storage command.
					bool oldValue = hpdObject.InBom;
					bool newValue = ((bool)value.Value);					
					// The member is looked up by name on the runtime type, so renaming InBom on
					// OccTie breaks this line only at run time.
					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("InBom");	
					propertyInfo.SetValue( hpdObject, newValue );					
					// The name passed to the storage command as the field name is the member name
					// only when an EditorAttribute (inherited ones count) is on the property;
					// otherwise it is an empty string. For example, it is "InBom" with the
					// attribute and "" without it.
					var attributes = propertyInfo.GetCustomAttributes( typeof( EditorAttribute ), true );
					string fieldName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						fieldName = String.Empty;					
					// The new value is already on the occurrence when the storage command runs;
					// the command receives the member name together with the old and new values.
					InvokePropertyStorageCommand( hpdObject, propertyInfo.Name, oldValue, newValue, fieldName );						
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc/>
		public BooleanProperty QuadatoExport
		{
			get
			{
				BooleanProperty returnValue;
				try
				{
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					// QuadatoExport maps onto the occurrence's P8Exportable member.
					returnValue = new BooleanProperty(hpdObject.P8Exportable);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments( () => value );
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// This setter writes the same P8Exportable member that the getter reads, so
					// the name string below must match that member.
					bool oldValue = hpdObject.P8Exportable;
					bool newValue = ((bool)value.Value);
					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("P8Exportable");	
					propertyInfo.SetValue( hpdObject, newValue );					
					var attributes = propertyInfo.GetCustomAttributes( typeof( EditorAttribute ), true );
					string fieldName = propertyInfo.Name;
					if (attributes == null || attributes.Length == 0)
						fieldName = String.Empty;										
					InvokePropertyStorageCommand( hpdObject, propertyInfo.Name, oldValue, newValue, fieldName );					
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
			
		/// <inheritdoc/>
		public BooleanProperty Anchored
		{
			get { return this.GetAnchored(); }
			set
			{
				// Null is rejected before SetAnchored is called.
				Validations.ValidateNonNullArguments( () => value );
				this.SetAnchored( value );
			}
		}
		#endregion	

		#region Translatable

		/// <inheritdoc/>
		public TransformProperty<LengthProperty> Position
		{
			get { return this.GetPosition(); }
			set
			{
				// Null is rejected before SetPosition; Position is writable on cable ties.
				Validations.ValidateNonNullArguments( () => value );
				this.SetPosition( value );
			}
		}		
		
		#endregion

		#region IExportable3D

		/// <inheritdoc/>
		public BooleanProperty Exportable3D
		{
			get { return this.GetExportable3D(); }
			set
			{
				// Null is rejected before SetExportable3D.
				Validations.ValidateNonNullArguments( () => value );
				this.SetExportable3D( value );
			}
		}

		#endregion
		
		/// <inheritdoc/>
		public LengthProperty BendingRadius
		{
			get
			{
				LengthProperty returnValue;
				try
				{
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					// BendingRadius maps to PathInterpolationRadius_VH, which can be written.
					// ActualBendingRadius below reads the separate PathInterpolationRadiusReal_VH
					// and has no setter.
					returnValue = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments( () => value );
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;
					// GetValueHolder turns the API length into the ValueHolder stored on the
					// occurrence. The previous ValueHolder object itself is what the storage
					// command receives as the old value.
					ValueHolder newValue = value.GetValueHolder();					
					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");	
					propertyInfo.SetValue( hpdObject, newValue );					
					var attributes = propertyInfo.GetCustomAttributes( typeof( EditorAttribute ), true );
					string fieldName = propertyInfo.Name;
					// Same rule as for InBom: the field name is "PathInterpolationRadius_VH" only
					// when the member carries an EditorAttribute, and "" otherwise.
					if( attributes == null || attributes.Length == 0 )
						fieldName = String.Empty;					
					InvokePropertyStorageCommand( hpdObject, propertyInfo.Name,
					oldValue, newValue, fieldName );					
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc/>
		public LengthProperty ActualBendingRadius
		{
			get
			{
				LengthProperty returnValue;
				try
				{
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					// Read-only; it wraps PathInterpolationRadiusReal_VH, which this class never
					// writes.
					returnValue = new LengthProperty(hpdObject.PathInterpolationRadiusReal_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}
		}

		/// <inheritdoc/>
		public LengthProperty Width
		{
			get
			{
				LengthProperty returnValue;
				try
				{
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					// Width, Color and MaximalDiameter are read-only wrappers around Width_VH,
					// Color and MaxDiameter_VH, and each uses the same begin/end access pattern.
					returnValue = new LengthProperty(hpdObject.Width_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}			
		}
		
		/// <inheritdoc/>
		public ColorProperty Color
		{
			get
			{
				ColorProperty returnValue;
				try
				{
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					returnValue = new ColorProperty(hpdObject.Color);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}			
		}
		
		/// <inheritdoc/>
		public LengthProperty MaximalDiameter
		{
			get
			{
				LengthProperty returnValue;
				try
				{
					OccTie hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);					
					returnValue = new LengthProperty(hpdObject.MaxDiameter_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return returnValue;
			}			
		}		

		#region Hpd Access

		// method used by getters and setters to open this API occurrence access to HPD occurrences tree
		internal OccTie HpdAccessBegin( ApiDataReaderRequest dataRequest )
		{
			// Three checks run in this order, each with its own exception type: the API state,
			// then whether an OccTie with _ID exists, then whether it is still registered with its
			// parent organizer.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized )
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}			
			// If FindInstance returns an object that is not an OccTie, the type test below treats
			// it the same as no object.
			object o = OccTie.FindInstance( _ID );
			if (o == null || !(o is OccTie) )
			{
				throw new ObjectInvalidException( $"Occurrence with this ID ({_ID}) does not exist." );
			}
			var hpdObject = o as OccTie;
			// A tie that its ParentOrganizer no longer reports as registered is treated as
			// deleted. Access through this API object then fails with OccurrenceDeletedException.
			if (hpdObject == null || !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}

		// method used by getters and setters to close this API occurrence access to HPD occurrences tree
		internal void HpdAccessEnd( OccTie hpdObject )
		{
			// A null argument is ignored. Otherwise the tie's ID replaces _ID, so the next
			// HpdAccessBegin searches by the ID the occurrence last reported.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}

		#endregion
	}
}
