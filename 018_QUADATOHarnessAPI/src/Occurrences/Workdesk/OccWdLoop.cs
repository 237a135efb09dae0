namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QUADATO.Harness.API;
	using QUADATO.Harness.API.Common;
	using QUADATO.Harness.API.Common.Enums;
	using QUADATO.Harness.API.Exceptions;
	using QUADATO.Harness.API.Interfaces;
	using QUADATO.Harness.API.LibraryParts;
	using QUADATO.Harness.API.ApiProperties;
	using QUADATO.Harness.API.Occurrences.Workdesk;
	using QUADATO.Harness.API.Occurrences.Interfaces;
	using CoreProps = QUADATO.Harness.Core.Props;
	using ZW3D_Model = QUADATO.Harness.ProjectCore.Occurrences;

	/// <summary>
	/// API object for a loop inserted in a project.
	/// </summary>
	public class OccWdLoop : BaseWdOccurrence, IOccLoop, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IWireHarnessAddable, ICableUnitAddable, ITransformable, ITranslatable, IRotateable, IElectricalOptionsMember, IComplexEntityAddable, IExportable3D
	{
		///<summary>
		///Gets library part. It is null for OccLoop.
		///</summary>
		public override BaseLibraryPart LibraryPart
		{
			// A loop has no library part, so this is always null.
			get { return null; }
		}
		///<summary>
		///Gets or sets user defined properties.
		///</summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return this.GetUserDefinedProperties(); }
			set { this.SetUserDefinedProperties(value); }
		}

		///<summary>
		///Gets or sets the <c><see cref="Occurrences.Interfaces.IOccWireHarness" /></c> containing this occurrence, or NULL if not inserted into a WireHarness.
		///</summary>
		public IOccWireHarness WireHarness
		{
			get { return this.GetWireHarness(); }
			set { this.SetWireHarness(value); }
		}
		///<summary>
		///Gets or sets collection of electrical options.
		///</summary>
		public IList<ElectricalOption> ElectricalOptions
		{
			// Reads through the interface's explicit implementation; the setter rejects null but
			// accepts an empty list.
			get { return ((IElectricalOptionsMember)this).GetElectricalOptions(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetElectricalOptions(value);
			}
		}
		///<summary>
		///Gets the Cable Unit this occurrence is part of, or null if this occurrence is not part of Cable Unit.
		///</summary>
		public IOccCableUnit CableUnit
		{
			get { return this.GetCableUnit(); }
		}
		///<summary>
		///Gets or sets if object is selectable via graphical elements in graphical editor..
		///</summary>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty booleanProperty;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					booleanProperty = new BooleanProperty(hpdObject.Selectable);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
				return booleanProperty;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpdObject.Selectable;
					// Throws if the wrapped nullable value is null, even though the property
					// object itself passed the null check.
					bool newValue = (bool)value.Value;
					// The model property is set by reflection so the same PropertyInfo also
					// supplies the name passed to the storage command and the attribute check
					// below.
					var hpdProperty = hpdObject.GetType().GetProperty("Selectable");
					// The new value is applied before the command is recorded; the command
					// receives both old and new values.
					hpdProperty.SetValue(hpdObject, newValue);
					object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var serViewName = hpdProperty.Name;
					// A property without an EditorAttribute is recorded with an empty view name
					// instead of its own name.
					if (attributes == null || attributes.Length == 0)
					{
						serViewName = String.Empty;
					}
					// HpdAccessEnd runs only after the command succeeds, so the ID is refreshed
					// only on a completed change.
					InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, serViewName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
			}
		}
		///<summary>
		///Acnhored represent if object is acnhored in 3D space or if it can be moved after ellipse definition.
		///</summary>
		public BooleanProperty Anchored
		{
			get { return this.GetAnchored(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetAnchored(value);
			}
		}
		///<summary>
		///Gets or sets position (movement) in 3D space.
		///</summary>
		public TransformProperty<LengthProperty> Position
		{
			get { return ((ITranslatable)this).GetPosition(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				((ITranslatable)this).SetPosition(value);
			}
		}

		///<summary>
		///Gets or sets rotation about x,y,z axis in 3D space.
		///</summary>
		public TransformProperty<AngleProperty> Rotation
		{
			get { return ((IRotateable)this).GetRotation(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				QUADATO.Harness.API.Common.OccPartExtension.SetRotation(this, value);
			}
		}
		///<summary>
		///Gets or sets if object is exported to 3D directly or through scene.
		///</summary>
		public BooleanProperty Exportable3D
		{
			get { return this.GetExportable3D(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetExportable3D(value);
			}
		}
		///<summary>
		///Gets or sets number of loops.
		///</summary>
		public UnsignedIntegerProperty NumberOfLoops
		{
			get
			{
				UnsignedIntegerProperty unsignedIntegerProperty;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					unsignedIntegerProperty = new UnsignedIntegerProperty(hpdObject.LoopCount);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
				return unsignedIntegerProperty;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					int oldValue = hpdObject.LoopCount;
					// The unsigned API value is narrowed to int for the model; a value above
					// int.MaxValue does not fit, and in an unchecked context it becomes negative
					// (for example 2147483648 becomes -2147483648).
					int newValue = (int)value.Value;
					var hpdProperty = hpdObject.GetType().GetProperty("LoopCount");
					// Setting LoopCount may throw from the model; reflection wraps such errors in
					// a TargetInvocationException, which ExceptionResolver then translates.
					hpdProperty.SetValue(hpdObject, newValue);
					object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var serViewName = hpdProperty.Name;
					if (attributes == null || attributes.Length == 0)
					{
						serViewName = String.Empty;
					}
					InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, serViewName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
			}
		}
		///<summary>
		///Gets or sets diameter of vertical circle. Unit: [mm], Type: [Double], OuterBoundary: [0,100000], InnerBoundary: [0,<c>null</c>], ExceptionCondition: Length of loop is bigger than length of profile..
		///</summary>
		public LengthProperty Diameter
		{
			get
			{
				LengthProperty lengthProperty;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					lengthProperty = new LengthProperty(hpdObject.Diameter_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
				return lengthProperty;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpdObject.Diameter_VH;
					// The diameter is passed as a value holder, not a plain double, matching the
					// type of Diameter_VH. The documented range is 0 to 100000 mm, and setting
					// fails when the loop becomes longer than its profile.
					var newValue = value.GetValueHolder();
					var hpdProperty = hpdObject.GetType().GetProperty("Diameter_VH");
					hpdProperty.SetValue(hpdObject, newValue);
					object[] attributes = hpdProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var serViewName = hpdProperty.Name;
					if (attributes == null || attributes.Length == 0)
					{
						serViewName = String.Empty;
					}
					// The old value is read before the set, so the command records the diameter as
					// it was before this change.
					InvokePropertyStorageCommand(hpdObject, hpdProperty.Name, oldValue, newValue, serViewName);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
			}
		}
		///<summary>
		///Gets length of the loop. In mm.
		///</summary>
		public LengthProperty Length
		{
			get
			{
				LengthProperty lengthProperty;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Length is read-only here; it reflects the count and diameter already stored
					// on the model object.
					lengthProperty = new LengthProperty(hpdObject.Length_VH);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
				return lengthProperty;
			}
		}

		internal OccWdLoop(string id) : base(id)
		{
		}

		/// <summary>
		/// Same checks as the other occurrence wrappers: API initialized, ID found as an OccLoop,
		/// and still registered with its parent organizer. A different occurrence type under this
		/// ID is reported as nonexistent.
		/// </summary>
		internal ZW3D_Model.Designer.OccLoop HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
			}
			var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<ZW3D_Model.BaseOccurrence>.FindInstance(_ID) as ZW3D_Model.Designer.OccLoop;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
			}
			// An object can still be found by ID after deletion, so this check is what makes a
			// deleted loop invalid.
			if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
			}
			return hpdObject;
		}

		/// <summary>
		/// Refreshes the stored ID from the model object, so this wrapper keeps following the same
		/// object on later calls.
		/// </summary>
		internal void HpdAccessEnd(ZW3D_Model.Designer.OccLoop hpdObject)
		{
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}
	}
}
