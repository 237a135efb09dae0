/*
 * Exposes the HpD definition settings as typed properties over a wrapped configuration object.
 * These cover the transfer folders for each direction between HpD and PDM, the external ERP-PDM
 * program with its check-in, insert, undo and export variants, its exit code and timeout, and pre-
 * and post-process commands for project, project header, document and BOM steps. Nothing is
 * cached, so every getter calls GetProperty again and values follow the wrapped object. Strings
 * use the untyped GetProperty, while ints and bools go through GetProperty<T>.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDDefinition), LifeDefinition.Transient)]
    public class HpDDefinition : BaseEpisConfig, IHpDDefinition
    {
        #region Constructors

        public HpDDefinition(EPISInfo episInfo, object cfgObject)
           : base(episInfo, cfgObject)
        {
        }

        #endregion

        #region IHpDDefinition

        /// <summary>
        /// Transfer path keys are written as string literals, each equal to its property name, so
        /// renaming a property does not change the key it reads.
        /// </summary>
        public string TransferpathHpd2PdmBom => GetProperty("TransferpathHpd2PdmBom");

        public string TransferpathHpd2PdmData => GetProperty("TransferpathHpd2PdmData");

        public string TransferpathPdm2HpdData => GetProperty("TransferpathPdm2HpdData");

        public string TransferpathHpd2PdmDocuments => GetProperty("TransferpathHpd2PdmDocuments");

        public string TransferpathHpd2PdmDxfdwg => GetProperty("TransferpathHpd2PdmDxfdwg");

        public string TransferpathHpd2PdmImages => GetProperty("TransferpathHpd2PdmImages");

        public string TransferpathHpd2PdmStep => GetProperty("TransferpathHpd2PdmStep");

        public string TransferpathHpd2PdmVrml => GetProperty("TransferpathHpd2PdmVrml");

        public string TransferpathPdm2HpdParts => GetProperty("TransferpathPdm2HpdParts");

        public string TransferpathPdm2HpdMessage => GetProperty("TransferpathPdm2HpdMessage");

        public string TransferpathHpd2PdmPdf => GetProperty("TransferpathHpd2PdmPdf");

        public string TransferpathHpd2PdmProjects => GetProperty("TransferpathHpd2PdmProjects");

        public string TransferpathPdm2HpdProjects => GetProperty("TransferpathPdm2HpdProjects");

        public string ErpPdmProgram => GetProperty("ErpPdmProgram");

        public string ErpPdmProgramCheckIn => GetProperty("ErpPdmProgramCheckIn");

        public string ErpPdmProgramInsert => GetProperty("ErpPdmProgramInsert");

        public string ErpPdmProgramUndo => GetProperty("ErpPdmProgramUndo");

        public string ErpPdmProgramExport => GetProperty("ErpPdmProgramExport");

        /// <summary>
        /// The stored value is converted by GetProperty&lt;int&gt;, and nameof ties the key to the
        /// property name, so renaming the property also renames the key that is read.
        /// </summary>
        public int ErpPdmProgramSuccessExitCode => GetProperty<int>(nameof(ErpPdmProgramSuccessExitCode));

        public int ErpPdmProgramProcessTimeout => GetProperty<int>(nameof(ErpPdmProgramProcessTimeout));

        public string ErpPdmProgramOutgoingParameter => GetProperty(nameof(ErpPdmProgramOutgoingParameter));

        public bool BackupFiles => GetProperty<bool>(nameof(BackupFiles));

        public bool RemoveProjectFromHpd => GetProperty<bool>(nameof(RemoveProjectFromHpd));

        public string LocalProjectsPath => GetProperty(nameof(LocalProjectsPath));

        public string ForceSynchronizationPrefix => GetProperty(nameof(ForceSynchronizationPrefix));

        public bool ImportEmptyProperties => GetProperty<bool>(nameof(ImportEmptyProperties));

        #endregion

        /// <summary>
        /// Pre- and post-process commands are looked up per step and per direction, and each key
        /// equals the property name through nameof.
        /// </summary>
        public string MainMenuName => GetProperty(nameof(MainMenuName));

        public string ProjectHpd2PdmPreProcess => GetProperty(nameof(ProjectHpd2PdmPreProcess));

        public string ProjectHpd2PdmPostProcess => GetProperty(nameof(ProjectHpd2PdmPostProcess));

        public string ProjectPdm2HpdPreProcess => GetProperty(nameof(ProjectPdm2HpdPreProcess));

        public string ProjectPdm2HpdPostProcess => GetProperty(nameof(ProjectPdm2HpdPostProcess));

        public string ProjectHeaderHpd2PdmPreProcess => GetProperty(nameof(ProjectHeaderHpd2PdmPreProcess));

        public string ProjectHeaderHpd2PdmPostProcess => GetProperty(nameof(ProjectHeaderHpd2PdmPostProcess));

        public string ProjectHeaderPdm2HpdPreProcess => GetProperty(nameof(ProjectHeaderPdm2HpdPreProcess));

        public string ProjectHeaderPdm2HpdPostProcess => GetProperty(nameof(ProjectHeaderPdm2HpdPostProcess));

        public string DocumentHpd2PdmPreProcess => GetProperty(nameof(DocumentHpd2PdmPreProcess));

        public string DocumentHpd2PdmPostProcess => GetProperty(nameof(DocumentHpd2PdmPostProcess));

        /// <summary>
        /// The stored key is spelled "BomHpd2PdmPreprocess" with a lowercase p, unlike the property
        /// name, so nameof would not produce this key; the same holds for the post-process key
        /// below.
        /// </summary>
        public string BomHpd2PdmPreProcess => GetProperty("BomHpd2PdmPreprocess");

        public string BomHpd2PdmPostProcess => GetProperty("BomHpd2PdmPostprocess");

        /// <summary>
        /// Read as int through GetProperty&lt;int&gt;, with one value for pre steps and one for
        /// post steps.
        /// </summary>
        public int PreProcessTimeout => GetProperty<int>(nameof(PreProcessTimeout));

        public int PostProcessTimeout => GetProperty<int>(nameof(PostProcessTimeout));
    }
}
