/*
 * Structured BOM settings. Format, separator and the group-name flags are read on demand, while
 * the dialog, the filter and the two property lists are built once in the constructor from
 * sub-objects of the wrapped configuration. The lists are snapshots taken at construction, so
 * items added later to the underlying lists do not appear in them.
 */
using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDStructuredBom), LifeDefinition.Transient)]
    public class HpDStructuredBom : BaseEpisConfig, IHpDStructuredBom
    {
        public List<IPropertyConf> GroupPropertyList { get; }

        #region Constructors

        public HpDStructuredBom(EPISInfo episInfo, object cfgObject)
            : base(episInfo, cfgObject)
        {
            Dialog = new DialogConfig(episInfo, GetObject("Dialog"));
            Filter = new FilterConfig(episInfo, GetObject("Filter"));

            PropertyList = new List<IPropertyConf>();
            // The cast requires "PropertyList" to be an IList, and a null value makes the foreach
            // throw, so both lists must be present when this object is built.
            var props = (IList)GetObject("PropertyList");
            foreach (var p in props)
            {
                PropertyList.Add(new PropertyConf(episInfo, p));
            }

            // Group properties are wrapped the same way as PropertyList entries, each as a
            // PropertyConf.
            GroupPropertyList = new List<IPropertyConf>();
            var groupProperty = (IList)GetObject("GroupPropertyList");
            foreach (var gp in groupProperty)
            {
                GroupPropertyList.Add(new PropertyConf(episInfo, gp));
            }
        }

        #endregion

        #region IHpDStructuredBom

        public string Format => GetProperty("Format");

        public string Separator => GetProperty("Separator");

        public bool StoreAllExternalGroupnames => GetProperty<bool>("StoreAllExternalGroupnames");

        public bool UseCriteronAsExtGroupName => GetProperty<bool>("UseCriteronAsExtGroupName");

        public List<IPropertyConf> PropertyList { get; set; }

        public IDialogConfig Dialog { get; set; }

        public IFilterConfig Filter { get; set; }

        #endregion
    }
}
