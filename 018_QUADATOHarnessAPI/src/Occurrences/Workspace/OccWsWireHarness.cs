/*
 * Exposes a workspace wire harness through the public API: its text and flag properties are
 * forwarded to a backing OccHarness looked up by ID, and its content is managed through shared
 * harness helpers. Property accessors call HpdAccessBegin to resolve and check the backing object,
 * then HpdAccessEnd to keep the stored ID current, with setters assigning by reflection and
 * passing old and new values to InvokePropertyStorageCommand. GetContent builds the member list
 * from the organizer's harness relations, and Add, Remove and GetWireHarnessInfo delegate to
 * extension helpers. Errors in the wrapped members are routed through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IUserDefinedProperty = QUADATO.Harness.API.Occurrences.Interfaces.IUserDefinedProperties;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Represents a wire harness in the workspace.
	/// </summary>
	public class OccWsWireHarness : BaseWsOccurrence, IOccWireHarness
	{
		#region IUserDefinedName Members

		/// <inheritdoc />
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// User-defined properties go through shared helper methods rather than through
			// HpdAccessBegin.
			get { return this.GetUserDefinedProperties(); }
			set { this.SetUserDefinedProperties(value); }
		}

		#endregion

		#region IOccWireHarness Members

		/// <inheritdoc />
		public BooleanProperty QuadatoExport
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				BooleanProperty retvalue;
				try
				{ var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					// QuadatoExport is read from the backing P8Exportable flag, in the same begin,
					// read, end order used by the other properties.
					retvalue = new BooleanProperty(_OccHarness.P8Exportable);
					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					// Inside the try, so a null argument is reported through ExceptionResolver
					// like any other failure.
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Captured before the reflective write so InvokePropertyStorageCommand
					// receives the value being replaced.
					var oldValue = _OccHarness.P8Exportable;
					// Unboxing throws when Value is null or not a bool, and the catch block
					// resolves that exception.
					var newValue = (bool)value.Value;
					var property = _OccHarness.GetType().GetProperty(nameof(OccHarness.P8Exportable));
					property.SetValue(_OccHarness, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					// The identifier stays the member name only when the member carries an
					// EditorAttribute, inherited ones included; otherwise an empty string is
					// passed on.
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccHarness, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public TextProperty ERPNumber
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				TextProperty retvalue;
				try
				{ var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					// ERPNumber maps to the backing ERPNumberCustom member, not to a member named
					// ERPNumber.
					retvalue = new TextProperty(_OccHarness.ERPNumberCustom);
					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccHarness.ERPNumberCustom;
					// A string cast lets a null Value through unchanged, so the backing member
					// receives null; a Value of another type throws inside the try.
					var newValue = (string)value.Value;
					var property = _OccHarness.GetType().GetProperty(nameof(OccHarness.ERPNumberCustom));
					property.SetValue(_OccHarness, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccHarness, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public TextProperty Description
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				TextProperty retvalue;
				try
				{ var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Description is read from the backing member of the same name.
					retvalue = new TextProperty(_OccHarness.Description);
					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccHarness.Description;
					// Same flow as ERPNumber, with the string written to Description.
					var newValue = (string)value.Value;
					var property = _OccHarness.GetType().GetProperty(nameof(OccHarness.Description));
					property.SetValue(_OccHarness, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccHarness, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <inheritdoc />
		public TextProperty PartNumber
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			get
			{
				TextProperty retvalue;
				try
				{ var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					retvalue = new TextProperty(_OccHarness.PartNumber);
					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return retvalue;
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All unexpected exceptions must be resolved through ExceptionResolver.")]
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = _OccHarness.PartNumber;
					// Same flow as ERPNumber, with the string written to PartNumber.
					var newValue = (string)value.Value;
					var property = _OccHarness.GetType().GetProperty(nameof(OccHarness.PartNumber));
					property.SetValue(_OccHarness, newValue);
					var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string PropertyIdentifier = property.Name;
					if ((attributes == null) || (attributes.Length <= 0))
					{
						PropertyIdentifier = string.Empty;
					}

					InvokePropertyStorageCommand(_OccHarness, property.Name, oldValue, newValue, PropertyIdentifier);

					HpdAccessEnd(_OccHarness);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="OccWsWireHarness"/> class.
		/// </summary>
		/// <param name="id">Identifier of the occurrence.</param>
		internal OccWsWireHarness(string id)
			: base(id)
		{
		}

		#endregion

		#region HPD Access

		/// <summary>
		/// Applies the same three ordered guards as the image wrapper: an initialized API, an
		/// OccHarness found for _ID, and registration with its organizer.
		/// </summary>
		[DebuggerStepThrough]
		internal OccHarness HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// An ID that resolves to an occurrence that is not an OccHarness fails the as cast and
			// is reported as not existing.
			var retvalue = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccHarness;
			if (retvalue == null)
			{
				throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// Object should be registered in the overall document object
			if (retvalue.ParentOrganizer.IsOccRegistered(retvalue) == false)
			{
				throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return retvalue;
		}

		/// <summary>
		/// Keeps _ID in step with the backing object after each successful access; a null argument
		/// leaves it unchanged.
		/// </summary>
		[DebuggerStepThrough]
		internal void HpdAccessEnd(OccHarness hpdObject)
		{
			// update id if changed
			if (hpdObject != null)
			{
				_ID = hpdObject.ID;
			}
		}

		#endregion

		#region IComplexEntityAddable

		/// <inheritdoc />
		public IEnumerable<IWireHarnessAddable> GetContent()
		{
			try
			{
				// Requests Full data, unlike the property accessors, which use Common.
				var _OccHarness = HpdAccessBegin(ApiDataReaderRequest.Full);

				// Slaved occurrences related by RelationType.Harness are converted by _occFactory
				// into API objects, and OfType drops any that do not implement
				// IWireHarnessAddable. Select and OfType run lazily, so the conversion happens
				// when the caller enumerates the result, after this try block has returned.
				var retvalue = _OccHarness.ParentOrganizer
					.GetSlavedOccs(_OccHarness, RelationType.Harness)
					.Select(o => _occFactory.GetApiOccurrence(o))
					.OfType<IWireHarnessAddable>();

				// Refreshes _ID before the still unenumerated sequence is returned.
				HpdAccessEnd(_OccHarness);

				return retvalue;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		/// <inheritdoc />
		public void Add(IWireHarnessAddable occurrence)
		{
			try
			{
				// Uses the collection-aware validator on a one-element array that holds the
				// occurrence.
				Validations.ValidateNonNullArgumentsWithCollections(() => new IWireHarnessAddable[] { occurrence });

				// The occurrence and this harness are both handed to the shared helper that
				// performs the add.
				Common.Extensions.AddToWireHarness(occurrence, this);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		/// <inheritdoc />
		public void Add(IEnumerable<IWireHarnessAddable> occurrences)
		{
			// The whole sequence goes to WireHarnessAddableExtensions.AddToWireHarness with this
			// harness as the target.
			WireHarnessAddableExtensions.AddToWireHarness(this, occurrences);
		}

		/// <inheritdoc />
		public void Remove(IWireHarnessAddable occurrence)
		{
			try
			{
				Validations.ValidateNonNullArguments(() => new IWireHarnessAddable[] { occurrence });

				// The helper receives only the occurrence, not this harness.
				Common.Extensions.RemoveFromWireHarness(occurrence);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		/// <inheritdoc />
		public void Remove(IEnumerable<IWireHarnessAddable> occurrences)
		{
			try
			{
				// Only the sequence itself is null-checked here; each element is checked when it
				// reaches the single-item Remove.
				Validations.ValidateNonNullArguments(() => new IEnumerable<IWireHarnessAddable>[] { occurrences });

				// Each element goes through Remove(IWireHarnessAddable), so every element gets its
				// own null check and its own exception resolution.
				occurrences.ForEach(o => this.Remove(o));
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		#endregion

		#region HarnessBase

		/// <inheritdoc />
		public Projects.WireHarnessInfo GetWireHarnessInfo()
		{
			// Builds the info through the shared implementation helper, passing this harness.
			return Common.Extensions.GetWireHarnessInfoImplementation(this);
		}

		#endregion
	}
}
