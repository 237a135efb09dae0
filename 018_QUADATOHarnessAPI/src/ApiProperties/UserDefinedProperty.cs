using System.ComponentModel;
using QUADATO.Harness.API.Internal;
using HpDProperty = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// API type of user-defined properties.
    /// </summary>
    public class UserDefinedProperty
    {
        /// <summary>
        /// Event called when some of the properties from incoming constructor change.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        private string _name;
        private Property _property;

        /// <summary>
        /// Name of the user-defined property.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                // The event fires on every assignment, including the constructor's assignment,
                // even when the value does not change.
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// User-defined property.
        /// </summary>
        public Property Property
        {
            get => _property;
            set
            {
                _property = value;
                OnPropertyChanged(nameof(Property));
            }
        }

        /// <summary>
        /// Constructor sets API type of user-defined properties.
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="property">User-defined property</param>
        public UserDefinedProperty(string name, Property property)
        {
            Name = name;
            Property = property;
            // The property must not be null and must already hold a value; it is flagged so that
            // ToString prints raw doubles instead of rounded ones.
            Property.Value.MarkAsUserDefined();
        }

        internal HpDProperty CreateHpDUserDefinedProperty()
        {
            // The name is applied after the factory builds the core property, so it overrides any
            // name the factory sets.
            HpDProperty hpdProperty = ApiObjectFactory.CreateHpDProperty(Property);
            hpdProperty.PropDef.Name = Name;
            return hpdProperty;
        }

        internal void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
