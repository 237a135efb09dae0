namespace QUADATO.Harness.API.Occurrences.Workspace
{
	using global::System;
	using System.Linq;
	using global::QUADATO.Harness.API.ApiProperties;
	using global::QUADATO.Harness.API.Common.Enums;
	using global::QUADATO.Harness.API.Exceptions;
	using global::QUADATO.Harness.API.Interfaces;
	using global::QUADATO.Harness.API.Occurrences.Interfaces;
	using global::QUADATO.Harness.Core.LibEntities;
	using global::QUADATO.Harness.ProjectCore;
	using global::QUADATO.Harness.ProjectCore.Occurrences;
	using global::QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using global::QUADATO.Harness.API.Common;

	using Validations = API.Common.Validations;
	using ArgumentException = global::QUADATO.Harness.API.Exceptions.ArgumentException;

	/// <summary>
	/// Base implementation for occurrences of connectable objects available via Designer.
	/// </summary>
	public abstract class BaseWsRapidConnectableObject : BaseWsConnectableObject, IRapidConnectableObjectBase
	{
		#region public ApiConnectableObjectType ConnectableObjectType { set; get; }

		/// <summary>
		/// Property for connectable object type.
		/// </summary>
		public ApiConnectableObjectType ConnectableObjectType
		{
			set { this.SetConnectableObjectType(value); }
			get { return this.GetConnectableObjectType(); }
		}

		#endregion public ApiConnectableObjectType ConnectableObjectType { set; get; }

		#region public TerminalDesignation TerminalDesignation { get; }

		/// <summary>
		/// Property for terminal designation.
		/// </summary>
		public TerminalDesignation TerminalDesignation
		{
			// Only terminal-type connectables have a designation, and any other type returns null
			// instead of throwing.
			get
			{
				// Return null if the part is not terminal.
				if (this.ConnectableObjectType != ApiConnectableObjectType.Terminal)
					return null;

				// Each read builds a new TerminalDesignation from the connector's current level
				// designations.
				TerminalDesignation term;
				try
				{
					OccConnector occConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

					term = new TerminalDesignation(occConnector.TerminalLevelDesignations);
					// Subscribing here lets a caller change the returned object and have
					// TerminalDesignationChanged store that change on the connector.
					term.DesignationChanged += TerminalDesignationChanged;

					HpdAccessEnd(occConnector);

					return term;
				}
				catch (Exception ex)
				{
					var resolvedException = ExceptionResolver.ResolveAllExceptions(ex);
					throw resolvedException; //Handle or throw resolved exception
				}
			}
		}

		#endregion public TerminalDesignation TerminalDesignation { get; }

		#region public TextProperty TerminalDevicePosition { set; get; }

		/// <summary>
		/// Property for terminal position.
		/// </summary>
		public TextProperty TerminalDevicePosition
		{
			get
			{
				TextProperty text;
				try
				{
					OccConnector occConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The device position exists only for a connector inside a terminal strip.
					// Without a parent strip, access is released and PropertyDoesNotExistException
					// is thrown.
					if (occConnector.GetParentTerminalStrip() == null)
					{
						HpdAccessEnd(occConnector);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}
					text = new TextProperty(occConnector.TerminalDevicePosition);

					HpdAccessEnd(occConnector);

					return text;
				}
				catch (Exception ex)
				{
					// PropertyDoesNotExistException is handed to the resolver along with the
					// caught exception.
					var resolvedException = ExceptionResolver.ResolveAllExceptions(ex,
						typeof(PropertyDoesNotExistException));

					throw resolvedException; //Handle or throw resolved exception
				}
			}
			set
			{
				try
				{
					OccConnector occConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The strip check comes before value validation, so a connector outside a
					// strip reports the missing property even when the value is null.
					if (occConnector.GetParentTerminalStrip() == null)
					{
						HpdAccessEnd(occConnector);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					Validations.ValidateNonNullArgument(() => new TextProperty[] { value });
					string oldValue = occConnector.TerminalDevicePosition;
					// The wrapped value is cast to string, so the TextProperty must hold a string.
					string newValue = (string)value.Value;
					occConnector.TerminalDevicePosition = newValue;
					// The change is recorded under the public property name, with the previous and
					// assigned strings, after the field is updated.
					this.InvokePropertyStorageCommand(occConnector, nameof(this.TerminalDevicePosition), oldValue, newValue);

					HpdAccessEnd(occConnector);
				}
				catch (Exception ex)
				{
					var resolvedException = ExceptionResolver.ResolveAllExceptions(
													ex, typeof(PropertyDoesNotExistException));

					throw resolvedException;
				}

			}
		}

		#endregion public TextProperty TerminalDevicePosition { set; get; }

		#region IRapidConnectableObjectBase

		/// <summary>
		/// Pin creation is handed to RapidPartExtension.AddPin with this occurrence.
		/// </summary>
		public IPinBase RapidPartAddPin()
		{
			return RapidPartExtension.AddPin(this);
		}

		#endregion IRapidConnectableObjectBase

		#region ctors

		internal BaseWsRapidConnectableObject(string id) : base(id) { }

		#endregion ctors

		#region private event handlers

		/// <summary>
		/// Handles DesignationChanged from a TerminalDesignation. It copies the sender's level
		/// designations into a new StringDict, checks the copy and stores it on the connector.
		/// </summary>
		private void TerminalDesignationChanged(object sender, EventArgs e)
		{
			try
			{
				OccConnector occConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

				TerminalDesignation sederTerm = sender as TerminalDesignation;

				// The current dictionary is kept so the storage command receives the value being
				// replaced.
				var oldDesignations = occConnector.TerminalLevelDesignations;
				var newDesignations = new StringDict();

				if (sederTerm.TerminalLevelDesignations == null)
				{
					throw new ArgumentException("Designation is null");
				}

				foreach (var deg in sederTerm.TerminalLevelDesignations)
				{
					newDesignations.Add(deg.Key, deg.Value);
				}

				// The number of levels must stay the same. For example, a connector with 3 level
				// designations accepts only 3 new entries, and adding or removing a level throws
				// ArgumentException.
				if (oldDesignations.Count != newDesignations.Count)
				{
					throw new ArgumentException("Different count of terminal designations.");
				}

				occConnector.TerminalLevelDesignations = newDesignations;

				// Unlike the device position setter, the change is recorded under the connector
				// field name, "TerminalLevelDesignations".
				this.InvokePropertyStorageCommand(occConnector, "TerminalLevelDesignations",
					oldDesignations, newDesignations);

				HpdAccessEnd(occConnector);
			}
			catch (Exception ex)
			{
				var resolvedException = ExceptionResolver.ResolveAllExceptions(
					ex, typeof(ArgumentException));

				throw resolvedException;
			}
		}

		#endregion private event handlers

		#region IUserDefinedProperties

		/// <summary>
		/// Property for User-defined properties.
		/// </summary>
		public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
		{
			set { this.SetUserDefinedProperties(value); }
			get { return this.GetUserDefinedProperties(); }
		}

		#endregion IUserDefinedProperties

		#region IGraphicalOccurrence

		/// <summary>
		/// Color of product.
		/// </summary>
		public TextProperty ProductColor
		{
			get { return this.GetProductColor(); }
			set
			{
				// Null is rejected before the helper runs, and each setter below follows the same
				// pattern.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetProductColor(value);
			}
		}

		/// <summary>
		/// Lead time.
		/// </summary>
		public TimeProperty LeadTime
		{
			get { return this.GetLeadTime(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetLeadTime(value);
			}
		}

		/// <summary>
		/// Temperature.
		/// </summary>
		public TemperatureProperty Temperature
		{
			get { return this.GetTemperature(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetTemperature(value);
			}
		}

		/// <summary>
		/// Quantity per pack.
		/// </summary>
		public DecimalProperty QuantityPerPack
		{
			get { return this.GetQuantityPerPack(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetQuantityPerPack(value);
			}
		}

		/// <summary>
		/// Cost of single item.
		/// </summary>
		public CurrencyProperty CostPerItem
		{
			get { return this.GetCostPerItem(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetCostPerItem(value);
			}
		}

		/// <summary>
		/// Weight of single item.
		/// </summary>
		public MassProperty WeightPerItem
		{
			get { return this.GetWeightPerItem(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetWeightPerItem(value);
			}
		}

		#endregion IGraphicalOccurrence

		/// <summary>
		/// Plating material of the special comonent if it is a connector.
		/// </summary>
		public TextProperty PreferredCoating
		{
			get
			{
				TextProperty text;
				try
				{
					var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the connector's PreferedPlating field and wraps it as text.
					text = new TextProperty(occ.PreferedPlating);

					HpdAccessEnd(occ);

					return text;
				}
				catch (Exception ex)
				{
					var resolvedException = ExceptionResolver.ResolveAllExceptions(ex);

					throw resolvedException;
				}
			}
		}

		/// <summary>
		/// The size of the connector cavity.
		/// </summary>
		public LengthProperty CavitySize
		{
			get
			{
				LengthProperty length;
				try
				{
					var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the connector's CavitySize and wraps it as a length.
					length = new LengthProperty(occ.CavitySize);

					HpdAccessEnd(occ);
				}
				catch (Exception ex)
				{
					var resolvedException = ExceptionResolver.ResolveAllExceptions(ex);

					throw resolvedException;
				}

				// The value is returned after the try block, so only a successful read reaches
				// this line.
				return length;
			}
		}

		/// <summary>
		/// The shared entry point for direct field access. It requires the API to be in the
		/// Initialized state, finds the occurrence by _ID in the SelfControler registry, and checks
		/// that its organizer still has it registered. The result is cast with "as", so an ID that
		/// resolves to a non-connector occurrence also produces ObjectInvalidException.
		/// </summary>
		internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			var sc = SelfControler<BaseOccurrence>.FindInstance(_ID) as OccConnector;

			//Check if current part is null
			if (sc == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			if (!sc.ParentOrganizer.IsOccRegistered(sc))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return sc;
		}
	}
}
