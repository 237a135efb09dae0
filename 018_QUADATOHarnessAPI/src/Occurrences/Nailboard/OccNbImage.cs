/*
 * Wraps one image occurrence on a nailboard, exposing its name, position, style, size and
 * user-defined properties as API property objects. The class holds only an ID. Every property that
 * touches the core object first resolves it through HpdAccessBegin, reads or writes it, then calls
 * HpdAccessEnd to refresh the stored ID. The setters in the second half write the core property by
 * reflection and then pass the property name, old value and new value to
 * InvokePropertyStorageCommand. Any exception raised along the way is rethrown after conversion by
 * ExceptionResolver.ResolveAllExceptions, so callers see the API's own exception types.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using CoreOccurrence = QUADATO.Harness.ProjectCore.Occurrences;
using CoreNailboard = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// This represents an image occurrence.
	/// </summary>
	public class OccNbImage : BaseNbDrawableOccurrence, I2DImage, I2DFreeDrawing
	{
		/// <summary>
		/// Name (ID) of the occurrence.
		/// </summary>
		public override TextProperty Name
		{
			// Reading goes straight to the base class; only writing is redirected to the
			// occurrence property extension.
			get => base.Name;
			set
			{
				// A null name is rejected here, before the extension is asked to rename the
				// occurrence.
				Validations.ValidateNonNullArguments(() => new[] { value });
				OccurrencePropertyExtension.SetName(this, value);
			}
		}

		/// <summary>
		/// Library part of the occurrence. An image has none.
		/// </summary>
		public override BaseLibraryPart LibraryPart => null;

		/// <summary>
		/// Line pattern used when rendering the image.
		/// </summary>
		public ApiLinePattern LinePattern
		{
			// Both directions are delegated to the nailboard property extension, which does the
			// core lookup itself.
			get => OccNbPropertyExtension.GetLinePattern(this);
			set => OccNbPropertyExtension.SetLinePattern(this, value);
		}

		/// <summary>
		/// Position of the occurrence.
		/// </summary>
		public Transform2DProperty<LengthProperty> Position
		{
			// The centre-style position is handled by the shared translatable extension; the four
			// corner variants below use the 2D extension instead.
			get => TranslatableExtensions.GetPosition(this);
			set
			{
				Validations.ValidateNonNullArguments(() => new[] { value });
				TranslatableExtensions.SetPosition(this, value);
			}
		}

		/// <summary>
		/// Position of the occurrence measured in top left corner.
		/// </summary>
		public Transform2DProperty<LengthProperty> PositionTopLeftCorner
		{
			// Each corner property is a separate view of the same placement, so setting one corner
			// moves the image and changes what the other corners report.
			get => Occ2DPropertyExtension.GetPositionTopLeftCorner(this);
			set
			{
				Validations.ValidateNonNullArguments(() => new[] { value });
				Occ2DPropertyExtension.SetPositionTopLeftCorner(this, value);
			}
		}

		/// <summary>
		/// Position of the occurrence measured in top right corner
		/// </summary>
		public Transform2DProperty<LengthProperty> PositionTopRightCorner
		{
			get => Occ2DPropertyExtension.GetPositionTopRightCorner(this);
			set
			{
				Validations.ValidateNonNullArguments(() => new[] { value });
				Occ2DPropertyExtension.SetPositionTopRightCorner(this, value);
			}
		}

		/// <summary>
		/// Position of the occurrence measured in bottom right corner.
		/// </summary>
		public Transform2DProperty<LengthProperty> PositionBottomRightCorner
		{
			get => Occ2DPropertyExtension.GetPositionBottomRightCorner(this);
			set
			{
				Validations.ValidateNonNullArguments(() => new[] { value });
				Occ2DPropertyExtension.SetPositionBottomRightCorner(this, value);
			}
		}

		/// <summary>
		/// Position of the occurrence measured in bottom left corner
		/// </summary>
		public Transform2DProperty<LengthProperty> PositionBottomLeftCorner
		{
			get => Occ2DPropertyExtension.GetPositionBottomLeftCorner(this);
			set
			{
				Validations.ValidateNonNullArguments(() => new[] { value });
				Occ2DPropertyExtension.SetPositionBottomLeftCorner(this, value);
			}
		}

		/// <summary>
		/// A user defined property list of the occurrence.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// An empty list is the starting value, but it is replaced below, and an exception
				// reaching the catch is always rethrown.
				var result = new BindingList<UserDefinedProperty>();
				try
				{
					// Each call builds a fresh list from the core properties, so two reads return
					// different list objects.
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BindingList<UserDefinedProperty>(
								   hpd.Properties
									   .Select(p => new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList());
					// Changes the caller makes to this list are passed to
					// ChangeUserDefinedProperties through the subscription on the next line;
					// without it, edits to the returned list would stay local.
					result.RaiseListChangedEvents = true;
					result.ListChanged += ChangeUserDefinedProperties;
					// The ID is refreshed only after the list is built; if anything above throws,
					// this line is skipped.
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					// The null argument means the resolver receives no extra context object for
					// this conversion.
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					// A name may repeat only with different property types: two entries "A" of the
					// same type give a count of 2 and throw, while "A" as text plus "A" as length
					// pass. A null list fails at ToList and is rethrown through the resolver.
					if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
						throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The core list is replaced as a whole rather than merged, so any property
					// missing from the given list is removed from the occurrence.
					var hpds = new Core.Props.Collections.PropertyList();
					hpds.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
					hpd.Properties = hpds;
					// After the replacement, a PropGrid_Update event naming "Properties" is raised
					// with the occurrence's parent organizer.
					global::QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpd?.ParentOrganizer, "Properties");
					// Like the other members, the ID refresh comes last, after the write and the
					// event.
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// setting selectability of the object
		/// </summary>
		public BooleanProperty Selectable
		{
			get
			{
				BooleanProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The returned BooleanProperty is built from the current core value, so later
					// core changes are not reflected in it.
					result = new BooleanProperty(hpd.Selectable);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					// The null check runs inside the try, so its failure also passes through the
					// resolver.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.Selectable;
					// The cast throws if Value does not hold a bool, and the resolver converts
					// that failure too.
					bool newValue = (bool)value.Value;
					// Reflection is used so that the same PropertyInfo supplies both the write and
					// the attribute lookup below.
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.Selectable));
					propInfo.SetValue(hpd, newValue);
					// The search includes inherited attributes because the second argument is
					// true.
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					// The description carries the property name only when the core property has an
					// EditorAttribute; otherwise an empty description is passed on.
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					// The change is passed on with both the old and the new value, after the core
					// object has already been updated.
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the line thickness of the image
		/// </summary>
		public LengthProperty LineThickness
		{
			get
			{
				LengthProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Line thickness maps to the core Width_VH value, which is separate from
					// ImageWidth_VH used by Width below.
					result = new LengthProperty(hpd.Width_VH);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.Width_VH;
					// The core object stores a value holder, not the API wrapper, so the wrapper
					// is unwrapped before writing.
					var newValue = value.GetValueHolder();
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.Width_VH));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the image color
		/// </summary>
		public ColorProperty Color
		{
			get
			{
				ColorProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new ColorProperty(hpd.Color);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.Color;
					// The API colour is cast to a System.Drawing.Color and wrapped in the styling
					// library's FlexColor, the type the core Color property holds.
					var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.Color));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the entire rotation angle of the image
		/// </summary>
		public AngleProperty Rotation
		{
			get
			{
				AngleProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Rotation covers the whole image and is read from the core Rotation_VH
					// holder.
					result = new AngleProperty(hpd.Rotation_VH);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.Rotation_VH;
					var newValue = value.GetValueHolder();
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.Rotation_VH));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the the width of the image
		/// </summary>
		public LengthProperty Width
		{
			get
			{
				LengthProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Image size is read from ImageWidth_VH, not from Width_VH, which holds the
					// line thickness.
					result = new LengthProperty(hpd.ImageWidth_VH);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.ImageWidth_VH;
					var newValue = value.GetValueHolder();
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.ImageWidth_VH));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the the height of the image
		/// </summary>
		public LengthProperty Height
		{
			get
			{
				LengthProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Height follows the same pattern as Width, using ImageHeight_VH.
					result = new LengthProperty(hpd.ImageHeight_VH);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.ImageHeight_VH;
					var newValue = value.GetValueHolder();
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.ImageHeight_VH));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the aspectRatio property of the image
		/// </summary>
		public BooleanProperty AspectRatio
		{
			get
			{
				BooleanProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpd.AspectRatio);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.AspectRatio;
					// As with Selectable, a Value that is not a bool makes the cast throw.
					bool newValue = (bool)value.Value;
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.AspectRatio));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}

		/// <summary>
		/// Setting the border of the image
		/// </summary>
		public BooleanProperty Border
		{
			get
			{
				BooleanProperty result;
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Border is exposed under a different name from the core flag it reads,
					// UseBorder.
					result = new BooleanProperty(hpd.UseBorder);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
				return result;
			}
			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.UseBorder;
					bool newValue = (bool)value.Value;
					PropertyInfo propInfo = hpd.GetType().GetProperty(nameof(hpd.UseBorder));
					propInfo.SetValue(hpd, newValue);
					object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
					var description = propInfo.Name;
					if (customAttributes == null || customAttributes.Length == 0)
						description = string.Empty;
					InvokePropertyStorageCommand(hpd, propInfo.Name, oldValue, newValue, description);
					HpdAccessEnd(hpd);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, null);
				}
			}
		}


		#region constructors
		/// <summary>
		/// Instances are created only inside the assembly, from the ID of an existing core
		/// occurrence.
		/// </summary>
		internal OccNbImage(string id) : base(id) { }
		#endregion

		/// <summary>
		/// Gets an instance of HPD image object for this API instance.
		/// </summary>
		/// <returns>HPD image object.</returns>
		internal new CoreNailboard.OccNImage HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// The checks run in order: API state, then existence and type, then registration in
			// the document, each with its own exception type.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			// The cast uses as, so an occurrence with this ID that is not an image yields null and
			// is reported as not existing.
			CoreNailboard.OccNImage hpdObject = ProjectCore.SelfControler<CoreOccurrence.BaseOccurrence>
															  .FindInstance(_ID) as CoreNailboard.OccNImage;
			if (hpdObject == null)
				throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
			CoreOccurrence.BaseOccurrence occurrence = hpdObject;
			// An occurrence no longer registered with its parent organizer counts as deleted,
			// unless it is a static nail.
			if (hpdObject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is CoreNailboard.OccBaseNailStatic))
				throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
			// Callers must pass the returned object to HpdAccessEnd once they are done with it.
			return hpdObject;
		}

		internal void HpdAccessEnd(CoreNailboard.OccNImage hpdObject)
		{
			// Copying the core ID back keeps later lookups pointed at the same occurrence. A null
			// argument leaves the stored ID unchanged.
			if (hpdObject != null)
				_ID = hpdObject.ID;
		}
	}
}
