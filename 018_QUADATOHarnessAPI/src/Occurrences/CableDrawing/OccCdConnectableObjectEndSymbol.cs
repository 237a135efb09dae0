/*
 * Exposes one cable-drawing end symbol, identified only by the stored _ID, as an API object. Most
 * accessors follow the same path: HpdAccessBegin checks the API state and resolves the live
 * OccCControlPathEndSymbol, the value is read or written, and HpdAccessEnd refreshes _ID from that
 * object. Any exception is passed through ExceptionResolver before it reaches the caller. Boolean
 * setters write the underlying property by reflection and then hand the old and new values to
 * InvokePropertyStorageCommand, while Position writes go through Invoke2DTranslateCommand.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing {
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
	public class OccCdConnectableObjectEndSymbol : BaseCdDrawableOccurrence,
		I2DDecorableOccurrence,
		I2DStyleableOccurrence,
		I2DTranslatable {
		/// <summary>
		/// Each get builds a fresh BindingList from the occurrence's properties, so edits to an
		/// earlier result are not reflected in later reads.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties {
			get {
				BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();

				try {
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					result = new BindingList<UserDefinedProperty>(hpdObject.Properties
						.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
					// Edits to the returned list raise ListChanged, which is wired to
					// ChangeUserDefinedProperties below.
					result.RaiseListChangedEvents = true;
					result.ListChanged += ChangeUserDefinedProperties;

					HpdAccessEnd(hpdObject);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set {
				try {
					// Entries clash only when both Name and the runtime Property type match. For
					// example, two "Len" LengthProperty entries throw, but a "Len" LengthProperty
					// beside a "Len" BooleanProperty is accepted. The check runs before the
					// occurrence is looked up.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Copy items to propertylist.
					PropertyList targetList = new PropertyList();
					// The new PropertyList replaces the whole collection, so properties missing
					// from value are dropped rather than kept.
					targetList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

					QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence modifiedItem = hpdObject;

					modifiedItem.Properties = targetList;

					// The parent organizer and "Properties" are passed with PropGrid_Update so
					// listeners know which object and which member changed.
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
						new object[] { modifiedItem?.ParentOrganizer, "Properties" });

					HpdAccessEnd(hpdObject);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		/// <summary>
		/// Reads and writes the occurrence's Selectable flag, wrapped in a new BooleanProperty on
		/// every get.
		/// </summary>
		public BooleanProperty Selectable {
			get {
				BooleanProperty result;

				try {
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpdObject.Selectable);
					HpdAccessEnd(hpdObject);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set {
				try {
					// A null value is rejected before any occurrence lookup.
					Validations.ValidateNonNullArguments(() => new[] { value });
					var objectInStudio = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = objectInStudio.Selectable;
					// If value.Value does not hold a bool, the cast throws, and the catch block
					// passes that exception to ExceptionResolver.
					bool newValue = (bool) value.Value;

					System.Reflection.PropertyInfo objectInPi = objectInStudio.GetType().GetProperty("Selectable");
					objectInPi.SetValue(objectInStudio, newValue);
					// The last argument to InvokePropertyStorageCommand is the property name only
					// when the property carries an EditorAttribute; otherwise it is an empty
					// string.
					var attributes = objectInPi.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = objectInPi.Name;

					if (attributes == null || attributes.Length == 0)
						name = string.Empty;

					// This runs after the reflective write, with oldValue captured before it.
					InvokePropertyStorageCommand(objectInStudio, objectInPi.Name, oldValue, newValue, name);
					HpdAccessEnd(objectInStudio);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		/// <summary>
		/// Maps onto AvoidApplyDisplayConfiguration and follows the same read and write steps as
		/// Selectable.
		/// </summary>
		public BooleanProperty AvoidDisplayConfiguration {
			get {
				BooleanProperty result;

				try {
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
					HpdAccessEnd(hpdObject);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}

			set {
				try {
					Validations.ValidateNonNullArguments(() => new[] { value });
					var objectInStudio = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = objectInStudio.AvoidApplyDisplayConfiguration;
					bool newValue = (bool) value.Value;

					System.Reflection.PropertyInfo objectInPi = objectInStudio.GetType().GetProperty("AvoidApplyDisplayConfiguration");
					objectInPi.SetValue(objectInStudio, newValue);
					var attributes = objectInPi.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = objectInPi.Name;

					if (attributes == null || attributes.Length == 0)
						name = string.Empty;

					InvokePropertyStorageCommand(objectInStudio, objectInPi.Name, oldValue, newValue, name);
					HpdAccessEnd(objectInStudio);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		/// <summary>
		/// Read-only, with no setter.
		/// </summary>
		public BooleanProperty ShowWires {
			get {
				BooleanProperty result;

				try {
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpdObject.ShowWires);
					HpdAccessEnd(hpdObject);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}

				return result;
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal OccCdConnectableObjectEndSymbol(string id)
			: base(id) {
		}

		/// <summary>
		/// Makes three checks in order: the API must be Initialized, an occurrence with _ID must
		/// exist, and that occurrence must still be registered with its parent organizer. Each
		/// failure throws its own exception type.
		/// </summary>
		internal OccCControlPathEndSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest) {
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

			var hpdObject = OccCControlPathEndSymbol.FindInstance(_ID) as OccCControlPathEndSymbol;
			if (hpdObject == null)
				throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

			var occurrence = hpdObject as BaseOccurrence;

			// OccBaseNailStatic occurrences skip the registration check, so they stay reachable
			// even when their organizer does not list them.
			if (hpdObject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) &&
				!(occurrence is OccBaseNailStatic))
				throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

			return hpdObject;
		}

		internal void HpdAccessEnd(OccCControlPathEndSymbol hpdObject) {
			// Copies the object's current ID back into _ID, so later lookups use the ID the object
			// now holds.
			if (hpdObject != null) _ID = hpdObject.ID;
		}

		/// <summary>
		/// 2D position.
		/// <para>
		/// Note: As a result of language interoperability and the runtime cost of member-by-member access, the type
		/// of this property is <see cref="Transform2DProperty{LengthProperty}"/> rather than <see cref="Transform2D"/>.
		/// </para>
		/// </summary>
		public Transform2DProperty<LengthProperty> Position {
			get {
				Transform2DProperty<LengthProperty> result;

				try {
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The first two entries of Translation_VH become the two LengthProperty
					// components of the returned transform.
					var valueHolder = hpdObject.Translation_VH;
					result = new Transform2DProperty<LengthProperty>(new LengthProperty(valueHolder[0]),
						new LengthProperty(valueHolder[1]));
					HpdAccessEnd(hpdObject);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
						typeof(ObjectInvalidException));
				}

				return result;
			}

			set {
				try {
					var objectInStudio = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The position changes through a translate command on "Translation_VH", fed by
					// value's value-holder list, rather than by assigning the property directly.
					Invoke2DTranslateCommand(objectInStudio, value.GetValueHolderList(), "Translation_VH");
					HpdAccessEnd(objectInStudio);
				} catch (Exception ex) {
					throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
						typeof(ObjectInvalidException));
				}
			}
		}
		/// <summary>
		/// Always null for this occurrence.
		/// </summary>
		public override LibraryParts.BaseLibraryPart LibraryPart => null;

		/// <summary>
		/// Decorations are recomputed by Occ2DUtilsExtension on every access.
		/// </summary>
		public IEnumerable<DecorationItem> Decorations => Occ2DUtilsExtension.GetDecorations(this);
	}
}
