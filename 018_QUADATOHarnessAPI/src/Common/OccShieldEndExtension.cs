/*
 * Exposes the properties of a shield end occurrence (outside diameter, wire name, cross section,
 * stripping length and coating settings) and links a shield wire end to its shield end and shield.
 * Each accessor casts the occurrence to BaseOccurrence and opens its OccNode data with
 * HpdAccessBegin(ApiDataReaderRequest.Common). Some accessors check with ShowProperty that the
 * property applies; each then reads or writes the node and closes it with HpdAccessEnd. Setters
 * capture the old value first and pass old and new values to InvokePropertyStorageCommand.
 * Failures are routed through ExceptionResolver.ResolveAllExceptions, so callers see the
 * resolver's exception types.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Common
{
    internal static class OccShieldEndExtension
    {
        /// <summary>
        /// Built once when the class is first initialized, so every use throws the same resolved
        /// exception instance. Its message sends callers to RelatedShieldEnd for the occurrence
        /// whose properties are enabled.
        /// </summary>
        internal static Exception propertyDisabledException = ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled on this occurrence. Use RelatedShieldEnd to access visible occurrence."), null);

        #region Unversioned

        /// <summary>
        /// Read without a ShowProperty check, so the value is returned for every shield end, as are
        /// the wire name, cross section and stripping length.
        /// </summary>
        internal static LengthProperty GetOutsideDiameter(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                var value = new LengthProperty(dataReader.OutsideDiameter);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static TextProperty GetWireName(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                var value = new TextProperty(dataReader.WireName);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The area property is built from the node's CoreDiameter value, not from a separate
        /// cross-section field.
        /// </summary>
        internal static AreaProperty GetCrossSection(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                var value = new AreaProperty(dataReader.CoreDiameter);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Visibility is tested with the "CustomizeStripLength_PG" key, while the value comes from
        /// CustomizeStripLength. When the key is not shown, the call throws
        /// PropertyDoesNotExistException instead of returning a default.
        /// </summary>
        internal static BooleanProperty GetUserDefinedStrippingLength(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("CustomizeStripLength_PG"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var value = new BooleanProperty(dataReader.CustomizeStripLength);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static void SetUserDefinedStrippingLength(this IOccShieldEnd occ, BooleanProperty value)
        {
            try
            {
                // Checked before the node is opened, so a null value is rejected without touching
                // the occurrence.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("CustomizeStripLength_PG"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var previous = dataReader.CustomizeStripLength;
                // The cast requires value.Value to hold a boxed bool; any other content throws
                // InvalidCastException, which the catch resolves.
                var current = (bool)value.Value;
                dataReader.CustomizeStripLength = current;
                // previous is read before the assignment above, so the command receives both the
                // old and the new flag, e.g. false and true when the option is turned on.
                au.InvokePropertyStorageCommand(dataReader, "CustomizeStripLength", previous, current);
                au.HpdAccessEnd(dataReader);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Unlike the setter, the getter does not consult "StripLengthReadOnly", so the length can
        /// be read even while it cannot be edited.
        /// </summary>
        internal static LengthProperty GetStrippingLength(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                var value = new LengthProperty(dataReader.StripLength);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static void SetStrippingLength(this IOccShieldEnd occ, LengthProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                // The check is inverted compared to the other setters: a shown
                // "StripLengthReadOnly" flag means the length is locked. In that case the call
                // throws PropertyIsNotEnabledException rather than PropertyDoesNotExistException.
                if (dataReader.ShowProperty("StripLengthReadOnly"))
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                // Old and new lengths travel as ValueHolder objects, the form produced by
                // LengthProperty.GetValueHolder.
                ValueHolder previous = dataReader.StripLength;
                ValueHolder current = value.GetValueHolder();
                dataReader.StripLength = current;
                au.InvokePropertyStorageCommand(dataReader, "StripLength", previous, current);
                au.HpdAccessEnd(dataReader);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Reading and writing both require "Coating" to be shown; otherwise they throw
        /// PropertyDoesNotExistException.
        /// </summary>
        internal static BooleanProperty GetCoating(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("Coating"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var value = new BooleanProperty(dataReader.Coating);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static void SetCoating(this IOccShieldEnd occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("Coating"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var previous = dataReader.Coating;
                var current = (bool)value.Value;
                dataReader.Coating = current;
                au.InvokePropertyStorageCommand(dataReader, "Coating", previous, current);
                au.HpdAccessEnd(dataReader);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The coating length is gated by its own "CoatingLength" key rather than by "Coating", in
        /// both the getter and the setter.
        /// </summary>
        internal static LengthProperty GetCoatingLength(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("CoatingLength"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var value = new LengthProperty(dataReader.CoatingLength);
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static void SetCoatingLength(this IOccShieldEnd occ, LengthProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("CoatingLength"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var previous = dataReader.CoatingLength;
                ValueHolder current = value.GetValueHolder();
                dataReader.CoatingLength = current;
                au.InvokePropertyStorageCommand(dataReader, "CoatingLength", previous, current);
                au.HpdAccessEnd(dataReader);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static TextProperty GetCoatingMaterial(this IOccShieldEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("CoatingMaterial"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                // The enum value is returned by its ToString name, which is the same text
                // SetCoatingMaterial parses back.
                var value = new TextProperty(dataReader.CoatingMaterial.ToString());
                au.HpdAccessEnd(dataReader);
                return value;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal static void SetCoatingMaterial(this IOccShieldEnd occ, TextProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var au = occ as BaseOccurrence;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                if (!dataReader.ShowProperty("CoatingMaterial"))
                {
                    throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                }
                var previous = dataReader.CoatingMaterial;
                // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown
                // name. It also accepts numeric strings, including numbers that match no defined
                // CoatingMaterial member.
                var current = (CoatingMaterial)Enum.Parse(typeof(CoatingMaterial), (string)value.Value);
                dataReader.CoatingMaterial = current;
                au.InvokePropertyStorageCommand(dataReader, "CoatingMaterial", previous, current);
                au.HpdAccessEnd(dataReader);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Maps a shield wire end to the shield end on the same side. The first master occurrence
        /// of the node that is an IOccCablesSubpart gives a parent entity, whose nodes must number
        /// exactly two. A start node picks the OccNodeStart among them, and an end node picks the
        /// OccNodeEnd.
        /// </summary>
        internal static IOccShieldEnd GetRelatedShieldEnd(this IOccShieldWireEnd occ)
        {
            try
            {
                var au = occ as BaseOccurrence;
                var bo = occ as BaseOccurrence;
                var dataReader = bo?.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                // Each step is null-conditional, so a missing reader, subpart or parent leaves
                // nodes null and reaches the check below instead of throwing here.
                var parent = (dataReader?.ParentOrganizer.GetMasterOccsFirstIs<ProjectCore.IOccCablesSubpart>(dataReader) as ProjectCore.IOccCablesSubpart)?.GetParentEntity();
                List<OccNode> nodes = parent?.GetNodes();
                // Exactly two nodes are required; zero, one or three nodes all count as not found.
                if (nodes == null || nodes.Count != 2)
                {
                    throw new ObjectInvalidException("Ends of shield wire not found.");
                }
                OccNode shieldNode = null;
                switch (dataReader)
                {
                    case OccNodeStart occNodeStart:
                        shieldNode = nodes.OfType<OccNodeStart>().FirstOrDefault();
                        break;
                    case OccNodeEnd occNodeEnd:
                        shieldNode = nodes.OfType<OccNodeEnd>().FirstOrDefault();
                        break;
                    default:
                        // A node that is neither OccNodeStart nor OccNodeEnd has no side to match,
                        // so it is rejected.
                        throw new ObjectInvalidException();
                }
                // The factory turns the chosen core node into its API occurrence, which is cast to
                // IOccShieldEnd; any other type makes the cast throw.
                var result = (IOccShieldEnd)au._occFactory.GetApiOccurrence(shieldNode);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Returns the first IOccShield among the parents, or null when there is none; no exception
        /// translation is done here.
        /// </summary>
        internal static IOccShield GetShieldInternal(this IOccShieldEnd occ)
        {
            return occ.Parents.OfType<IOccShield>().FirstOrDefault();
        }

        /// <summary>
        /// Resolves the shield two ways: through RelatedShieldEnd's parents and through the parent
        /// shield wire's parents. It returns the shield only when both routes give the same shield
        /// by Equals.
        /// </summary>
        internal static IOccShield GetShieldInternal(this IOccShieldWireEnd occ)
        {
            try
            {
                var shield = occ.RelatedShieldEnd.Parents.OfType<IOccShield>().FirstOrDefault();
                var wire = occ.Parents.OfType<IOccShieldWire>().FirstOrDefault();
                var wireShield = wire?.Parents.OfType<IOccShield>().FirstOrDefault();

                // A shield wire end without a parent wire, or whose wire belongs to a different
                // shield than its related end, is treated as invalid.
                if (wireShield == null || !wireShield.Equals(shield))
                {
                    throw new ObjectInvalidException();
                }

                return shield;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The first parent IOccShieldWire is returned as an IWire, or null when the end has none.
        /// </summary>
        internal static IWire GetWireInternal(this IOccShieldWireEnd occ)
        {
            return occ.Parents.OfType<IOccShieldWire>().FirstOrDefault();
        }

        #endregion
    }
}
