using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    /// <summary>
    /// This class stores the properties of a given BomAnnotation based 
    /// on the name of its MasterOccurrence and balloonnedOccurrence 
    /// </summary>
    public class BomAnnotationMatcher
    {
        /// <summary>
        /// Creates a new instance of the <see cref="BomAnnotationMatcher"/> class.
        /// </summary>
        public BomAnnotationMatcher()
        {
            AnnotationProperties = new Dictionary<string, Dictionary<string, Dictionary<PropertyInfo, object>>>();
        }

        /// <summary>
        /// Adds properties of a given BomAnnotation, based on its 
        /// MasterOccurrence name and its balloonedOccurrence name.
        /// </summary>
        /// <param name="annotation">The BOM annotation to obtain properties from.</param>
        public void Add(OccNBOMAnnotation annotation)
        {
            // get the keys for our annotation dictionary
            BaseOccurrence ringOccurrence = annotation.HookupMasterOccurrence;
            // An annotation with no master or no ballooned occurrence has no key, so it is not
            // remembered.
            if (ringOccurrence ==null)
            {
                return;
            }

            BaseOccurrence caseOccurrence = annotation.BalloonedOccurrence;
            if (caseOccurrence == null)
            {
                return;
            }

            // Nail work symbols are keyed by ID while other occurrences are keyed by name. Both
            // kinds share one dictionary, so an ID equal to another occurrence's name would merge
            // their entries.
            string ringKey = GetCorrectKey(ringOccurrence);

            // find if a entry exists for given Master occurrence name
            if (!AnnotationProperties.TryGetValue(ringKey, out Dictionary<string, Dictionary<PropertyInfo, object>> nestedDictionary))
            {
                // create a new entry for given masterOccurrence name
                nestedDictionary = new Dictionary<string, Dictionary<PropertyInfo, object>>();
                // The inner dictionary is keyed by ballooned occurrence name. Adding the same pair
                // again replaces the earlier properties, so the last one wins.
                AnnotationProperties[ringKey] = nestedDictionary;
            }

            // add properties for given balloonnedOccurrence name
            nestedDictionary[caseOccurrence.Name] = GetPropertiesValues(annotation);
        }

        /// <summary>
        /// Update the properties of a new annotation with previously stored properties.
        /// </summary>
        /// <param name="annotation">The BomAnnotation to be configured</param>
        public void ApplyOldProperties(OccNBOMAnnotation annotation)
        {
            BaseOccurrence ringOccurrence = annotation.HookupMasterOccurrence;
            if (ringOccurrence == null)
            {
                return;
            }

            BaseOccurrence caseOccurrence = annotation.BalloonedOccurrence;
            if (caseOccurrence == null)
            {
                return;
            }

            // verify if the master occurrence property has been stored
            string ringKey = GetCorrectKey(ringOccurrence);
            // If no properties were stored for this pair, the new annotation is left unchanged,
            // including its accessory graphics.
            if (!AnnotationProperties.TryGetValue(ringKey, out Dictionary<string, Dictionary<PropertyInfo, object>> nestedDictionary))
            {
                return;
            }

            // verify if the given properties have been stored for the balloonedobject
            if (!nestedDictionary.TryGetValue(caseOccurrence.Name, out Dictionary<PropertyInfo, object> propertiesDictionary))
            {
                return;
            }

            // get the relevant properties before assigning
            var textPositionKeyValuePair = propertiesDictionary.FirstOrDefault(prop => prop.Key.Name == nameof(annotation.TextPosition));
            var markPositionKeyValuePair = propertiesDictionary.FirstOrDefault(prop => prop.Key.Name == nameof(annotation.MarkPosition));
            var hookupPositionKeyValuePair = propertiesDictionary.FirstOrDefault(prop => prop.Key.Name == nameof(annotation.HookupPosition));

            // The positions are restored only if all three were stored as points. If any is
            // missing, the balloon keeps the positions it was rebuilt with.
            if (textPositionKeyValuePair.Value is Point3 textPosition && 
                markPositionKeyValuePair.Value is Point3 markPosition &&
                hookupPositionKeyValuePair.Value is Point3 hookupPosition)
            {
                if (textPosition.IsValid() && markPosition.IsValid() && hookupPosition.IsValid())
                {
                    // Offsets are rebuilt relative to the new hookup position, so a balloon keeps
                    // its old leader shape even if the part moved. Example: old hookup (10,0,0)
                    // and old mark (12,3,0) give an offset of (2,3,0); with a new hookup at
                    // (50,0,0) the mark goes to (52,3,0).
                    annotation.MarkPosition = annotation.HookupPosition + new Vector3(hookupPosition, markPosition);
                    // This must run after MarkPosition is set, because the text offset is added to
                    // the mark position that was just computed.
                    annotation.TextPosition = annotation.MarkPosition + new Vector3(markPosition, textPosition);
                }
            }

            // At this point all properties already exist for the annotation. We just need to 
            // update them.
            foreach (KeyValuePair<PropertyInfo, object> prop in propertiesDictionary)
            {
                // skip those for which assignment can be done in a differ way
                if (_avoidDirectAssignment.Contains(prop.Key.Name))
                {
                    continue;
                }

                // Read-only properties are stored but never written back.
                if (prop.Key.CanWrite)
                {
                    // This one shared buffer is reused on every call. It holds the last value
                    // passed in until the next assignment overwrites it.
                    OneArgument[0] = prop.Value;
                    prop.Key.SetMethod.Invoke(annotation, OneArgument);
                }
            }

            // We have to add accessory renderables now since the connections of hookup and case
            // annotations were not assigned when the annotations were added before
            if (annotation.GetRenderable() is R2DBOMAnnotation renderable)
            {
                // This runs last so the accessory graphics and leader are built from the
                // properties restored above.
                renderable.CreateAndDeleteAccessoryRenderables(includeLeader: true);
            }
        }

        /// <summary>
        /// Obtain all properties that it has.
        /// </summary>
        /// <param name="annotation">The BomAnnotation to get the properties from.</param>
        /// <returns>A dictionary containing all the properties from a given annotation.</returns>
        private Dictionary<PropertyInfo, object> GetPropertiesValues(OccNBOMAnnotation annotation)
        {
            // The reflected property lists are built only once and shared by all instances.
            // ApplyOldProperties reads _avoidDirectAssignment, which is only filled here, so Add
            // must run at least once first.
            InitializeProperties();
            var properties = new  Dictionary<PropertyInfo, object>();
            foreach (PropertyInfo prop in _propsToCopy)
            {
                // we only want assing properties with values
                if (prop.GetMethod.Invoke(annotation, EmptyArguments) is object value)
                {
                    //_propsToCopy is initialized with annotation properties
                    properties[prop] = value;
                }
            }

            return properties;
        }

        /// <summary>
        /// Gets the correct key used for getting the values from the dictionary.
        /// </summary>
        /// <param name="occ">The occ.</param>
        /// <returns>The correct key for a given nailworksymbol ensuring unique definition.</returns>
        private string GetCorrectKey(BaseOccurrence occ)
        {
            // nail work symbols are keyed by their ID, all other occurrences by their name
            string key = occ is OccBaseNailWorkSymbol ? occ.ID : occ.Name;
            return key;
        }

        /// <summary>
        /// Initializes properties to copy.
        /// </summary>
        private static void InitializeProperties()
        {
            // If the list was already built, the reflection scan is skipped.
            if (_propsToCopy != null)
            {
                return;
            }

            // get the properties of the BomAnnotation
            PropertyInfo[] properties = typeof(OccNBOMAnnotation).GetProperties();
            _propsToCopy = new List<PropertyInfo>(properties.Length);
            _avoidDirectAssignment = new HashSet<string>();

            // iterates through each of the properties of the annotation
            foreach (PropertyInfo prop in properties.Where(prop => prop.GetMethod != null))
            {
                // check if the property has a defined CopyAfterUpdateAttribute
                if (ReflectionUtilities.PropertyGetCustomAttribute(prop, typeof(CopyAfterUpdateAttribute))
                        is CopyAfterUpdateAttribute copyAfterUpdateAttribute)
                {
                    _propsToCopy.Add(prop);
                    // These are still stored so their values can be read back, as the positions
                    // are above, but the generic setter loop skips them.
                    if (copyAfterUpdateAttribute.AvoidDirectAssignment)
                    {
                        _avoidDirectAssignment.Add(prop.Name);
                    }
                }
            }
        }

        // stored annotation properties by master occurrence key and ballooned occurrence name
        private Dictionary<string, Dictionary<string, Dictionary<PropertyInfo, object>>> AnnotationProperties;

        // properties of a BOMAnnotation to be copied
        private static List<PropertyInfo> _propsToCopy;

        // names of properties that are not assigned directly
        private static HashSet<string> _avoidDirectAssignment;
    
        private static readonly object[] EmptyArguments = new object[0];
        private static readonly object[] OneArgument = new object[1];
    }
}
