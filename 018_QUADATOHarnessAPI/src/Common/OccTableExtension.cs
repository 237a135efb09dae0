/*
 * Extension methods that read and write the properties of drawing-table occurrences (common
 * tables, notes tables, component and control-path tables) on their core objects. Each method
 * treats the API occurrence as a Base2DOccurrence and opens its core object with HpdAccessBegin.
 * It then reads or writes one property and closes the object with HpdAccessEnd on that same
 * occurrence. Some setters record old and new values through InvokePropertyStorageCommand, some
 * assign directly, and the two table-position setters move the renderable instead. Any exception
 * inside a method is rethrown as whatever ExceptionResolver.ResolveAllExceptions returns for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props.Collections;
using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Holds no state: every method works on the occurrence passed in. The Get/Set pairs are
    /// reached as extension calls on the table interfaces.
    /// </summary>
    static class OccTableExtension
    {
        /// <summary>
        /// Wraps the core table configuration in the API configuration type that matches the table
        /// kind. It also links that wrapper back to the occurrence, so later edits to it are
        /// written back.
        /// </summary>
        [HarnessApiPublicAPI(Version = Versions.Since2, Exception = ExceptionsDocumentation.All)]
        internal static ApiTableConfiguration GetTableConfiguration(this IOccCommonTable occurrence)
        {
            // Every switch branch below assigns this before it is used, so the null only remains
            // if an exception is thrown first.
            ApiTableConfiguration property = null;
            try
            {
                // A hard cast, unlike the `as` casts elsewhere: a non-Base2DOccurrence throws
                // InvalidCastException here, and the catch block below resolves it.
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                // Null if HpdAccessBegin yields nothing or the core object is not a drawing table.
                // Both cases end in the PropertyIsNotEnabledException below.
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as IDrawingTableOccurrence;
                if (occurrenceHpd == null)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                // The first matching case wins. Accessory, component and connector tables share
                // the connector configuration, control-path tables get the path configuration, and
                // any other table gets the base type.
                switch (occurrence)
                {
                    case IOccPartAccessoryTable _:
                    case IComponentTableBase _:
                    case IOccConnectorTable _:
                        property = new ApiConnectorTableConfiguration(occurrenceHpd.TableConfigurationUI);
                        break;

                    case IOccControlPathTable _:
                        property = new ApiPathTableConfiguration(occurrenceHpd.TableConfigurationUI);
                        break;

                    default:
                        property = new ApiTableConfiguration(occurrenceHpd.TableConfigurationUI);
                        break;
                }
                // Each change raised by the returned wrapper assigns the wrapper back through
                // occurrence.TableConfiguration. A caller can therefore edit the returned object
                // in place without reassigning it.
                property.PropertyChanged += (sender, arg) =>
                {
                    occurrence.TableConfiguration = sender as ApiTableConfiguration;
                };
                apiOccurrence.HpdAccessEnd(occurrenceHpd as BaseOccurrence);
            }
            catch(Exception e)
            {
                // Every failure inside the try, including the casts and the not-enabled check,
                // leaves through the resolver, so callers only see the exception types it
                // produces.
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        /// <summary>
        /// Converts the API configuration with ToHpdConfiguration and assigns it straight to the
        /// core object. Unlike the Scale, Layer and Name setters, it records no property-storage
        /// command. A null value fails on the conversion call and goes through the resolver.
        /// </summary>
        [HarnessApiPublicAPI(Version = Versions.Since2, Exception = ExceptionsDocumentation.All)]
        internal static void SetTableConfiguration(this IOccCommonTable occurrence, ApiTableConfiguration value)
        {
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as IDrawingTableOccurrence;
                if (occurrenceHpd == null)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                occurrenceHpd.TableConfigurationUI = value.ToHpdConfiguration();
                apiOccurrence.HpdAccessEnd(occurrenceHpd as BaseOccurrence);
            }
            catch(Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }


        /// <summary>
        /// Both GetLayer overloads share GetLayerBody. The `as` cast gives null for anything that
        /// is not a Base2DOccurrence, and the body's null-conditional call turns that into the
        /// does-not-exist exception.
        /// </summary>
        [HarnessApiInternalAPI]
        internal static LayerInfo GetLayer(this IOccCommonTable occurrence)
        {
            return GetLayerBody(occurrence as Base2DOccurrence);
        }

        [HarnessApiInternalAPI]
        internal static LayerInfo GetLayer(this IOccNotesTable occurrence)
        {
            return GetLayerBody(occurrence as Base2DOccurrence);
        }

        /// <summary>
        /// Finds the layer whose ID equals the core object's LayerId in the layer manager reached
        /// through Layer_UI. The result is wrapped as LayerInfo.
        /// </summary>
        [HarnessApiInternalAPI]
        internal static LayerInfo GetLayerBody(Base2DOccurrence apiOccurrence)
        {
            LayerInfo result;
            try
            {
                // The ?. means a null occurrence and a non-nailboard core object lead to the same
                // PropertyDoesNotExistException.
                OccBaseNailboard occurrenceHpd =
                    apiOccurrence?.HpdAccessBegin() as OccBaseNailboard;
                if (occurrenceHpd == null)
                {
                    throw new PropertyDoesNotExistException("Property Layer does not exist for this occurrence.");
                }
                var layerManager = occurrenceHpd.Layer_UI.GetLayerManager();
                // Takes the first layer with a matching ID. If no layer has that ID, the method
                // returns null rather than throwing.
                Layer hpdLayer = layerManager.Layers.FirstOrDefault(l => l.ID == occurrenceHpd.LayerId);
                result = hpdLayer == null ? null : new LayerInfo(hpdLayer);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return result;
        }

        /// <summary>
        /// Both SetLayer overloads pass their occurrence to SetLayerBody, which does the validation
        /// and the write.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.ArgumentNull,
            HarnessApiExceptionType.ObjectDisposed)]
        [AffectsSelection(false)]
        internal static void SetLayer(this IOccCommonTable occurrence, LayerInfo value)
        {
            SetLayerBody(occurrence as Base2DOccurrence, value);
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.ArgumentNull,
            HarnessApiExceptionType.ObjectDisposed)]
        [AffectsSelection(false)]
        internal static void SetLayer(this IOccNotesTable occurrence, LayerInfo value)
        {
            SetLayerBody(occurrence as Base2DOccurrence, value);
        }

        /// <summary>
        /// Replaces the core object's layer storage with a new one that carries only the target
        /// layer ID, and records the change as a property-storage command.
        /// </summary>
        [HarnessApiInternalAPI]
        internal static void SetLayerBody(Base2DOccurrence apiOccurrence, LayerInfo value)
        {
            try
            {
                // Runs before access begins, so a null LayerInfo is rejected without touching the
                // core object.
                Validations.ValidateNonNullArguments(() => new[] {value});
                OccBaseNailboard occurrenceHpd =
                    apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                if (occurrenceHpd == null)
                {
                    throw new PropertyDoesNotExistException("Property Layer does not exist for this occurrence.");
                }

                // The old storage object is kept so the storage command receives both the previous
                // and the new value.
                LayerDataStorage oldValue = occurrenceHpd.Layer_UI;
                // The new storage is built with a null argument and has only LayerId set from
                // value.Id. Nothing else is copied from the old storage.
                LayerDataStorage newValue = new LayerDataStorage(null) { LayerId = value.Id };
                // The property is looked up by name on the runtime type of the core object, then
                // set through that PropertyInfo. Its Name is reused as the property name passed to
                // the command.
                PropertyInfo property = occurrenceHpd.GetType().GetProperty(nameof(OccBaseNailboard.Layer_UI));
                property.SetValue(occurrenceHpd, newValue);
                // Called after the new value is already assigned, with the old value captured
                // above. Both values describe the same property name.
                apiOccurrence.InvokePropertyStorageCommand(occurrenceHpd, property.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        

        /// <summary>
        /// Builds a two-component length from the first two entries of Translation_VH, with index 0
        /// as X and index 1 as Y. Both entries must exist.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static Transform2DProperty<LengthProperty> GetPosition(this IOccCommonTable occurrence)
        {
            Transform2DProperty<LengthProperty> property = null;
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                if (occurrenceHpd == null)
                {
                    // The API NotSupportedException is thrown for core objects that are not
                    // nailboard occurrences, the same rule as in SetPosition, GetScale and
                    // SetScale.
                    throw new Exceptions.NotSupportedException();
                }
                ValueHolderList valueHolderList = occurrenceHpd.Translation_VH;
                property = new Transform2DProperty<LengthProperty>(new LengthProperty(valueHolderList[0]),
                    new LengthProperty(valueHolderList[1]));
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionDocumentationRef(HarnessApiExceptionType.UnsupportedOccurrenceType,
            nameof(GetPosition))]
        internal static void SetPosition(this IOccCommonTable occurrence, Transform2DProperty<LengthProperty> value)
        {
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                if (occurrenceHpd == null)
                {
                    throw new Exceptions.NotSupportedException();
                }
                // The move is handed entirely to Invoke2DTranslateCommand with the value's holder
                // list and the Translation_VH property name. Nothing is assigned directly here.
                apiOccurrence.Invoke2DTranslateCommand(occurrenceHpd, value.GetValueHolderList(), nameof(OccBaseNailboard.Translation_VH));
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Wraps the core object's Scale_VH holder in a DecimalProperty.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static DecimalProperty GetScale(this IOccCommonTable occurrence)
        {
            DecimalProperty property = null;
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                if (occurrenceHpd == null)
                {
                    throw new Exceptions.NotSupportedException();
                }
                property = new DecimalProperty(occurrenceHpd.Scale_VH);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionDocumentationRef(HarnessApiExceptionType.UnsupportedOccurrenceType,
            nameof(GetScale))]
        internal static void SetScale(this IOccCommonTable occurrence, DecimalProperty value)
        {
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                if (occurrenceHpd == null)
                {
                    throw new Exceptions.NotSupportedException();
                }
                // The current holder is captured before the assignment, so the command below gets
                // the value being replaced.
                var oldSaleValueHolder = occurrenceHpd.Scale_VH;
                var newSaleValueHolder = value.GetValueHolder();
                // Assign first, then record: the storage command is given the holder that is
                // already in place as its new value.
                occurrenceHpd.Scale_VH = newSaleValueHolder;
                apiOccurrence.InvokePropertyStorageCommand(occurrenceHpd, nameof(OccBaseNailboard.Scale_VH), oldSaleValueHolder, newSaleValueHolder);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Reads TableTopPosition_VH as an X/Y pair, index 0 then index 1. There is no null check,
        /// so a core object that is not a drawing table fails with NullReferenceException, which
        /// the resolver converts.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static Transform2DProperty<LengthProperty> GetTableTopPosition(this IOccCommonTable occurrence)
        {
            Transform2DProperty<LengthProperty> property = null;
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as IDrawingTableOccurrence;
                ValueHolderList valueHolderList = occurrenceHpd.TableTopPosition_VH;
                property = new Transform2DProperty<LengthProperty>(new LengthProperty(valueHolderList[0]),
                    new LengthProperty(valueHolderList[1]));
                apiOccurrence.HpdAccessEnd(occurrenceHpd as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionDocumentationRef(HarnessApiExceptionType.UnsupportedOccurrenceType,
            nameof(GetTableTopPosition))]
        internal static void SetTableTopPosition(this IOccCommonTable occurrence, Transform2DProperty<LengthProperty> value)
        {
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as IDrawingTableOccurrence;
                // Converts the caller's value to meters in place before reading X and Y. For
                // example, an X of 250 millimetres becomes 0.25 and is passed as 0.25f.
                value.Convert(Unit.Meter);
                (occurrenceHpd.GetRenderable() as R2DTable)?.SetTablePosition(
                    new Point3((float) (double) value.X.Value,
                        (float) (double) value.Y.Value,
                        0), Grip2DOption.LeftTop);
                apiOccurrence.HpdAccessEnd(occurrenceHpd as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Same as GetTableTopPosition but reads TableBottomPosition_VH. It has the same missing
        /// null check.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static Transform2DProperty<LengthProperty> GetTableBottomPosition(this IOccCommonTable occurrence)
        {
            Transform2DProperty<LengthProperty> property = null;
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as IDrawingTableOccurrence;
                ValueHolderList valueHolderList = occurrenceHpd.TableBottomPosition_VH;
                property = new Transform2DProperty<LengthProperty>(new LengthProperty(valueHolderList[0]),
                    new LengthProperty(valueHolderList[1]));
                apiOccurrence.HpdAccessEnd(occurrenceHpd as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionDocumentationRef(HarnessApiExceptionType.UnsupportedOccurrenceType,
            nameof(GetTableBottomPosition))]
        internal static void SetTableBottomPosition(this IOccCommonTable occurrence, Transform2DProperty<LengthProperty> value)
        {
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as IDrawingTableOccurrence;
                value.Convert(Unit.Meter);
                (occurrenceHpd.GetRenderable() as R2DTable)?.SetTablePosition(
                    new Point3((float) (double) value.X.Value,
                        (float) (double) value.Y.Value,
                        0), Grip2DOption.LeftBottom);
                apiOccurrence.HpdAccessEnd(occurrenceHpd as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Wraps the core AvoidApplyDisplayConfiguration flag. A core object that is not a
        /// nailboard fails on the property read and goes through the resolver.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static BooleanProperty GetAvoidDisplayConfiguration(this IOccCommonTable occurrence)
        {
            BooleanProperty property;
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                property = new BooleanProperty(occurrenceHpd.AvoidApplyDisplayConfiguration);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ArgumentNull,
            HarnessApiExceptionType.ObjectDisposed)]
        [AffectsSelection(false)]
        internal static void SetAvoidDisplayConfiguration(this IOccCommonTable occurrence, BooleanProperty value)
        {
            try
            {
                // Same shape as SetLayerBody: capture the old value, set the new one by
                // reflection, then record both with a property-storage command.
                Base2DOccurrence apiOccurrence = (Base2DOccurrence) occurrence;
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                var oldValue = occurrenceHpd.AvoidApplyDisplayConfiguration;
                // Value is unboxed to bool, so a property holding anything other than a boxed bool
                // throws InvalidCastException, which the resolver handles.
                var newValue = (bool) value.Value;
                PropertyInfo property = occurrenceHpd.GetType().GetProperty(nameof(OccBaseNailboard.AvoidApplyDisplayConfiguration));
                property.SetValue(occurrenceHpd, newValue);
                apiOccurrence.InvokePropertyStorageCommand(occurrenceHpd, property.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Both GetName overloads share GetNameBody.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static TextProperty GetName(this IOccCommonTable occurrence)
        {
            return GetNameBody(occurrence as Base2DOccurrence);
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static TextProperty GetName(this IOccNotesTable occurrence)
        {
            return GetNameBody(occurrence as Base2DOccurrence);
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static TextProperty GetNameBody(this Base2DOccurrence apiOccurrence)
        {
            TextProperty property;
            try
            {
                // A core object that is not a nailboard leaves this null, and reading Name then
                // throws NullReferenceException inside the try.
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;
                property = new TextProperty(occurrenceHpd.Name);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        /// <summary>
        /// Both SetName overloads pass to SetNameBody.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ArgumentNull,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static void SetName(this IOccCommonTable occurrence, TextProperty value)
        {
            SetNameBody(occurrence as Base2DOccurrence, value);
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ArgumentNull,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static void SetName(this IOccNotesTable occurrence, TextProperty value)
        {
            SetNameBody(occurrence as Base2DOccurrence, value);
        }
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ArgumentNull,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static void SetNameBody(this Base2DOccurrence apiOccurrence, TextProperty value)
        {
            try
            {
                var occurrenceHpd = apiOccurrence.HpdAccessBegin() as OccBaseNailboard;

                // save orginal values
                var oldValue = occurrenceHpd.Name;
                // The value recorded in the command comes from value.Value. The assignment below
                // uses TextProperty's explicit string conversion instead.
                var newValue = (string) value.Value;

                occurrenceHpd.Name = (string) value;
                // Recorded under the name given by nameof on the API BaseOccurrence.Name member,
                // which resolves to just "Name".
                apiOccurrence.InvokePropertyStorageCommand(
                    occurrenceHpd
                    , nameof(Occurrences.BaseOccurrence.Name)
                    , oldValue
                    , newValue);
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Copies each core note into a new ApiNote (key, text, shown flag), keeping the core
        /// order. The returned list is new, so editing it changes nothing until it is passed to
        /// SetNotes.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.PropertyIsNotEnabled,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static List<ApiNote> GetNotes(this IOccNotesTable occurrence)
        {
            List<ApiNote> result = new List<ApiNote>();

            try
            {
                // Both locals refer to the same object. Access begins on one and ends on the
                // other.
                Base2DOccurrence baseOccurrence = occurrence as Base2DOccurrence;
                Base2DOccurrence apiOccurrence = occurrence as Base2DOccurrence;
                // Only OccCNotesTable core objects have notes. Any other type, or a
                // non-Base2DOccurrence, leads to PropertyIsNotEnabledException.
                var occurrenceHpd = apiOccurrence?.HpdAccessBegin() as OccCNotesTable;
                if (occurrenceHpd == null)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                result.AddRange(occurrenceHpd.Notes.Select(n =>
                    new ApiNote(n.Key, n.Text, n.Show)));
                baseOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return result;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.PropertyIsNotEnabled,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static void SetNotes(this IOccNotesTable occurrence, List<ApiNote> value)
        {
            try
            {
                Base2DOccurrence baseOccurrence = occurrence as Base2DOccurrence;
                Base2DOccurrence apiOccurrence = occurrence as Base2DOccurrence;
                var occurrenceHpd = apiOccurrence?.HpdAccessBegin() as OccCNotesTable;
                if (occurrenceHpd == null)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }

                // Replaces the whole note list with new Note objects, mapping Displayed to the
                // third constructor argument. An empty list clears all notes, and a null list
                // throws inside Select. No storage command is recorded.
                occurrenceHpd.Notes = value.Select(an =>
                    new Note(an.Key, an.Text, an.Displayed)).ToList();
                baseOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Wraps the notes table's FontUI and writes edits back the same way as
        /// GetTableConfiguration. Each PropertyChanged on the returned font reassigns it through
        /// occurrence.TextFont.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static ApiFont GetTextFont(this IOccNotesTable occurrence)
        {
            ApiFont property;
            try
            {
                Base2DOccurrence apiOccurrence = occurrence as Base2DOccurrence;
                var occurrenceHpd = apiOccurrence?.HpdAccessBegin() as OccCNotesTable;
                if (occurrenceHpd == null)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                property = new ApiFont(occurrenceHpd.FontUI);
                property.PropertyChanged += (sender, arg) =>
                {
                    occurrence.TextFont = sender as ApiFont;
                };

                apiOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return property;
        }

        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.PropertyIsNotEnabled,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static void SetTextFont(this IOccNotesTable occurrence, ApiFont value)
        {
            try
            {
                Base2DOccurrence baseOccurrence = occurrence as Base2DOccurrence;
                Base2DOccurrence apiOccurrence = occurrence as Base2DOccurrence;
                var occurrenceHpd = apiOccurrence?.HpdAccessBegin() as OccCNotesTable;
                if (occurrenceHpd == null)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                // The API font is converted with ToHpd and assigned directly, with no storage
                // command.
                occurrenceHpd.FontUI = value.ToHpd();
                baseOccurrence.HpdAccessEnd(occurrenceHpd);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Resolves the master that a part table is linked to and maps it back to its API
        /// occurrence through the occurrence factory.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType, 
            HarnessApiExceptionType.ObjectDisposed)]
        internal static Base2DOccurrence GetLinkedOcc(this IOccCommonTable occurrence)
        {
            try
            {
                var apiOccurrence = occurrence as Base2DOccurrence;
                var occurrenceHpd =
                    apiOccurrence?.HpdAccessBegin() as OccNBasePartTable;
                // Returns null instead of throwing when the occurrence is not a Base2DOccurrence
                // or its core object is not a part table.
                if (occurrenceHpd == null)
                {
                    return null;
                }
                BaseOccurrence hpdOccurrence = occurrenceHpd.GetLinkedMaster();
                // The `as` cast gives null if the factory's result for the master is not a 2D
                // occurrence.
                var result = apiOccurrence._occFactory.GetApiOccurrence(hpdOccurrence) as Base2DOccurrence;
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
                return result;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }                
        /// <summary>
        /// For component tables the linked object is GetMasterSpecialComponent's result. There is
        /// no null guard, so a wrong core type throws NullReferenceException inside the try.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static Base2DOccurrence GetLinkedOcc(this IComponentTableBase occurrence)
        {
            try
            {
                Base2DOccurrence apiOccurrence = occurrence as Base2DOccurrence;
                var occurrenceHpd =
                    apiOccurrence?.HpdAccessBegin() as OccNBaseComponentTable;
                BaseOccurrence hpdOccurrence = occurrenceHpd.GetMasterSpecialComponent();
                var result = apiOccurrence._occFactory.GetApiOccurrence(hpdOccurrence) as Base2DOccurrence;
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
                return result;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        /// <summary>
        /// For control-path tables the linked object is the master point, cast to BaseOccurrence
        /// before the factory maps it. As in the component overload, a wrong core type fails inside
        /// the try.
        /// </summary>
        [HarnessApiInternalAPI]
        [HarnessApiExceptionsDocumentation(HarnessApiExceptionType.UnsupportedOccurrenceType,
            HarnessApiExceptionType.ObjectDisposed)]
        internal static Base2DOccurrence GetLinkedOcc(this IOccControlPathTable occurrence)
        {
            try
            {
                Base2DOccurrence apiOccurrence = occurrence as Base2DOccurrence;
                var occurrenceHpd = apiOccurrence?.HpdAccessBegin() as OccNControlPathTable;
                BaseOccurrence hpdOccurrence = occurrenceHpd.GetMasterPoint() as BaseOccurrence;
                var result = apiOccurrence._occFactory.GetApiOccurrence(hpdOccurrence) as Base2DOccurrence;
                apiOccurrence.HpdAccessEnd(occurrenceHpd);
                return result;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
