/*
 * Exposes a ribbon cable accessory occurrence through the public API by wrapping a core
 * OccFlatCableEC that is found by its ID. As with the cable wrapper, each property brackets its
 * work between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks API state, existence and
 * registration, and HpdAccessEnd copies the core ID back; failures inside that bracket are
 * converted by ExceptionResolver. Only Length and UserDefinedProperties can be written. The Length
 * setter replaces the core value holder by reflection and reports the old and new holders to
 * InvokePropertyStorageCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Props;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	public class OccWdRibbonCableAccessory : BaseWdAccessoryOccurrence, IOccRibbonCableAccessory, IAccessoryBase, ICableUnitAddable, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IWireHarnessAddable, ILibraryOccurrence, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<BaseLibraryPart>
	{
		/// <summary>
		/// Both accessors delegate to the GetUserDefinedProperties and SetUserDefinedProperties
		/// helpers; no core object is resolved here.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				return this.GetUserDefinedProperties();
			}
			set
			{
				this.SetUserDefinedProperties(value);
			}
		}

		public LengthProperty ManufacturedLength
		{
			get
			{
				LengthProperty result;
				try
				{
					OccFlatCableEC hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new LengthProperty(hpd.ProducedLength);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		public LengthProperty Length
		{
			get
			{
				LengthProperty result;
				try
				{
					OccFlatCableEC hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new LengthProperty(hpd.Length_VH);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					OccFlatCableEC hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The previous holder is kept so that InvokePropertyStorageCommand receives
					// both the old and the new length.
					ValueHolder length_VH = hpd.Length_VH;
					// The API length is converted to a core ValueHolder, which then replaces
					// Length_VH on the core object.
					ValueHolder valueHolder = value.GetValueHolder();
					PropertyInfo property = hpd.GetType().GetProperty("Length_VH");
					property.SetValue(hpd, valueHolder);
					object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					string currentPropertyName = property.Name;
					// With no EditorAttribute on Length_VH, an empty string is passed as the last
					// argument; otherwise the property name is passed.
					if (customAttributes == null || customAttributes.Length == 0)
					{
						currentPropertyName = string.Empty;
					}
					this.InvokePropertyStorageCommand(hpd, property.Name, length_VH, valueHolder, currentPropertyName);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		public DecimalProperty NumberOfWires
		{
			get
			{
				DecimalProperty result;
				try
				{
					OccFlatCableEC hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The wire count is widened to double for DecimalProperty; for example, 16
					// becomes 16.0.
					result = new DecimalProperty((double)hpd.WireCount);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		public TextProperty Size
		{
			get
			{
				TextProperty result;
				try
				{
					OccFlatCableEC hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new TextProperty(hpd.PG_FCSize);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		internal OccWdRibbonCableAccessory(string id) : base(id)
		{
		}

		internal OccFlatCableEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			// A wrong-typed instance under this ID also casts to null and is reported as
			// nonexistent.
			OccFlatCableEC occFlatCableEC = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccFlatCableEC;
			if (occFlatCableEC == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
			}
			// Occurrences no longer registered with their organizer are treated as deleted and
			// rejected.
			if (!occFlatCableEC.ParentOrganizer.IsOccRegistered(occFlatCableEC))
			{
				throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
			}
			return occFlatCableEC;
		}

		internal void HpdAccessEnd(OccFlatCableEC hpdObject)
		{
			if (hpdObject != null)
			{
				// Keeps the wrapper's ID in step with the core object for the next lookup.
				this._ID = hpdObject.ID;
			}
		}
	}
}
