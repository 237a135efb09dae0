/*
 * Exposes one bundle occurrence of the workspace to API callers, found again on every access by
 * its stored ID. Each accessor first calls HpdAccessBegin to get the live OccBundle. It then reads
 * or writes a single member, wraps the result in an API property object, and calls HpdAccessEnd,
 * which copies the bundle's ID back into _ID. Most writes set the member by reflection and then
 * pass its name with the old and new values to InvokePropertyStorageCommand. Members that belong
 * to one kind of surface protection are gated by ShowProperty or a SurfaceProtection null check.
 * The tolerance members are chained: FixedLength must be on for CustomizedTolerance, and both must
 * be on for RequiredLengthTolerance.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.Enums;
    using Exceptions;
    using Interfaces;
    using Core;
    using Core.Common;
    using Core.Props;
    using ProjectCore;
    using ProjectCore.Occurrences.Designer;
    using API.Occurrences;
    using API.ApiProperties;
    using ValueHolder = Core.Props.ValueHolder;
    using OccBundle = ProjectCore.Occurrences.Designer.OccBundle;
    using QUADATO.Harness.API.DataStructures.Appearance;
    using IOccBundle = QUADATO.Harness.API.Occurrences.Interfaces.IOccBundle;
    using Property = QUADATO.Harness.API.ApiProperties.Property;

    /// <summary>
    /// Holds no bundle data itself. Every member re-resolves the OccBundle through HpdAccessBegin,
    /// so a stale ID or a deleted bundle surfaces as an exception on the next access rather than as
    /// old cached values.
    /// </summary>
    public class OccWsBundle : BaseWsOccurrence, IOccBundle
    {
        /// <summary>
        /// Readable and writable only while FixedLength is true. Otherwise both accessors throw
        /// PropertyIsNotEnabledException before the bundle is even resolved.
        /// </summary>
        public BooleanProperty CustomizedTolerance
        {
            get
            {
                BooleanProperty bp;
                try
                {
                    // FixedLength is read through its own getter, which resolves the bundle
                    // separately, before this accessor starts its own HpdAccessBegin/HpdAccessEnd
                    // pair.
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The raw HasCustomFixedLengthTolerance flag is copied into a new
                    // BooleanProperty, so later changes to the bundle do not show up in the
                    // returned object.
                    bp = new BooleanProperty(hpdObject.HasCustomFixedLengthTolerance);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // No exception types are passed here, including for the
                    // PropertyIsNotEnabledException thrown above, unlike the surface-protection
                    // members below.
                    throw e.ResolveAllExceptions();
                }

                return bp;
            }
            set
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.HasCustomFixedLengthTolerance;
                    // value.Value is unboxed straight to bool, so the setter expects a
                    // BooleanProperty that carries a bool.
                    bool newVal = (bool)value.Value;

                    // The member is looked up by its string name. propInfo.Name is also what
                    // InvokePropertyStorageCommand receives, so the string must match the
                    // OccBundle member exactly.
                    var propInfo = hpdObject.GetType().GetProperty("HasCustomFixedLengthTolerance");
                    propInfo.SetValue(hpdObject, newVal);

                    // Runs after SetValue has already changed the bundle. The command gets the
                    // value captured before the change as oldVal alongside the new one.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Returns or accepts either an absolute length or a relative percentage, depending on the
        /// bundle's tolerance type. It needs both FixedLength and CustomizedTolerance to be true.
        /// </summary>
        public ApiProperties.Property RequiredLengthTolerance
        {
            get
            {
                Property bp;
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    // The CustomizedTolerance getter repeats the FixedLength check and resolves
                    // the bundle once more, so this line costs a second full access cycle.
                    if (!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Only the tolerance type decides the returned kind. Absolute yields a
                    // LengthProperty built from AbsoluteTolerance, and any other type yields a
                    // PercentProperty built from RelativeTolerance.
                    if (hpdObject.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
                    {
                        bp = new LengthProperty(hpdObject.FixedLengthTolerance.AbsoluteTolerance);
                    }
                    else
                    {
                        bp = new PercentProperty(hpdObject.FixedLengthTolerance.RelativeTolerance);
                    }

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return bp;
            }
            set
            {
                try
                {
                    if (!(bool)FixedLength.Value)
                    {
                        throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
                    }
                    if (!(bool)CustomizedTolerance.Value)
                    {
                        throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
                    }

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The previous settings are kept so that the field the caller does not touch
                    // can be copied into the new ToleranceSettings unchanged.
                    var oldVal = hpdObject.FixedLengthTolerance;
                    Core.DataStructures.ToleranceSettings newVal;

                    var propInfo = hpdObject.GetType().GetProperty("FixedLengthTolerance");

                    // The runtime type of value picks the mode. For example, with old settings of
                    // Absolute 2 and Relative 5, assigning a PercentProperty of 10 gives Absolute
                    // 2, Relative 10 and type Relative. A null value matches neither pattern and
                    // reaches the else branch.
                    if (value is LengthProperty lengthProperty)
                    {
                        newVal = new Core.DataStructures.ToleranceSettings
                        {
                            AbsoluteTolerance = lengthProperty.GetValueHolder(),
                            RelativeTolerance = oldVal.RelativeTolerance,
                            ToleranceType = Core.ToleranceTypeEnum.Absolute
                        };
                    }
                    else if (value is PercentProperty percentProperty)
                    {
                        newVal = new Core.DataStructures.ToleranceSettings
                        {
                            AbsoluteTolerance = oldVal.AbsoluteTolerance,
                            RelativeTolerance = percentProperty.GetValueHolder(),
                            ToleranceType = Core.ToleranceTypeEnum.Relative
                        };
                    }
                    else
                    {
                        // HpdAccessEnd is called before the throw because the exception leaves the
                        // block before the normal HpdAccessEnd at the end.
                        HpdAccessEnd(hpdObject);
                        throw new Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
                    }

                    // The whole ToleranceSettings is replaced in a single SetValue, and the
                    // command then receives the complete old and new settings objects.
                    propInfo.SetValue(hpdObject, newVal);

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Reads the bundle's FillRatio as a percentage. It exists only when ShowProperty reports
        /// FillRatio as shown for this bundle, so it depends on the bundle's current protection.
        /// </summary>
        public PercentProperty CurrentlyFilled
        {
            get
            {
                PercentProperty pp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // ShowProperty is asked with the member name. When the member is hidden, the
                    // accessor ends the access and throws PropertyDoesNotExistException instead of
                    // returning a value.
                    if (!hpdObject.ShowProperty("FillRatio"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with specific surface protection (shring tubing, loom, flex tubing, braided sleeve).");
                    }

                    pp = new PercentProperty(hpdObject.FillRatio);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // PropertyDoesNotExistException is passed to ResolveAllExceptions here, unlike
                    // the tolerance members, which pass no types.
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return pp;
            }
        }

        /// <summary>
        /// InBom is available only when the bundle has a SurfaceProtection object. Both getter and
        /// setter throw PropertyDoesNotExistException when SurfaceProtection is null.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty bp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdObject.SurfaceProtection is null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    bp = new BooleanProperty(hpdObject.InBom);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return bp;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdObject.SurfaceProtection is null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    var oldVal = hpdObject.InBom;
                    // The new flag is taken from value.Value by an unboxing cast, the same pattern
                    // as the other boolean setters.
                    bool newVal = (bool)value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("InBom");
                    propInfo.SetValue(hpdObject, newVal);

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Shows the current manufacturer as a display string. Assigning it picks an entry from the
        /// bundle's manufacturer list by company name.
        /// </summary>
        public TextProperty Manufacturer
        {
            get
            {
                TextProperty tp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdObject.SurfaceProtection is null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // GetCurrentManufacturer supplies the entry and GetNameIdDisplayString formats
                    // it. The text returned is therefore that display string, not necessarily the
                    // plain company name the setter compares against.
                    tp = new TextProperty(hpdObject.GetCurrentManufacturer().GetNameIdDisplayString());

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return tp;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdObject.SurfaceProtection is null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // The Manufacturer part provider list is the list the index stored in
                    // ManufacturerID refers to.
                    var manufactIds = hpdObject.GetPartProvider(Core.LibEntities.Enums.PartnameType.Manufacturer);

                    // Matches on exact string equality of Company. With duplicate company names
                    // the first entry wins, and IndexOf below finds that same first entry.
                    var desManuf = manufactIds.FirstOrDefault(m => m.Company == (string)value.Value);
                    // A result whose Company is null counts as no match, so an unknown name raises
                    // Exceptions.ArgumentException.
                    if (desManuf.Company == null)
                    {
                        throw new Exceptions.ArgumentException(null, null);
                    }

                    var oldVal = hpdObject.ManufacturerID;
                    // ManufacturerID stores a list position, not a name. For a list with companies
                    // A, B and C, assigning "B" stores 1.
                    int newVal = manufactIds.IndexOf(desManuf);

                    // No reflection SetValue happens here. InvokePropertyChangeCommand receives
                    // the member name and the old and new indices and applies the change.
                    InvokePropertyChangeCommand(hpdObject, "ManufacturerID", oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Both PropertyDoesNotExistException and Exceptions.ArgumentException are
                    // passed to ResolveAllExceptions for this setter.
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException), typeof(Exceptions.ArgumentException));
                }
            }
        }

        /// <summary>
        /// Mirrors Manufacturer but works on the Supplier provider list and the SupplierID index.
        /// </summary>
        public TextProperty Supplier
        {
            get
            {
                TextProperty tp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdObject.SurfaceProtection is null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // The getter returns the display string of the current supplier, while the
                    // setter matches against Company.
                    tp = new TextProperty(hpdObject.GetCurrentSupplier().GetNameIdDisplayString());

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return tp;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (hpdObject.SurfaceProtection is null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with surface protection.");
                    }

                    // manufactIds here holds the Supplier provider list, and its positions are
                    // what SupplierID stores.
                    var manufactIds = hpdObject.GetPartProvider(Core.LibEntities.Enums.PartnameType.Supplier);

                    var desSup = manufactIds.FirstOrDefault(s => s.Company == (string)value.Value);
                    if (desSup.Company == null)
                    {
                        throw new Exceptions.ArgumentException(null, null);
                    }

                    var oldVal = hpdObject.SupplierID;
                    // As with the manufacturer, the stored value is the position of the first
                    // matching entry in the supplier list.
                    int newVal = manufactIds.IndexOf(desSup);

                    InvokePropertyChangeCommand(hpdObject, "SupplierID", oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException), typeof(Exceptions.ArgumentException));
                }
            }
        }

        /// <summary>
        /// Returned as text, not as a numeric property. The MinBendRadius_VH holder is turned into
        /// a string with ToString, so its format follows that holder's ToString.
        /// </summary>
        public TextProperty MinBendingRadiusFactor
        {
            get
            {
                TextProperty tp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The availability test is ShowProperty on MinBendRadius_VH, so the exception
                    // message and the actual condition can differ if that member is shown for
                    // other protections.
                    if (!hpdObject.ShowProperty("MinBendRadius_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    tp = new TextProperty(hpdObject.MinBendRadius_VH.ToString());
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return tp;
            }
        }

        /// <summary>
        /// Read-only inner diameter taken from InnerDiameter_VH, available only while ShowProperty
        /// reports that member as shown.
        /// </summary>
        public LengthProperty InsideDiameter
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("InnerDiameter_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    lp = new LengthProperty(hpdObject.InnerDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
        }

        /// <summary>
        /// Exposes FillRatioMax_VH under the name FillRatio. This is a different bundle member from
        /// the one CurrentlyFilled reads.
        /// </summary>
        public PercentProperty FillRatio
        {
            get
            {
                PercentProperty pp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("FillRatioMax_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    pp = new PercentProperty(hpdObject.FillRatioMax_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return pp;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("FillRatioMax_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with flex tubing.");
                    }

                    var oldVal = hpdObject.FillRatioMax_VH;
                    // GetValueHolder converts the API percentage into the ValueHolder type the
                    // bundle member stores, so SetValue receives a holder and not a plain number.
                    var newVal = value.GetValueHolder();

                    var propInfo = hpdObject.GetType().GetProperty("FillRatioMax_VH");
                    propInfo.SetValue(hpdObject, newVal);

                    // The command gets the holder that was on the bundle before SetValue and the
                    // new holder, in that order.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Diameter reports the BeforeShrink value, gated by ShowProperty on that same member.
        /// </summary>
        public LengthProperty Diameter
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("BeforeShrink"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with shrink tube.");
                    }

                    lp = new LengthProperty(hpdObject.BeforeShrink);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
        }

        /// <summary>
        /// Read-only diameter from ShrinkDiameter, available only when ShowProperty shows that
        /// member.
        /// </summary>
        public LengthProperty ShrinkDiameter
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("ShrinkDiameter"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with shrink tube.");
                    }

                    lp = new LengthProperty(hpdObject.ShrinkDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
        }

        /// <summary>
        /// KnittedDensity wraps the bundle's Density member as a percentage, gated by ShowProperty
        /// on Density.
        /// </summary>
        public PercentProperty KnittedDensity
        {
            get
            {
                PercentProperty pp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Density"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with braided sleeve.");
                    }

                    pp = new PercentProperty(hpdObject.Density);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return pp;
            }
        }

        /// <summary>
        /// BraidCrossing wraps the Crossing member as a decimal, gated by ShowProperty on Crossing.
        /// </summary>
        public DecimalProperty BraidCrossing
        {
            get
            {
                DecimalProperty dp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Crossing"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with braided sleeve.");
                    }

                    dp = new DecimalProperty(hpdObject.Crossing);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return dp;
            }
        }

        /// <summary>
        /// DiameterRange returns DiameterInterval wrapped as a single LengthProperty, gated by
        /// ShowProperty on DiameterInterval.
        /// </summary>
        public LengthProperty DiameterRange
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("DiameterInterval"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with braided sleeve.");
                    }

                    lp = new LengthProperty(hpdObject.DiameterInterval);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
        }

        /// <summary>
        /// Read-only width from Width_VH, gated by ShowProperty on that member.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Width_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    lp = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Unlike the other gated getters, no exception type is passed to
                    // ResolveAllExceptions here.
                    throw e.ResolveAllExceptions();
                }

                return lp;
            }
        }

        /// <summary>
        /// Read-only thickness from Thickness_VH, gated by ShowProperty on that member.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Thickness_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    lp = new LengthProperty(hpdObject.Thickness_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
        }

        /// <summary>
        /// Overlap as a percentage, stored in OverlapP_VH. OverlappingLength handles the length
        /// form of the overlap separately.
        /// </summary>
        public PercentProperty OverlapRatio
        {
            get
            {
                PercentProperty pp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("OverlapP_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    pp = new PercentProperty(hpdObject.OverlapP_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch(Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return pp;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("OverlapP_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    var oldVal = hpdObject.OverlapP_VH;
                    var newVal = value.GetValueHolder();

                    var propInfo = hpdObject.GetType().GetProperty("OverlapP_VH");
                    // Only OverlapP_VH is written here. OverlapL_VH is left as it is unless the
                    // bundle updates it by itself.
                    propInfo.SetValue(hpdObject, newVal);

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Overlap as a length, stored in OverlapL_VH and gated by ShowProperty on that member for
        /// both reading and writing.
        /// </summary>
        public LengthProperty OverlappingLength
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("OverlapL_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    lp = new LengthProperty(hpdObject.OverlapL_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("OverlapL_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with wrap tape.");
                    }

                    var oldVal = hpdObject.OverlapL_VH;
                    var newVal = value.GetValueHolder();

                    var propInfo = hpdObject.GetType().GetProperty("OverlapL_VH");
                    // Same reflection-then-command order as the other value-holder setters: the
                    // bundle is changed first, then the change is reported with both holders.
                    propInfo.SetValue(hpdObject, newVal);

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// MaxDiameter exposes OutsideDiameter_VH and is gated by ShowProperty on it. This is a
        /// separate path from the ungated OutsideDiameter member further down.
        /// </summary>
        public LengthProperty MaxDiameter
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (!hpdObject.ShowProperty("OutsideDiameter_VH"))
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("This property exists only for bundle with loom.");
                    }

                    lp = new LengthProperty(hpdObject.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(PropertyDoesNotExistException));
                }

                return lp;
            }
        }

        /// <summary>
        /// Returns the bundle's direct children that are OccEndPoint, each converted to its API
        /// object by _occFactory.
        /// </summary>
        public IEnumerable<IEndPointBase> GetEndPoints()
        {
            try
            {
                var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                // The LINQ query is deferred. Children is read, filtered and mapped only when the
                // caller enumerates the result, after HpdAccessEnd has run, and again on every
                // enumeration. Cast fails at that point if the factory returns something that is
                // not an IEndPointBase.
                var result = hpdObject.Children.OfType<OccEndPoint>().Select(p => _occFactory.GetApiOccurrence(p)).Cast<IEndPointBase>();

                HpdAccessEnd(hpdObject);

                return result;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Delegates to GetControlPointsOfPath on this instance, so the control points come from
        /// the path handling shared with other path-like occurrences.
        /// </summary>
        public IList<IControlPoint> GetControlPoints()
        {
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// Both directions are forwarded to shared helpers on this instance. No bundle-specific
        /// logic is added here.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }
        /// <summary>
        /// The setter rejects null through ValidateNonNullArguments before calling
        /// SetElectricalOptions. The getter forwards directly.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set 
            {
                Validations.ValidateNonNullArguments(() => new[] { value });

                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Read-only and forwarded to GetCableUnit.
        /// </summary>
        public IOccCableUnit CableUnit => this.GetCableUnit();

        /// <summary>
        /// Selectable maps directly to the bundle's Selectable flag, with no availability gate.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty bp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bp = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return bp;
            }
            set
            {
                try
                {
                    // The null check sits inside the try, so a validation failure also goes
                    // through ResolveAllExceptions.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.Selectable;
                    var newVal = (bool)value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("Selectable");
                    propInfo.SetValue(hpdObject, newVal);

                    // Looks for an EditorAttribute on the member, including inherited ones. If
                    // none is found, an empty string replaces the name as the last argument to
                    // InvokePropertyStorageCommand, while the second argument always stays
                    // propInfo.Name.
                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributes is null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Forwarded to GetExportable3D and SetExportable3D, with a null check before the set.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set 
            {
                Validations.ValidateNonNullArguments(() => new[] { value });

                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Read-only length from Length_VH, wrapped in a new LengthProperty on each call.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    lp = new LengthProperty(hpdObject.Length_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return lp;
            }
        }

        /// <summary>
        /// Read-only raw length from RawLength_VH. It is read separately from Length, so the two
        /// can differ.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    lp = new LengthProperty(hpdObject.RawLength_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return lp;
            }
        }

        /// <summary>
        /// BendingRadiiCheck reads and writes the bundle's BendHighlighting flag.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty bp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bp = new BooleanProperty(hpdObject.BendHighlighting);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return bp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.BendHighlighting;
                    var newVal = (bool)value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("BendHighlighting");
                    propInfo.SetValue(hpdObject, newVal);

                    // Same EditorAttribute rule as in Selectable: without the attribute the last
                    // argument becomes an empty string.
                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributes is null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// The null check builds an explicit object array instead of letting the element type be
        /// inferred from value.
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get => this.GetInterpolation();
            set 
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// BendingRadius is stored on the bundle as PathInterpolationRadius_VH, the radius used by
        /// the path interpolation.
        /// </summary>
        public LengthProperty BendingRadius 
        {
            get 
            {
                LengthProperty lp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    lp = new LengthProperty(hpdObject.PathInterpolationRadius_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return lp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.PathInterpolationRadius_VH;
                    // The incoming LengthProperty is converted to a ValueHolder before SetValue,
                    // because the bundle member holds a ValueHolder.
                    var newVal = value.GetValueHolder();

                    var propInfo = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");
                    propInfo.SetValue(hpdObject, newVal);

                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributes is null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gate for the tolerance chain. While this reads false, CustomizedTolerance and
        /// RequiredLengthTolerance throw PropertyIsNotEnabledException.
        /// </summary>
        public BooleanProperty FixedLength
        {
            get => this.GetFixedLength();
            set 
            {
                Validations.ValidateNonNullArguments(() => new[] { value });

                this.SetFixedLength(value);
            }
        }

        /// <summary>
        /// Forwarded to GetRequiredLength and SetRequiredLength after a null check.
        /// RequiredLengthTolerance applies only when FixedLength and CustomizedTolerance are both
        /// on.
        /// </summary>
        public LengthProperty RequiredLength
        {
            get => this.GetRequiredLength();
            set 
            {
                Validations.ValidateNonNullArguments(() => new[] { value });

                this.SetRequiredLength(value);
            }
        }

        /// <summary>
        /// SnapToRequiredLength maps to the bundle's HasSnap flag and has no FixedLength gate in
        /// this class.
        /// </summary>
        public BooleanProperty SnapToRequiredLength
        {
            get
            {
                BooleanProperty bp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bp = new BooleanProperty(hpdObject.HasSnap);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return bp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.HasSnap;
                    var newVal = (bool)value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("HasSnap");
                    propInfo.SetValue(hpdObject, newVal);

                    // If HasSnap has no EditorAttribute, the last argument to
                    // InvokePropertyStorageCommand becomes an empty string.
                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributes is null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Maps to HasLengthAnnotation, using the same reflection, EditorAttribute and
        /// storage-command steps as the other ungated boolean setters.
        /// </summary>
        public BooleanProperty LengthAnnotationVisibility
        {
            get
            {
                BooleanProperty bp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bp = new BooleanProperty(hpdObject.HasLengthAnnotation);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return bp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.HasLengthAnnotation;
                    var newVal = (bool)value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("HasLengthAnnotation");
                    propInfo.SetValue(hpdObject, newVal);

                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributes is null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// ElectricalClass is the bundle's ElClass text. The setter unboxes value.Value to string
        /// before storing it.
        /// </summary>
        public TextProperty ElectricalClass
        {
            get
            {
                TextProperty tp;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    tp = new TextProperty(hpdObject.ElClass);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return tp;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldVal = hpdObject.ElClass;
                    var newVal = (string)value.Value;

                    var propInfo = hpdObject.GetType().GetProperty("ElClass");
                    propInfo.SetValue(hpdObject, newVal);

                    var attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributes is null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldVal, newVal, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Forwarded to GetOutsideDiameter and SetOutsideDiameter, with no ShowProperty gate,
        /// unlike MaxDiameter.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get => this.GetOutsideDiameter();
            set 
            {
                Validations.ValidateNonNullArguments(() => new[] { value });

                this.SetOutsideDiameter(value);
            }
        }

        /// <summary>
        /// Forwarded to GetMaterial and SetMaterial. The setter passes value on as it is.
        /// </summary>
        public MaterialInfo Material
        {
            get => this.GetMaterial();
            set
            {
                this.SetMaterial(value);
            }
        }

        /// <summary>
        /// Internal, so instances are created only inside this assembly. The id is handed to
        /// BaseWsOccurrence, and HpdAccessBegin later uses _ID to find the bundle.
        /// </summary>
        internal OccWsBundle(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves the live bundle for _ID in three checks, each with its own exception: the API
        /// state, the lookup and cast, and registration with the parent organizer. The dataRequest
        /// argument is not used inside this method.
        /// </summary>
        internal ProjectCore.Occurrences.Designer.OccBundle HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // Checked first so that no lookup runs while HpdApi is in any state other than
            // Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // FindInstance searches all BaseOccurrence instances by ID, and the 'as' cast turns an
            // occurrence that is not an OccBundle into null. An ID that belongs to another kind of
            // occurrence therefore gives the same ObjectInvalidException as an unknown ID.
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccBundle;
            if (hpdObject is null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by ID after it has left the document, so registration
            // with ParentOrganizer is checked separately and reported as
            // OccurrenceDeletedException.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Closes an access started by HpdAccessBegin. A null argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccBundle hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the bundle's current ID back into _ID, so that the next HpdAccessBegin
                // looks up the ID the bundle now reports.
                _ID = hpdObject.ID;
            }
        }
    }
}
