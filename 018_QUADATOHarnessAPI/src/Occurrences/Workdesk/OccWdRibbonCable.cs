/*
 * Exposes a workdesk ribbon cable occurrence through the public API by wrapping a core
 * OccFlatCable that is looked up by its ID. Most members bracket their work between HpdAccessBegin
 * and HpdAccessEnd. HpdAccessBegin checks the API state, resolves the ID and confirms the
 * occurrence is still registered. HpdAccessEnd copies the core object's ID back into the wrapper.
 * Writable flags and texts are set on the core object by reflection, and the old and new values
 * are then handed to InvokePropertyStorageCommand. Exceptions raised inside those brackets are
 * converted by ExceptionResolver, while several members delegate entirely to extension helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
using Extensions = QUADATO.Harness.API.Common.Extensions;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Keeps no data of its own beyond the inherited _ID; members that read the core object look it
	/// up again on every call, so they see the document's current state.
	/// </summary>
	public class OccWdRibbonCable : BaseWdOccurrence, IOccRibbonCable, IRibbonCable, IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IWireHarnessAddable, IReconnectable, IComplexEntityAddable, IElectricalOptionsMember, IReplaceable<LibRibbonCable>, ICableTieHost, IWireHost, IExportable3D, ILibraryOccurrence, IQuadatoExportable
	{
		/// <summary>
		/// Delegates to the ReconnectRibbonCable helper with both pins unchanged; any exception it
		/// raises is translated by ExceptionResolver before reaching the caller.
		/// </summary>
		public void Reconnect(IPinBase from, IPinBase to)
		{
			try
			{
				this.ReconnectRibbonCable(from, to);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		public IEnumerable<IPinBase> GetConnectedPins()
		{
			List<IPinBase> list = new List<IPinBase>();
			try
			{
				OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Full);
				// In-line super pins are filtered out, so only the remaining super pins become
				// results; if there are none, the empty list is returned.
				foreach (OccSuperPin onw in from sp in hpd.GetSuperPins()
											where !(sp is OccInLineSuperPin)
											select sp)
				{
					// The factory maps each core super pin to its API wrapper; the cast requires
					// that wrapper to implement IPinBase, and a failing cast is resolved like any
					// other error in the catch.
					IPinBase ipinBase = (IPinBase)this._occFactory.GetApiOccurrence(onw);
					list.Add(ipinBase);
				}
				// Reached only after every pin has been converted; an exception during the loop
				// skips this call and goes straight to the catch.
				this.HpdAccessEnd(hpd);
				return list;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		public IList<IControlPoint> GetControlPoints()
		{
			return Extensions.GetControlPointsOfPath(this);
		}

		public IEnumerable<IWireCommon> Wires
		{
			get
			{
				return OccRibbonCableExtension.GetWires(this);
			}
		}

		public List<RibbonCableBranchInfo> GetBranches()
		{
			return OccRibbonCableExtension.GetBranches(this);
		}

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

		public IOccWireHarness WireHarness
		{
			get
			{
				return WireHarnessAddableExtensions.GetWireHarness(this);
			}
			set
			{
				WireHarnessAddableExtensions.SetWireHarness(this, value);
			}
		}

		public LibraryPartNumber Supplier
		{
			get
			{
				return this.GetSupplier();
			}
			set
			{
				// Null is rejected before the extension setter runs; this check is outside any try
				// block, so its exception is not passed through ExceptionResolver here.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetSupplier(value);
			}
		}

		public LibraryPartNumber Manufacturer
		{
			get
			{
				return this.GetManufacturer();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetManufacturer(value);
			}
		}

		public IList<ElectricalOption> ElectricalOptions
		{
			get
			{
				return this.GetElectricalOptions();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetElectricalOptions(value);
			}
		}

		public BooleanProperty InBom
		{
			get
			{
				BooleanProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpd.InBom);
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
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// The old value is read before the write so that both states can be passed to
					// InvokePropertyStorageCommand afterwards.
					bool inBom = hpd.InBom;
					bool newInBom = (bool)value.Value;
					// Writing through the PropertyInfo lets the same object supply the property
					// name and the EditorAttribute lookup used below.
					PropertyInfo property = hpd.GetType().GetProperty("InBom");
					property.SetValue(hpd, newInBom);
					object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					string currentPropertyName = property.Name;
					// Without an EditorAttribute (inherited ones count), the last argument becomes
					// an empty string; with one, "InBom" is passed both as the property name and
					// as this argument.
					if (customAttributes == null || customAttributes.Length == 0)
					{
						currentPropertyName = string.Empty;
					}
					this.InvokePropertyStorageCommand(hpd, property.Name, inBom, newInBom, currentPropertyName);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Backed by the core P8Exportable flag.
		/// </summary>
		public BooleanProperty QuadatoExport
		{
			get
			{
				// Rapid parts are refused before the try block, so this NotSupportedException
				// reaches the caller without going through ExceptionResolver.
				if ((bool)base.IsRapid.Value)
				{
					throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part.");
				}
				BooleanProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpd.P8Exportable);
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
				// This check runs before null validation, so a null value on a rapid part yields
				// NotSupportedException rather than a null-argument error.
				if ((bool)base.IsRapid.Value)
				{
					throw new QUADATO.Harness.API.Exceptions.NotSupportedException("This property is not supported on rapid part.");
				}
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					bool p8Exportable = hpd.P8Exportable;
					bool newP8Exportable = (bool)value.Value;
					PropertyInfo property = hpd.GetType().GetProperty("P8Exportable");
					property.SetValue(hpd, newP8Exportable);
					object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					string currentPropertyName = property.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						currentPropertyName = string.Empty;
					}
					this.InvokePropertyStorageCommand(hpd, property.Name, p8Exportable, newP8Exportable, currentPropertyName);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Follows the same read, reflective write and storage-command sequence as InBom, applied
		/// to the core Selectable flag.
		/// </summary>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpd.Selectable);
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
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					bool selectable = hpd.Selectable;
					bool newSelectable = (bool)value.Value;
					PropertyInfo property = hpd.GetType().GetProperty("Selectable");
					property.SetValue(hpd, newSelectable);
					object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					string currentPropertyName = property.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						currentPropertyName = string.Empty;
					}
					this.InvokePropertyStorageCommand(hpd, property.Name, selectable, newSelectable, currentPropertyName);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		public BooleanProperty Exportable3D
		{
			get
			{
				return OccurrencePropertyExtension.GetExportable3D(this);
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				OccurrencePropertyExtension.SetExportable3D(this, value);
			}
		}

		/// <summary>
		/// Text version of the same pattern; value.Value is cast to string inside the try, so an
		/// InvalidCastException is resolved through ExceptionResolver.
		/// </summary>
		public TextProperty ElClass
		{
			get
			{
				TextProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new TextProperty(hpd.ElClass);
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
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					string elClass = hpd.ElClass;
					string newElClass = (string)value.Value;
					PropertyInfo property = hpd.GetType().GetProperty("ElClass");
					property.SetValue(hpd, newElClass);
					object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					string currentPropertyName = property.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						currentPropertyName = string.Empty;
					}
					this.InvokePropertyStorageCommand(hpd, property.Name, elClass, newElClass, currentPropertyName);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Same text pattern as ElClass, applied to the core SeparationCode.
		/// </summary>
		public TextProperty SeparationCode
		{
			get
			{
				TextProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new TextProperty(hpd.SeparationCode);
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
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					string separationCode = hpd.SeparationCode;
					string newSeparationCode = (string)value.Value;
					PropertyInfo property = hpd.GetType().GetProperty("SeparationCode");
					property.SetValue(hpd, newSeparationCode);
					object[] customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					string currentPropertyName = property.Name;
					if (customAttributes == null || customAttributes.Length == 0)
					{
						currentPropertyName = string.Empty;
					}
					this.InvokePropertyStorageCommand(hpd, property.Name, separationCode, newSeparationCode, currentPropertyName);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Read-only; the text comes from the core PG_FCSize.
		/// </summary>
		public TextProperty Size
		{
			get
			{
				TextProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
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

		public ColorProperty Color
		{
			get
			{
				ColorProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new ColorProperty(hpd.Color);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		public DecimalProperty NumberOfWires
		{
			get
			{
				DecimalProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					// DecimalProperty is built from a double, so the count is widened; for
					// example, 20 wires give 20.0.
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

		/// <summary>
		/// Read-only; reports the core ProducedLength.
		/// </summary>
		public LengthProperty ManufacturedLength
		{
			get
			{
				LengthProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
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

		/// <summary>
		/// Read-only here; wraps the core Length_VH value holder.
		/// </summary>
		public LengthProperty Length
		{
			get
			{
				LengthProperty result;
				try
				{
					OccFlatCable hpd = this.HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new LengthProperty(hpd.Length_VH);
					this.HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		/// <summary>
		/// Only code in this assembly can create the wrapper, from an ID that is stored by the base
		/// class.
		/// </summary>
		internal OccWdRibbonCable(string id) : base(id)
		{
		}

		internal OccFlatCable HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// The API must be initialized before any core object is resolved; otherwise
			// HpdApiNotInitializedException is thrown.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			// The "as" cast yields null both when no instance has this ID and when the instance is
			// not an OccFlatCable, and both cases end in ObjectInvalidException.
			OccFlatCable occFlatCable = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccFlatCable;
			if (occFlatCable == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
			}
			// Finding the object by ID is not enough: it must also be registered with its
			// ParentOrganizer, otherwise it is reported as deleted.
			if (!occFlatCable.ParentOrganizer.IsOccRegistered(occFlatCable))
			{
				throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
			}
			return occFlatCable;
		}

		internal void HpdAccessEnd(OccFlatCable hpdObject)
		{
			if (hpdObject != null)
			{
				// Re-syncs the stored ID with the core object, so later lookups use the core
				// object's current ID; a null argument leaves _ID unchanged.
				this._ID = hpdObject.ID;
			}
		}
	}
}
