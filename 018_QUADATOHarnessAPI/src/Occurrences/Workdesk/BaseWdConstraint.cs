/*
 * Wraps a workdesk constraint for the API. Its OccConstraintOffset is found by _ID through
 * HpdAccessBegin on each access, and _ID is refreshed in HpdAccessEnd. Master and Slave turn the
 * constraint's two ends into API occurrences through _occFactory. Offset reads and writes the
 * offset length only when the occurrence shows the matching property. Errors go to
 * ExceptionResolver together with the exception types named at each call.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Props;
using System;
using System.Reflection;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Represents an occurrence of a workdesk constraint.
	/// </summary>
	public abstract class BaseWdConstraint : BaseWdOccurrence, IOccConstraint
	{		
		#region ctors

		internal BaseWdConstraint( string id ) : base( id ) { }
		#endregion

		#region properties		

		/// <inheritdoc/>
		public BaseOccurrence Master
		{
			get
			{
				// Starts as null so the finally block can call HpdAccessEnd even when
				// HpdAccessBegin throws. HpdAccessEnd ignores null, so _ID stays unchanged in that
				// case.
				OccConstraintOffset hpdObject = null;
				try
				{
					hpdObject = HpdAccessBegin( ApiDataReaderRequest.Common );
					// The factory call finishes before the finally block runs, so _ID is refreshed
					// only after the API occurrence for the master end has been built.
					return _occFactory.GetApiOccurrence( hpdObject.ConstraintMaster );
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions( ex, typeof( HpdApiNotInitializedException ) );
				}
				finally
				{
					HpdAccessEnd( hpdObject );
				}
			}
		}

		/// <inheritdoc/>
		public BaseOccurrence Slave
		{
			get
			{
				OccConstraintOffset hpdObject = null;
				try
				{
					hpdObject = HpdAccessBegin( ApiDataReaderRequest.Common );
					// Same flow as Master, applied to ConstraintSlave.
					return _occFactory.GetApiOccurrence( hpdObject.ConstraintSlave );
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions( ex, typeof( HpdApiNotInitializedException ) );
				}
				finally
				{
					HpdAccessEnd( hpdObject );
				}
			}
		}

		/// <inheritdoc/>
		public LengthProperty Offset {
			get
			{
				LengthProperty returnValue;
				try
				{
					OccConstraintOffset hpdObject = HpdAccessBegin( ApiDataReaderRequest.Common );										
					// Reading is allowed when ShowProperty is true for either the read-only name
					// or the editable name. The setter checks only "Offset_PG", so a constraint
					// that shows only "Offset_PG_RO" can be read, but writing it throws
					// PropertyDoesNotExistException.
					if (!hpdObject.ShowProperty( "Offset_PG_RO" ) && !hpdObject.ShowProperty( "Offset_PG" ))
					{
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}
					// The stored ValueHolderLight is cast to ValueHolder to build the
					// LengthProperty.
					returnValue = new LengthProperty( (ValueHolder)hpdObject.Offset_VHL );
					HpdAccessEnd( hpdObject );
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions( ex,
					typeof( HpdApiNotInitializedException ),
					typeof( PropertyDoesNotExistException ));
				}
				return returnValue;
			}
			set
			{
				try
				{
					OccConstraintOffset hpdObject = HpdAccessBegin( ApiDataReaderRequest.Common );
					if (!hpdObject.ShowProperty( "Offset_PG" ))
					{
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}
					ValueHolderLight oldValue = hpdObject.Offset_VHL;
					// The API value's holder must be a ValueHolderLight. If it is not, the cast
					// throws and the exception goes through the resolver.
					ValueHolderLight newValue = (ValueHolderLight)value.GetValueHolder();										
					PropertyInfo propertyInfo = hpdObject.GetType().GetProperty( "Offset_VHL" );	
					propertyInfo.SetValue( hpdObject, newValue );					
					// Unlike the tie and handle setters, no EditorAttribute lookup happens here;
					// the constraint-specific storage command receives only the member name and
					// the old and new values.
					this.InvokeConstraintPropertyStorageCmd( hpdObject, propertyInfo.Name, oldValue, newValue );					
					HpdAccessEnd( hpdObject );
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions( ex,
					typeof( HpdApiNotInitializedException ),
					typeof( PropertyDoesNotExistException ) );
				}
			}
		}

		#endregion

		/// <inheritdoc/>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// Both accessors go to the shared user-defined-property extension, the same way the
			// other workdesk occurrences do.
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties( this ); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties( this, value ); }
		}


		#region Hpd Access

		// method used by getters and setters to open this API occurrence access to HPD occurrences tree
		internal OccConstraintOffset HpdAccessBegin( ApiDataReaderRequest dataRequest )
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized )
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}			
			// An object found under _ID that is not an OccConstraintOffset is reported as
			// non-existent, not as the wrong type.
			object o = OccConstraintOffset.FindInstance( _ID );
			if (o == null || !(o is OccConstraintOffset) )
			{
				throw new ObjectInvalidException( $"Occurrence with this ID ({_ID}) does not exist." );
			}
			var hpdObject = o as OccConstraintOffset;
			// A constraint no longer registered with its parent organizer is treated as deleted.
			if (hpdObject == null || !hpdObject.ParentOrganizer.IsOccRegistered( hpdObject ))
			{
				throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}

		// method used by getters and setters to close this API occurrence access to HPD occurrences tree
		internal void HpdAccessEnd( OccConstraintOffset hpdObject )
		{
			// Null is ignored, which is what lets the finally blocks in Master and Slave call this
			// after a failed lookup.
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}

		#endregion

	}

}
