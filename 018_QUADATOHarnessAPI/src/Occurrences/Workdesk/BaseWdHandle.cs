/*
 * Wraps a workdesk handle for the API and finds its OccHandleBase by _ID on each access.
 * Selectable is read directly and written by reflection, followed by InvokePropertyStorageCommand.
 * Exportable3D, Position and Rotation go through extension methods, and Position and Rotation have
 * no setters here. HpdAccessBegin checks the API state, existence and registration before any
 * read, and HpdAccessEnd copies the handle's ID back into _ID.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Represents an occurrence of a workdesk handle.
	/// </summary>
	public abstract class BaseWdHandle : BaseWdOccurrence, IGraphicalOccurrence, IExportable3D
	{
		#region ctors
		internal BaseWdHandle( string id ) : base( id ) { }
		#endregion

		#region properties

		/// <inheritdoc/>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties( this ); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties( this, value ); }
		}
		
		/// <inheritdoc/>
		public BooleanProperty Selectable {
			get
			{
				BooleanProperty returnValue;
				try
				{
					// If anything between this lookup and HpdAccessEnd throws, HpdAccessEnd is
					// skipped and _ID keeps its earlier value.
					OccHandleBase hpdObject = HpdAccessBegin( ApiDataReaderRequest.Common );					
					returnValue = new BooleanProperty( hpdObject.Selectable );
					HpdAccessEnd( hpdObject );
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions( ex );
				}
				return returnValue;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments( () => value );
					OccHandleBase hpdObject = HpdAccessBegin( ApiDataReaderRequest.Common );
					// The old value is captured before the reflection write so the storage command
					// receives both states.
					bool oldValue = hpdObject.Selectable;
					bool newValue = ((bool)value.Value);					
					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty( "Selectable" );	
					propertyInfo.SetValue( hpdObject, newValue );					
					// The field name is "Selectable" only when the property carries an
					// EditorAttribute (inherited ones count); otherwise an empty string is passed.
					var attributes = propertyInfo.GetCustomAttributes( typeof( EditorAttribute ), true );
					
					string fieldName = propertyInfo.Name;
					if( attributes == null || attributes.Length == 0 )
						fieldName = String.Empty;					
					InvokePropertyStorageCommand( hpdObject, propertyInfo.Name,
						oldValue, newValue, fieldName );					
					HpdAccessEnd( hpdObject );
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions( ex );
				}
			}			
		}
		
		#endregion
		
		#region  IExportable3D implement

		/// <inheritdoc/>
		public BooleanProperty Exportable3D
		{
			get { return this.GetExportable3D(); }
			set
			{
				// Null is rejected before SetExportable3D is called.
				Validations.ValidateNonNullArguments( () => value );
				this.SetExportable3D( value );
			}
		}
				
		#endregion 
		
		#region I3DOccurrence implement

		/// <inheritdoc/>
		public TransformProperty<LengthProperty> Position
		{
			// Position is get-only on handles, unlike on cable ties, where it also has a setter.
			get { return this.GetPosition(); }
		}

		/// <inheritdoc/>
		public TransformProperty<AngleProperty> Rotation
		{
			// Rotation is get-only and comes from the GetRotation extension.
			get { return this.GetRotation(); }
		}

		#endregion
		
		#region Hpd Access

		// method used by getters and setters to open this API occurrence access to HPD occurrences tree
		internal OccHandleBase HpdAccessBegin( ApiDataReaderRequest dataRequest )
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized )
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}			
			// If the object found under _ID is not an OccHandleBase, it is reported as
			// non-existent.
			object o = OccHandleBase.FindInstance( _ID );
			if (o == null || !(o is OccHandleBase) )
			{
				throw new ObjectInvalidException( $"Occurrence with this ID ({_ID}) does not exist." );
			}
			var hpdObject = o as OccHandleBase;
			// A handle that its parent organizer no longer reports as registered raises
			// OccurrenceDeletedException.
			if (hpdObject == null || !hpdObject.ParentOrganizer.IsOccRegistered( hpdObject ))
			{
				throw new OccurrenceDeletedException( $"Occurrence ({_ID}) is deleted from this document. It is no more valid." );
			}
			return hpdObject;
		}

		// method used by getters and setters to close this API occurrence access to HPD occurrences tree
		internal void HpdAccessEnd( OccHandleBase hpdObject )
		{
			// A null argument leaves _ID unchanged; otherwise the handle's reported ID becomes the
			// key for the next lookup.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
		#endregion
	}
}
