/*
 * Maps a Quadato property to a user property, read and written through the wrapped configuration
 * object. The one-argument constructor creates a new underlying object by reflection from the XML
 * communication assembly, while the two-argument one wraps an existing object. RepresentingObject
 * exposes that underlying object so StructuredBomViewGroup can place it into a typed list.
 */
using System.Reflection;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config
{
    public class QuadatoToUserPropertyMapping : BaseEpisConfig, IQuadatoToUserPropertyMapping
    {
        #region Constructors

        public QuadatoToUserPropertyMapping(EPISInfo episInfo)
            : base(episInfo)
        {
            // The assembly is loaded from the EPIS bin folder by path and the type is created by
            // its full name. Assembly.CreateInstance returns null when that type is not found, and
            // CfgObj is then null too.
            var asm = Assembly.LoadFile(FlexIOBase.CombinePath(this.EpisInfo.InstalConfig.EpisBinFolder, "Quadato.Communication.XML.dll"));
            var obj = asm.CreateInstance("Quadato.Communication.XML.Configuration.QuadatoToUserPropertyMapping");

            // These assignments hand the newly created object to the base class as CfgObj and keep
            // it as RepresentingObject, marking the instance initialized.
            this.IsInitialized = true;
            this.CfgObj = obj;
            this.RepresentingObject = obj;
        }

        /// <summary>
        /// Wraps a stored mapping object, so its data is read and written in place.
        /// </summary>
        public QuadatoToUserPropertyMapping(EPISInfo episInfo, object cfgObject)
            : base(episInfo, cfgObject)
        {
            this.RepresentingObject = cfgObject;
        }

        #endregion

        #region IQuadatoToUserPropertyMapping

        public string QuadatoPropertyDescriptor
        {
            get { return this.GetProperty("QuadatoPropertyDescriptor"); }
            set { this.SetProperty("QuadatoPropertyDescriptor", value); }
        }

        public string UserPropertyName
        {
            get { return this.GetProperty("UserPropertyName"); }
            set { SetProperty("UserPropertyName", value); }
        }

        public EpisBOMPropertyType PropertyType
        {
            get { return this.GetProperty<EpisBOMPropertyType>("PropertyType"); }
            set { SetProperty<EpisBOMPropertyType>("PropertyType", value); }
        }

        public string QuadatoPropertyValue
        {
            get { return this.GetProperty("QuadatoPropertyValue"); }
            set { this.SetProperty("QuadatoPropertyValue", value); }
        }

        public object RepresentingObject
        {
            get;
            set;
        }

        #endregion
    }
}
