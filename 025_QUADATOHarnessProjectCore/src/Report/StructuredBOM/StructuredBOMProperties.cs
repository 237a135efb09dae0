/*
 * Builds and holds the three property lists the structured BOM exporters read: a fixed mandatory
 * set, user-required properties from the EPIS configuration, and group properties from that same
 * configuration. Load fills them in order. Each list is built only once, so a later Load with a
 * different configuration leaves the lists unchanged. The getters wrap the lists in read-only
 * views and throw until Load has run, because the fields start out null.
 */
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.IoC;
    using QUADATO.Harness.Common.LrsSystem;

    [IoCRegister(typeof(IStructuredBOMProperties))]
    public class StructuredBOMProperties : IStructuredBOMProperties
    {
        private List<IEpisBOMProperty> _userRequiredProperties;
        private List<IEpisBOMProperty> _mandatoryProperties;
        private List<IEpisBOMProperty> _groupUserRequiredProperties;

        public IEnumerable<IEpisBOMProperty> MandatoryProperties { get { return _mandatoryProperties.AsReadOnly(); } }
        public IEnumerable<IEpisBOMProperty> UserRequiredProperties { get { return _userRequiredProperties.AsReadOnly(); } }
        public IEnumerable<IEpisBOMProperty> GroupUserRequiredProperties { get { return _groupUserRequiredProperties.AsReadOnly(); } }

        public void Load(IEPISInfo episInfo)
        {
            // Must run first: the user-required filter compares against the mandatory list.
            InitMandatoryProperties();
            InitUserRequiredProperties(episInfo);
            InitGroupUserRequiredProperties(episInfo);
        }
        
        private void InitMandatoryProperties()
        {
            if (_mandatoryProperties == null)
            {
                _mandatoryProperties = new List<IEpisBOMProperty>();
                // Descriptors are fixed here, display names are looked up through LRS.Instance,
                // and all five have type "common".
                _mandatoryProperties.Add(new StructuredEpisBomProperty("ErpNumber", LRS.Instance["ERPNr","ERPNr"], "common"));
                _mandatoryProperties.Add(new StructuredEpisBomProperty("PartNumber", LRS.Instance["PartNumber","PartNumber"], "common"));
                _mandatoryProperties.Add(new StructuredEpisBomProperty("Amount", LRS.Instance["Amount","Amount"], "common"));
                _mandatoryProperties.Add(new StructuredEpisBomProperty("Length", LRS.Instance["Length","Length"], "common"));
                _mandatoryProperties.Add(new StructuredEpisBomProperty("DeviceName", LRS.Instance["DeviceName","DeviceName"], "common"));
            }
        }

        private void InitUserRequiredProperties(IEPISInfo episInfo)
        {
            if (_userRequiredProperties == null)
            {
                _userRequiredProperties = new List<IEpisBOMProperty>();
                foreach (IPropertyConf property in episInfo.Config.StructuredBom.PropertyList)
                {
                    // Skips configured properties whose name equals a mandatory descriptor by
                    // exact, case-sensitive comparison, so "Amount" is dropped but "amount" is
                    // kept as user-required.
                    if(_mandatoryProperties.All(mp => mp.QuadatoPropertyDescriptor != property.PropertyName))
                        _userRequiredProperties.Add(new StructuredEpisBomProperty(property.PropertyName, property.UserPropertyName, property.PropertyType));
                }
            }
        }

        private void InitGroupUserRequiredProperties(IEPISInfo episInfo)
        {
            if (_groupUserRequiredProperties == null)
            {
                _groupUserRequiredProperties = new List<IEpisBOMProperty>();
                // Group properties are not filtered against the mandatory set.
                foreach (IPropertyConf property in episInfo.Config.StructuredBom.GroupPropertyList)
                {
                    _groupUserRequiredProperties.Add(new StructuredEpisBomProperty(property.PropertyName, property.UserPropertyName, property.PropertyType));
                }
            }
        }    
    }
}
