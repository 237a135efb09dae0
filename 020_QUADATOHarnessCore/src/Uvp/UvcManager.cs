/*
 * Links a managed parent object to the properties of its UVC class, keeps a formula string on each
 * of those properties, persists the assigned formulas and applies them to a client object. The
 * constructor records the name from the parent type's UvcClassAttribute, then resolves that name
 * back to a type and builds a descriptor map keyed by each property's UvcPropertyAttribute name.
 * Formulas are set through the Update methods. BeforeSerialize copies only the assigned formulas
 * into a plain dictionary, and AfterDeserialize rebuilds the map and restores them. EvaluateUvp
 * parses each assigned formula, evaluates it against a source object and writes the converted
 * result into the matching client property.
 */
namespace QUADATO.Harness.Core.Uvp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Common.Uvp;
    using Interfaces;
    using Props;

    /// <summary>
    /// UVC (Universal Value Calculator) manager.
    /// </summary>
    [SerializedClass("uvcMan")]
    [Serializable]
    public class UvcManager : ICustomSerializable, IWithRemovedFields
    {
        /// <summary>
        /// Not persisted, so it is rebuilt after deserialization. It stays null when the UVC class
        /// name does not resolve to a type, and the methods without a null check require it to
        /// exist.
        /// </summary>
        [NonSerialized] private Dictionary<string, UvcPropertyDescriptor> _uvcAttributesPropDescriptors;

        /// <summary>
        /// Snapshot taken in BeforeSerialize: attribute name mapped to formula string, for assigned
        /// descriptors only.
        /// </summary>
        [Serialized("uvps")] private AssignedUvpsDictionary _serializedAssignedUVPs;

        /// <summary>
        /// Persisted class name; AfterDeserialize resolves the UVC type from it, so it is the only
        /// key needed to rebuild the descriptors.
        /// </summary>
        [Serialized("uvccn")] private string _uvcParentClassAttributeName;
        private readonly RemovedFieldHandler _removedFieldHandler;

        /// <summary>
        /// Returns UVC properties associated with a given type.
        /// </summary>
        /// <param name="type">Parent type.</param>
        /// <returns>UVC properties.</returns>
        public static IEnumerable<UvcPropertyDescriptor> GetUvcProperties(Type type)
        {
            try
            {
                // Union joins the default public properties with the non-public instance ones and
                // drops PropertyInfo objects returned by both calls, so each property is examined
                // once.
                List<PropertyInfo> props = new List<PropertyInfo>(type.GetProperties().Union(type.GetProperties(
                                                                                                  BindingFlags.NonPublic
                                                                                                | BindingFlags.Instance)));
                List<UvcPropertyDescriptor> descList = new List<UvcPropertyDescriptor>();

                foreach (PropertyInfo prop in props)
                {
                    // Only the first UvcPropertyAttribute found (inherited ones included) supplies
                    // the attribute name for the descriptor.
                    var attributes = prop.GetCustomAttributes(typeof(UvcPropertyAttribute), true);
                    if (attributes != null && attributes.Length > 0)
                    {
                        UvcPropertyAttribute uvcAttribute = attributes[0] as UvcPropertyAttribute;

                        descList.Add(new UvcPropertyDescriptor(prop.Name, uvcAttribute.Name, prop.PropertyType));
                    }
                }

                return descList;
            }
            catch (Exception)
            {
                // Any reflection failure yields null rather than an empty list.
                return null;
            }
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        protected UvcManager()
        {
            _removedFieldHandler = new RemovedFieldHandler();
            // Registers the key "uvpc" with type ContextsList in the removed-field handler that
            // the RemovedFieldHandler property exposes.
            this.AddRemovedField("uvpc", typeof(ContextsList));
        }

        public UvcManager(IUvcManaged parent) : this()
        {
            // Initiate must run first, because building the descriptors resolves the type from the
            // name it stores.
            Initiate(parent);
            InitiateUvcAttributesPropDescriptors();
        }

        public void SetUvcPropertyDescriptor(string propertyAttributeName, UvcPropertyDescriptor descriptor)
        {
            // Adds the descriptor or replaces the one under that attribute name.
            _uvcAttributesPropDescriptors[propertyAttributeName] = descriptor;
        }

        public UvcPropertyDescriptor GetUvcPropertyDescriptorByAttributeName(string propertyAttributeName)
        {
            if (_uvcAttributesPropDescriptors == null)
            {
                return null;
            }

            if (_uvcAttributesPropDescriptors.ContainsKey(propertyAttributeName))
            {
                return _uvcAttributesPropDescriptors[propertyAttributeName];
            }

            return null;
        }

        public UvcPropertyDescriptor GetUvcPropertyDescriptorByPropName(string propertyName)
        {
            if (_uvcAttributesPropDescriptors == null)
            {
                return null;
            }

            // Linear scan over the descriptors; the first one whose PropertyName matches wins.
            return _uvcAttributesPropDescriptors.Values.FirstOrDefault(desc => desc.PropertyName == propertyName);
        }

        public bool UpdateUvcFormulaByPropname(string propertyName, string formula)
        {
            var clientDesc = _uvcAttributesPropDescriptors.Values.FirstOrDefault(desc => desc.PropertyName == propertyName);
            if (clientDesc != null)
            {
                clientDesc.UvpValue = formula;
            }

            return (clientDesc != null);
        }

        public bool UpdateUvcFormulaByUvcAttribute(string uvcKey, string formula)
        {
            UvcPropertyDescriptor clientDesc;

            // When the key is missing, TryGetValue sets clientDesc to null, so the method returns
            // false.
            if (_uvcAttributesPropDescriptors.TryGetValue(uvcKey, out clientDesc))
            {
                if (clientDesc != null)
                {
                    clientDesc.UvpValue = formula;
                }
            }

            return (clientDesc != null);
        }

        public void BeforeSerialize()
        {
            if (_uvcAttributesPropDescriptors == null)
            {
                return;
            }

            // A fresh dictionary on each save, so formulas cleared since the last save are not
            // written again.
            _serializedAssignedUVPs = new AssignedUvpsDictionary();

            foreach (UvcPropertyDescriptor uvcPropertyDescriptor in _uvcAttributesPropDescriptors.Values)
            {
                if (uvcPropertyDescriptor.IsAssigned)
                {
                    _serializedAssignedUVPs.Add(uvcPropertyDescriptor.PropertyAttributeName, uvcPropertyDescriptor.UvpValue);
                }
            }
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterDeserialize()
        {
            // Descriptors come back with no formulas; the loop below copies the saved formulas
            // back onto them.
            InitiateUvcAttributesPropDescriptors();

            if (_serializedAssignedUVPs != null && _uvcAttributesPropDescriptors != null)
            {
                foreach (KeyValuePair<string, string> kvp in _serializedAssignedUVPs)
                {
                    // Saved keys that no longer match a property of the resolved class are dropped
                    // without notice.
                    if (_uvcAttributesPropDescriptors.ContainsKey(kvp.Key))
                    {
                        _uvcAttributesPropDescriptors[kvp.Key].UvpValue = kvp.Value;
                    }
                }
            }
        }

        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        /// <summary>
        /// Evaluates UVPs associated with a given instance (ex: QUADATO.Harness.Core.FunctionDriveElement).
        /// The assigned UVPs are evaluated with source object (ex: the QuadaTo computed IDERef object) and the
        /// result is assigned to the client object (ex: the measured object that a given evaluator
        /// is capable of returning namely Color, Category, Material etc)
        /// </summary>
        /// <param name="client">Client instance.</param>
        /// <param name="source">Source instance.</param>
        public void EvaluateUvp(object client, object source)
        {
            // Clients that support batch editing get every assignment from one evaluation between
            // BeginEdit and EndEdit.
            IBatchEditable batchEditClient = client as IBatchEditable;

            if (batchEditClient != null)
            {
                batchEditClient.BeginEdit();
            }
            // EmptyIfNull lets an unresolved descriptor map give no iterations.
            foreach (KeyValuePair<string, UvcPropertyDescriptor> kvp in _uvcAttributesPropDescriptors.EmptyIfNull())
            {
                if (kvp.Value.IsAssigned)
                {
                    //// Evaluate UVP.
                    Uvp uvp = Uvp.Deserialize(kvp.Value.UvpValue, false);

                    //// if UVP != null assign to client property element that is UVC attribute dependent.
                    if (uvp != null)
                    {
                        object evaluatedValue = uvp.GetValue(source);
                        // The property is looked up by name on the client's runtime type, so it
                        // can be missing, and the descriptor is then skipped.
                        var clientProperty = client.GetType().GetProperty(kvp.Value.PropertyName);
                        object newClientValue = null;

                        if (evaluatedValue == null)
                        {
                            // A null result becomes an error value only for string-typed
                            // descriptors; for any other type it stays null and the property is
                            // left unchanged.
                            evaluatedValue = CreateErrorValue(kvp.Value, evaluatedValue);
                        }

                        if (evaluatedValue != null && clientProperty != null)
                        {
                            if (evaluatedValue is ValueHolder)
                            {
                                //// Always clone to enforce immutability
                                ValueHolder valueHolder = ((ValueHolder)evaluatedValue).Clone();

                                //// Units and types have now evaluated, so we need to conform to the client type
                                if (clientProperty.PropertyType == typeof(string))
                                {
                                    // String targets take the display text that Property builds
                                    // from the formula's unit class and the cloned holder.
                                    Property tmpProp = new Property(uvp.UnitClass, valueHolder);
                                    newClientValue = tmpProp.GetDisplayValue();
                                }
                                else if (clientProperty.PropertyType == typeof(bool))
                                {
                                    if (uvp.UnitClass == UNIT_CLASS.NONE)
                                    {
                                        // Only a unitless value converts to bool, and only exactly
                                        // 1 gives true: NumVal 1.0 gives true, while 2.0 or 0.5
                                        // give false.
                                        newClientValue = Convert.ToBoolean(valueHolder.NumVal == 1);
                                    }
                                }
                                else if (clientProperty.PropertyType == typeof(double))
                                {
                                    // Numeric targets need the NUMBER unit class; any other class
                                    // leaves newClientValue null and nothing is assigned.
                                    if (uvp.UnitClass == UNIT_CLASS.NUMBER)
                                    {
                                        newClientValue = valueHolder.NumVal;
                                    }
                                }
                                else if (clientProperty.PropertyType == typeof(float))
                                {
                                    if (uvp.UnitClass == UNIT_CLASS.NUMBER)
                                    {
                                        newClientValue = (float)valueHolder.NumVal;
                                    }
                                }
                                else if (clientProperty.PropertyType == typeof(int))
                                {
                                    if (uvp.UnitClass == UNIT_CLASS.NUMBER)
                                    {
                                        // The cast truncates toward zero: 3.7 becomes 3 and -3.7
                                        // becomes -3.
                                        newClientValue = (int)valueHolder.NumVal;
                                    }
                                }
                            }
                            else
                            {
                                // Results that are not a ValueHolder are passed on unchanged and
                                // must already match the property type exactly.
                                newClientValue = evaluatedValue;
                            }

                            if (newClientValue != null)
                            {
                                // The types must match exactly, not by inheritance: a double
                                // result is not written into a float property, and a value typed
                                // as a subclass is not written into a property of its base type.
                                if (clientProperty.PropertyType == newClientValue.GetType() && clientProperty.CanWrite)
                                {
                                    //// Always make sure we're setting copies (immutability)
                                    if (newClientValue is ICloneable)
                                    {
                                        newClientValue = ((ICloneable)newClientValue).Clone();
                                    }

                                    clientProperty.SetValue(client, newClientValue);
                                }
                            }
                        }
                    }
                }
            }
            if (batchEditClient != null)
            {
                batchEditClient.EndEdit();
            }
        }

        /// <summary>
        /// Initiates parent.
        /// </summary>
        /// <param name="parent"></param>
        private void Initiate(IUvcManaged parent)
        {
            // A parent type with no UvcClassAttribute leaves the name unset, and the descriptor
            // map is then never built.
            UvcClassAttribute attribute = UvcClassAttribute.GetUvcClassAttribute(parent.GetType());
            if (attribute != null)
            {
                _uvcParentClassAttributeName = attribute.Name;
            }
        }

        /// <summary>
        /// Initiates UVC descriptors.
        /// </summary>
        private void InitiateUvcAttributesPropDescriptors()
        {
            // The lookup goes by name, so a class renamed or removed between save and load leaves
            // the map null.
            Type uvcClassType = UvcClassAttribute.GetTypeByUvcClassAttributeName(_uvcParentClassAttributeName);

            if (uvcClassType == null)
            {
                return;
            }

            _uvcAttributesPropDescriptors = new Dictionary<string, UvcPropertyDescriptor>();
            foreach (UvcPropertyDescriptor propDesc in UvcManager.GetUvcProperties(uvcClassType))
            {
                // Add throws if two properties of the class share the same attribute name.
                _uvcAttributesPropDescriptors.Add(propDesc.PropertyAttributeName, propDesc);
            }
        }

        /// <summary>
        /// Creates and returns an object of the type specified in the UVC in erroneous cases.
        /// </summary>
        /// <param name="uvcProperty">The UVC <c>UvcPropertyDescriptor</c>.</param>
        /// <param name="originalErrorValue">The original eror value from the UVP evaluation.</param>
        /// <returns></returns>
        private object CreateErrorValue(UvcPropertyDescriptor uvcProperty, object originalErrorValue)
        {
            // The fallback depends on the declared type of the UVC class property, not on the
            // client's property type.
            if (uvcProperty.Type == typeof(string))
            {
                // When RedPillMod is active, the raw formula text is shown in place of an empty
                // string.
                if (!RedPillMod.IsActive)
                {
                    return string.Empty;
                }

                return uvcProperty.UvpValue;
            }

            // At the only call site in this file this value is always null, so types other than
            // string get no fallback.
            return originalErrorValue;
        }

        /// <inheritdoc />
        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
    }

    /// <summary>
    /// Serialized under "dassuvp"; holds the attribute-name-to-formula pairs that BeforeSerialize
    /// writes and AfterDeserialize reads back.
    /// </summary>
    [SerializedClass("dassuvp")]
    public class AssignedUvpsDictionary : Dictionary<string, string>
    {
    }
}
