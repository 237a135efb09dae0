/*
 * Read-write view of one structured BOM view group: criterion, external group name, output and
 * exported flags, and the list of property mappings. It either wraps a given settings object or,
 * given only EPISInfo, creates a new one by reflection from the XML communication assembly.
 * Properties is converted in both directions. Reading wraps each stored item as a
 * QuadatoToUserPropertyMapping, and writing rebuilds a list of the assembly's own mapping type
 * from each mapping's RepresentingObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config
{
    public class StructuredBomViewGroup : BaseEpisConfig, IStructuredBomViewGroup
    {
        #region Constructors

        public StructuredBomViewGroup(EPISInfo episInfo, object cfgObject)
            : base(episInfo, cfgObject)
        {
            RepresentingObject = cfgObject;
        }

        public StructuredBomViewGroup(EPISInfo episInfo)
            : base(episInfo)
        {
            this.Initialize();
        }

        #endregion

        /// <summary>
        /// Loads the assembly from the EPIS bin folder and creates the settings type by full name.
        /// The result becomes both CfgObj and RepresentingObject, and the instance is marked
        /// initialized.
        /// </summary>
        private void Initialize()
        {
            var asm = Assembly.LoadFile(FlexIOBase.CombinePath(this.EpisInfo.InstalConfig.EpisBinFolder, "Quadato.Communication.XML.dll"));
            var obj = asm.CreateInstance("Quadato.Communication.XML.Configuration.StructuredBomViewGroupSettings");

            this.IsInitialized = true;
            this.CfgObj = obj;
            RepresentingObject = obj;
        }

        public object RepresentingObject
        {
            get;
            set;
        }

        #region IStructuredBomViewGroup


        public string Criterion
        {
            get { return GetProperty<string>("Criterion"); }
            set { SetProperty<string>("Criterion", value); }
        }

        public string ExternalGroupName
        {
            get { return GetProperty<string>("ExternalGroupName"); }
            set { SetProperty<string>("ExternalGroupName", value); }
        }

        public bool Output
        {
            get { return GetProperty<bool>("Output"); }
            set { SetProperty<bool>("Output", value); }
        }

        public bool Exported
        {
            get { return GetProperty<bool>("Exported"); }
            set { SetProperty<bool>("Exported", value); }
        }

        public List<IQuadatoToUserPropertyMapping> Properties
        {
            get
            {
                // Each read builds a new list of new wrappers, so adding to or removing from it
                // changes nothing stored, and a changed list must be assigned back through the
                // setter. A missing list gives an empty result.
                var features = GetProperty<IList>("Properties");
                var result = new List<IQuadatoToUserPropertyMapping>();
                if (features == null)
                    return result;

                foreach (var i in features)
                {
                    result.Add(new QuadatoToUserPropertyMapping(EpisInfo, i));
                }

                return result;
            }
            set
            {
                // For example, assigning three mappings creates a typed array of length 3 holding
                // their RepresentingObject values. A List of the assembly's mapping type is then
                // built from that array and stored under "Properties". A null value throws at
                // value.Count.
                var asm = Assembly.LoadFile(FlexIOBase.CombinePath(this.EpisInfo.InstalConfig.EpisBinFolder, "Quadato.Communication.XML.dll"));
                var type = asm.GetType("Quadato.Communication.XML.Configuration.QuadatoToUserPropertyMapping");

                var list = typeof(List<>).MakeGenericType(type);
                var arr = Array.CreateInstance(type, value.Count);
                for (int i = 0; i < arr.Length; i++)
                {
                    arr.SetValue(value[i].RepresentingObject, i);
                }

                var epiList = Activator.CreateInstance(list, new object[] { arr });

                SetProperty<List<IStructuredBomViewGroup>>("Properties", epiList);
            }
        }

        #endregion
    }
}
