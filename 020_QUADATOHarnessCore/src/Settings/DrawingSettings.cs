using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Interfaces;
using System;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// @summary
    /// Diese Klasse dient als Basis für Zeichnungseinstellungen.
    /// 
    /// @remarks
    /// </summary>
    [System.Reflection.Obfuscation]
    [ApiClass(ApiName = "DrawingSettings",
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.StaticMethods)]
    [ApiIgnoreProperties(IgnoreOnlyInClassApiNames = new string[] { "NailboardSettings" })]
    public abstract class DrawingSettings : ICloneable, IResetable
    {
        #region Settings  
        /// <summary>
        /// In dieser Eigenschaft wird die Ansicht im Eingabefenster hinterlegt.
        /// </summary>
        [ApiProperty(InheritThis = false, ApiCategory = "Preview",
            PropertyType = "ApiPreview2DMode", ApiName = "Layout", 
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DrawingPreview\"]/PreviewLayout/*")]
        public virtual CommonSettings.Preview2DMode PreviewLayout { get; set; }

        /// <summary>
        /// Mit dieser Eigenschaft kontrollierst du, ob der Schaltplanrahmen mit geändert werden soll.
        /// </summary>
        [ApiProperty(InheritThis = false, ApiCategory = "Templates",
            PropertyType = "BooleanProperty", ApiName = "SaveDrawingFrame",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DrawingTemplates\"]/SaveDrawingFrame/*")]
        public virtual bool SaveDrawingFrame { get; set; }

        /// <summary>
        /// Mit dieser Eigenschaft kontrollierst du, ob die Kopfzeile mit geändert werden soll.
        /// </summary>
        [ApiProperty(InheritThis = false, ApiCategory = "Templates",
            PropertyType = "BooleanProperty", ApiName = "SaveDrawingHeader",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DrawingTemplates\"]/SaveDrawingHeader/*")]
        public virtual bool SaveDrawingHeader { get; set; }

        /// <summary>
        /// Mit dieser Eigenschaft kontrollierst du, ob benutzerspezifischen Eigenschaften mit geändert werden soll.
        /// </summary>
        [ApiProperty(InheritThis = false, ApiCategory = "Templates",
            PropertyType = "BooleanProperty", ApiName = "SaveCustomProps",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DrawingTemplates\"]/SaveCustomProps/*")]
        public virtual bool SaveCustomProps { get; set; }

        // Chooses whether free geometry is carried over with the template, like the other Save
        // flags in the Templates category.
        [ApiProperty(InheritThis = false, ApiCategory = "Templates",
            PropertyType = "BooleanProperty", ApiName = "SaveFreeGeometry",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DrawingTemplates\"]/SaveFreeGeometry/*")]
        public virtual bool SaveFreeGeometry { get; set; }

        /// <summary>
        /// Mit dieser Eigenschaft kontrollierst du, ob Tabellen mit geändert werden soll.
        /// </summary>
        [ApiProperty(InheritThis = false, ApiCategory = "Templates",
            PropertyType = "BooleanProperty", ApiName = "SaveTables",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DrawingTemplates\"]/SaveTables/*")]
        public virtual bool SaveTables { get; set; }
        #endregion

        /// <summary>
        /// Erstellt eine Kopie des Objekts.
        /// </summary>
        /// <returns>Neues Objekt (eine andere Referenz)</returns>
        public abstract object Clone();

        // Subclasses put their defaults here. The base constructor calls it, so an override runs
        // before the subclass constructor body and must not depend on fields that body sets.
        public virtual void Reset()
        {
        }

        // Calling the virtual Reset here means every derived settings object starts from its
        // defaults, whichever constructor path created it.
        public DrawingSettings()
        {
            // This is a virtual call from a constructor. Derived field initializers have already
            // run at this point, but derived constructor bodies have not.
            Reset();
        }
    }
}
