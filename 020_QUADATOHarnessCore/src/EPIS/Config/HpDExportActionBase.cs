/*
 * Shared base for export actions. It reads the action's Name and parses it into an
 * EpisCommandEnum. It also offers two lookups that wrap sub-objects of the configuration: a whole
 * group as an action property, or one schema entry from a group's list.
 */
using System.Collections;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    public class HpdExportActionBase : BaseEpisConfig, IHpDExportActionBase
    {
        public HpdExportActionBase(EPISInfo episInfo, object cfgObject)
               : base(episInfo, cfgObject)
        {
        }

        public EpisCommandEnum Action
        {
            get
            {
                EpisCommandEnum result;
                // When Name does not parse, TryParse leaves result at the enum's default value, so
                // an unknown or missing name maps to that default instead of throwing.
                System.Enum.TryParse(this.Name, out result); return result;
            }
        }

        public string Name
        {
            get { return GetProperty("Name"); }
        }

        protected IHpDExportActionProperty GetActionProperty(string group)
        {
            var obj = GetObject(group);
            return new HpdExportActionProperty(this.EpisInfo, obj);
        }

        protected IHpdExportActionScheme GetSchema(string group, string attribute)
        {
            var obj = GetObject(group);

            // A null or non-enumerable group skips the loop and yields null, as does a list with
            // no SchemaName equal to attribute. The first match wins.
            if (obj is IEnumerable list)
            {
                foreach (var item in list)
                {
                    var schma = new HpdExportActionScheme(this.EpisInfo, item);
                    if (schma.SchemaName == attribute)
                    {
                        return schma;
                    }
                }
            }

            return null;
        }
    }
}
