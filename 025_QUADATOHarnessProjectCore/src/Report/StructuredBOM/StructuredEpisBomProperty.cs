/*
 * Immutable description of one BOM property: an internal descriptor, a display name and a type
 * string, all set once in the constructor.
 */
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    using System;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.IoC;

    [IoCRegister(typeof(IEpisBOMProperty))]
    public class StructuredEpisBomProperty : IEpisBOMProperty
    {
        private string _userPropertyName;
        public StructuredEpisBomProperty(string quadatoPropertyDescriptor, string userPropertyName, string propertyType)
        {
            QuadatoPropertyDescriptor = quadatoPropertyDescriptor;
            _userPropertyName = userPropertyName;
            PropertyType = propertyType;
        }

        public string QuadatoPropertyDescriptor
        {
            get;
        }

        public string UserPropertyName
        {
            // Falls back to the descriptor when the stored name fails the IsNotNullOrEmpty check,
            // e.g. a config entry with an empty user name shows its descriptor instead.
            get { return _userPropertyName.IsNotNullOrEmpty() ? _userPropertyName : QuadatoPropertyDescriptor; }
        }

        public string PropertyType 
        {
            get;
        }

        public EpisBOMPropertyType PropertyTypeParsed
        {
            get
            {
                // Case-insensitive: "Common" maps to Common, and any other text, such as "group"
                // or "", maps to Group; a null type throws here.
                var pt = PropertyType.ToLower();
                return pt == "common" ? EpisBOMPropertyType.Common : EpisBOMPropertyType.Group;
            }
        }
    }
}
