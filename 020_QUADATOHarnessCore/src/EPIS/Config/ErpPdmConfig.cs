/*
 * Supplies the file-based config base with the assembly name, configuration class name and XML
 * file path for the ERP-PDM settings. LoadConfig runs the base load and then fetches the
 * "Definition" object. The class is registered as a transient IErpPdmConfig, so each resolve
 * yields a new instance.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IErpPdmConfig), LifeDefinition.Transient)]
    public class ErpPdmConfig : BaseFileEpisConfig, IErpPdmConfig
    {
        #region Constructors

        public ErpPdmConfig(EPISInfo episInfo)
            : base(episInfo)
        {
        }

        #endregion

        #region BaseFileEpisConfig

        protected override string ConfigAsmName
        {
            get {return "Quadato.Communication.XML.dll"; }
        }

        protected override string ConfigClassName
        {
            get { return "Quadato.Communication.XML.Configuration.ErpPdmConfig"; }
        }

        protected override string ConfigPathFileName
        {
            // The path is the install's EPIS config folder joined with ERP-PDM_Config.xml by
            // FlexIOBase.CombinePath.
            get { return FlexIOBase.CombinePath(this.EpisInfo.InstalConfig.EpisConfigFolder, "ERP-PDM_Config.xml"); }
        }

        public override void LoadConfig()
        {
            base.LoadConfig();

            var obj = GetObject("Definition");
        }

        #endregion
    }
}
