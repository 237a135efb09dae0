/*
 * Exposes the project's single local rough grid occurrence as typed API properties. Each accessor
 * calls HpdAccessBegin, which checks the API state and looks up the OccNLocalShrinkGrid by the
 * stored _ID. It then reads or converts the value and, on success, calls HpdAccessEnd to copy the
 * object's ID back into _ID. Most setters assign the new value and pass old and new values with
 * the property name to InvokePropertyStorageCommand; the user defined properties setter raises
 * PropGrid_Update instead. Any exception inside the try blocks is rethrown as whatever
 * ExceptionResolver.ResolveAllExceptions returns for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard;
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here

/// <summary>
/// General (rough LOCAL) grid. Controls "general" properties of environment grid elements.
/// Note: Local rough grid has no HPE counterpart. Unlike the in-detail (locals* grid) there is always only one instance of this type of grid. API treats it as a separate type because of different abstraction.
/// </summary>
public class LocalGridNbStyle : BaseNbOccurrence, IEnvironmentOccurrence, IUserDefinedProperties
{
    /// <summary>
    /// Gets a list of possible segment angles, can be used for validation.
    /// </summary>
    public AngleProperty[] AllowedSegmentAngles => this.GetAllowedSegmentAngles();

    /// <summary>
    /// Gets a list of possible segmentation percents, can be used for validation.
    /// </summary>
    public PercentProperty[] AllowedSegmentationPercents => this.GetAllowedSegmentationPercents();

    /// <summary>
    /// Gets or sets segment angle.
    /// </summary>
    public AngleProperty SegmentAngle
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // AngleInDegrees is widened to double and tagged as degrees, so a stored 45f reads
                // back as 45 degrees.
                AngleProperty result = new((double)hpdObject.AngleUI.AngleInDegrees, Unit.Degree);

                // Reached only when reading succeeds, so _ID is refreshed before the value is
                // returned.
                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception ex)
            {
                // The same resolver call closes every accessor, so callers see the resolver's
                // exception type rather than the raw one.
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            // The null and allowed-value checks sit outside the try, so their exceptions reach the
            // caller without passing through ExceptionResolver.
            Validations.ValidateNonNullArgument(() => new AngleProperty[] { value });
            // The value is checked against the list from AllowedSegmentAngles before the
            // occurrence is looked up, so a rejected value leaves the grid untouched.
            if(!AllowedSegmentAngles.Contains(value))
            {
                throw new Exceptions.ArgumentException("Only values from AllowedSegmentAngles can be used.", null);
            }

            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Old and new are both read from AngleUI; unlike the two DividingUI setters, no
                // Clone is taken here.
                Graphics.Renderables.Nailboard.LocalGridSpacing oldLocalGridSpacing = hpdObject.AngleUI;
                Graphics.Renderables.Nailboard.LocalGridSpacing newLocalGridSpacing = hpdObject.AngleUI;

                value.Convert(Unit.Degree);
                // The angle is stored as a float number of degrees, so a value of 30 is written as
                // 30f.
                newLocalGridSpacing.AngleInDegrees = (float)value.Value;
                hpdObject.AngleUI = newLocalGridSpacing;
                // The command gets the property name "AngleUI" and the old and new spacing after
                // the assignment has already been made.
                InvokePropertyStorageCommand(hpdObject, "AngleUI", oldLocalGridSpacing, newLocalGridSpacing);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets segment count.
    /// </summary>
    public UnsignedIntegerProperty SegmentQuantity
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The segment count comes from the Spacing member of AngleUI, the same structure
                // that holds the angle; there is no setter.
                UnsignedIntegerProperty result = new(hpdObject.AngleUI.Spacing);

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets grid segmentation.
    /// </summary>
    public UnsignedIntegerProperty Segmentation
    {
        get 
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Segmentation reads the Multipling member of DividingUI, the member the setter
                // below writes.
                UnsignedIntegerProperty result = new(hpdObject.DividingUI.Multipling);

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            // Unlike SegmentAngle, no allowed-values check is made; any non-null value is
            // accepted.
            Validations.ValidateNonNullArgument(() => new UnsignedIntegerProperty[] { value });

            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                Graphics.Renderables.Nailboard.LocalGridDividing oldLocalGridDividing = hpdObject.DividingUI;
                // As in the SegmentationPercent setter, the new value is a clone, so the value
                // recorded as old keeps the previous segmentation.
                Graphics.Renderables.Nailboard.LocalGridDividing newLocalGridDividing = hpdObject.DividingUI.Clone();

                // The unsigned value is narrowed to int when written.
                newLocalGridDividing.Multipling = (int)value.Value;
                hpdObject.DividingUI = newLocalGridDividing;
                InvokePropertyStorageCommand(hpdObject, "DividingUI", oldLocalGridDividing, newLocalGridDividing);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets grid segmentation in percent.
    /// </summary>
    public PercentProperty SegmentationPercent
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Ratio is scaled to percent, so a Ratio of 0.25 reads as 25 percent.
                PercentProperty result = new((double)(hpdObject.DividingUI.Ratio * 100), Unit.Percent);

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch(Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            Validations.ValidateNonNullArgument(() => new PercentProperty[] { value });
            // Only members of AllowedSegmentationPercents pass; the check runs before the
            // occurrence is looked up.
            if (!AllowedSegmentationPercents.Contains(value))
            {
                throw new Exceptions.ArgumentException("Only values from AllowedSegmentationPercents can be used.", null);
            }

            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                Graphics.Renderables.Nailboard.LocalGridDividing oldLocalGridDividing = hpdObject.DividingUI;
                Graphics.Renderables.Nailboard.LocalGridDividing newLocalGridDividing = hpdObject.DividingUI.Clone();

                // The percent is written as per mille by multiplying by 10, so 25 percent is
                // stored as RatioInPromiles 250.
                newLocalGridDividing.RatioInPromiles = (float)value.Value * 10;
                hpdObject.DividingUI = newLocalGridDividing;
                InvokePropertyStorageCommand(hpdObject, "DividingUI", oldLocalGridDividing, newLocalGridDividing);

                HpdAccessEnd(hpdObject);
            }
            catch(Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets segment count in percent.
    /// </summary>
    public UnsignedIntegerProperty SegmentationQuantity
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Reads the Dividing member of DividingUI; the property has no setter.
                UnsignedIntegerProperty result = new(hpdObject.DividingUI.Dividing);

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch(Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets grid line pattern.
    /// </summary>
    public ApiGridLinePattern LinePattern
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // The stored EPattern is cast straight to ApiGridLinePattern, so the two enums are
                // matched by underlying value, not by name.
                ApiGridLinePattern result = (QUADATO.Harness.API.Common.Enums.ApiGridLinePattern)hpdObject.PatternX;

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch(Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                EPattern oldPattern = hpdObject.PatternX;
                // The reverse cast is also by underlying value; the incoming value is not checked
                // against the defined EPattern members.
                EPattern newPattern = (QUADATO.Harness.MathLib.Styling.EPattern)value;
                hpdObject.PatternX = newPattern;
                InvokePropertyStorageCommand(hpdObject, "PatternX", oldPattern, newPattern);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets the user defined properties.
    /// </summary>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
        get
        {
            // This empty list is replaced inside the try once the occurrence has been read.
            BindingList<UserDefinedProperty> result = new();
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Each stored property keeps its PropertyName and gets its value wrapped by
                // ApiObjectFactory.CreateApiProperty.
                result = new(hpdObject.Properties.Select(p =>
                            {
                                return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                            }).ToList());
                result.RaiseListChangedEvents = true;
                // Edits made to the returned list are routed to ChangeUserDefinedProperties; each
                // get builds a new list with its own subscription.
                result.ListChanged += ChangeUserDefinedProperties;

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            try
            {
                // An entry counts as a duplicate only if another has the same Name and the same
                // runtime Property type. Two "Len" entries with the same property type throw,
                // while the same name with different types passes. The check runs before the
                // occurrence is accessed, inside the try.
                if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                {
                    throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                }

                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The stored list is replaced as a whole by the converted entries, not merged with
                // the existing ones.
                PropertyList newUserDefinedProperties = new();
                newUserDefinedProperties.AddRange(value.Select(p =>
                                                                {
                                                                    return p.CreateHpDUserDefinedProperty();
                                                                }).ToList());
                hpdObject.Properties = newUserDefinedProperties;
                // This setter records no undoable command. It raises PropGrid_Update for the
                // parent organizer, while the other setters go through
                // InvokePropertyStorageCommand.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[2]
                {
                    hpdObject?.ParentOrganizer,
                    "Properties"
                });

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets line thickness.
    /// </summary>
    public LengthProperty LineThickness
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Width_VH is a ValueHolder wrapped directly into the LengthProperty.
                LengthProperty result = new(hpdObject.Width_VH);

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch(Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            try
            {
                // Unlike the other setters, the null check is inside the try, so its exception
                // goes through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                Core.Props.ValueHolder oldVH = hpdObject.Width_VH;
                Core.Props.ValueHolder newVH = value.GetValueHolder();

                // Width_VH is found and written through reflection by name, so renaming that
                // property on OccNLocalShrinkGrid breaks this setter at run time, not at compile
                // time.
                PropertyInfo prInfo = hpdObject.GetType().GetProperty("Width_VH");
                prInfo.SetValue(hpdObject, newVH);

                // The last command argument depends on EditorAttribute, including inherited ones.
                // It is the property name when Width_VH carries such an attribute and an empty
                // string otherwise.
                object[] attributes = prInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                string ATTRIBUTE = prInfo.Name;
                if (attributes == null || attributes.Length == 0)
                {
                    ATTRIBUTE = string.Empty;
                }

                InvokePropertyStorageCommand(hpdObject, prInfo.Name, oldVH, newVH, ATTRIBUTE);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets line color.
    /// </summary>
    public ColorProperty Color
    {
        get
        {
            try
            {
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                ColorProperty result = new(hpdObject.Color);

                HpdAccessEnd(hpdObject);
                return result;
            }
            catch(Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        set
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNLocalShrinkGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                FlexColor oldColor = hpdObject.Color;
                // The API value is cast to System.Drawing.Color and wrapped in a new FlexColor.
                FlexColor newColor = new((System.Drawing.Color)value.Value);

                // This follows the same reflection and EditorAttribute steps as LineThickness,
                // here for the Color property.
                PropertyInfo prInfo = hpdObject.GetType().GetProperty("Color");
                prInfo.SetValue(hpdObject, newColor);
                object[] attributes = prInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                string ATTRIBUTE = prInfo.Name;
                if (attributes == null || attributes.Length == 0)
                {
                    ATTRIBUTE = string.Empty;
                }

                // The old FlexColor was read before the reflective write, so the command gets both
                // states.
                InvokePropertyStorageCommand(hpdObject, prInfo.Name, oldColor, newColor, ATTRIBUTE);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LocalGridNbStyle"/> class. Identifier is not checked.
    /// </summary>
    /// <param name="id">Identifies this (existing) object in HPE project.</param>
    internal LocalGridNbStyle(string id) : base(id)
    {
    }

    /// <summary>
    /// Every accessor starts here, and the checks run in order. The API state is checked first,
    /// then whether _ID resolves to an OccNLocalShrinkGrid, then whether the occurrence is still
    /// registered.
    /// </summary>
    internal OccNLocalShrinkGrid HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
        // Throws HpdApiNotInitializedException for any status other than Initialized, before any
        // lookup is made.
        if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
        }

        // The "as" cast also yields null when the ID belongs to an occurrence of another type, so
        // both cases throw ObjectInvalidException.
        OccNLocalShrinkGrid hpdObject = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(_ID) as OccNLocalShrinkGrid;
        if (hpdObject == null)
        {
            throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
        }

        BaseOccurrence hpdOcc = hpdObject;
        // An occurrence that its parent organizer no longer registers counts as deleted, except
        // that OccBaseNailStatic instances are exempt.
        if (hpdObject != null && !hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc) && !(hpdOcc is OccBaseNailStatic))
        {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
        }

        return hpdObject;
    }

    ///<summary>Must be called at the end of method using HpdAccessBegin before returning.</summary>
    internal void HpdAccessEnd(OccNLocalShrinkGrid hpdObject)
    {
        // Copies the object's current ID back into _ID, so later calls look up the object by its
        // latest ID; a null argument leaves _ID unchanged.
        if (hpdObject != null)
        {
            _ID = hpdObject.ID;
        }
    }
}
