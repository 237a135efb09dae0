/*
 * Holds the persisted and API-exposed options for cable drawings: preview layout, which template
 * parts are saved, text font, translation dictionary and a style flag. The constructor and Reset
 * set the defaults, and Clone builds a new instance by assigning each setting.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Reflection;
using QUADATO.Harness.CodeGenAttributes;
using static QUADATO.Harness.CodeGenAttributes.ApiAttribute;

namespace QUADATO.Harness.Core.Settings
{
	[Serializable]
	[Obfuscation]
	[SerializedClass("cdsett")]
	[ApiClass(ApiName = "CableDrawingSettings", DocumentSelection = DocumentSelectionFlags.Project)]
	public class CableDrawingSettings : DrawingSettings
    {
        /// <summary>
        /// The Settings attribute gives a name key and a backslash-separated category path under
        /// which the option is grouped.
        /// </summary>
        [Settings(Name = "pgnPreviewLayout", Category = "pgcCableDrawing\\Preview")]
        [Serialized("PreviewCDLayout")]
        public override CommonSettings.Preview2DMode PreviewLayout { get; set; }

        [Settings(Name = "pgnSaveDF",
            Category = "pgcCableDrawing\\Template",
            UnitClass = UNIT_CLASS.NONE)]
        [Serialized("SaveDrawingFrame")]
        public override bool SaveDrawingFrame { get; set; }

        [Settings(Name = "pgnSaveDH",
            Category = "pgcCableDrawing\\Template",
            UnitClass = UNIT_CLASS.NONE)]
        [Serialized("SaveDrawingHeader")]
        public override bool SaveDrawingHeader { get; set; }

        [Settings(Name = "pgnSaveCustomProps",
            Category = "pgcCableDrawing\\Template",
            UnitClass = UNIT_CLASS.NONE)]
        [Serialized("SaveCustomProps")]
        public override bool SaveCustomProps { get; set; }

        [Settings(Name = "pgnSaveFreeGeometry",
            Category = "pgcCableDrawing\\Template",
            UnitClass = UNIT_CLASS.NONE)]
        [Serialized("SaveFreeGeometry")]
        public override bool SaveFreeGeometry { get; set; }

        [Settings(Name = "pgnSaveTables",
            Category = "pgcCableDrawing\\Template",
            UnitClass = UNIT_CLASS.NONE)]
        [Serialized("SaveTables")]
        public override bool SaveTables { get; set; }

        /* Text settings*/
        [Serialized("DefText")]
        public FlexFont DefaultTextFont2D;

        /// <summary>
        /// The editor is named by an assembly-qualified type string, and the API exposes the
        /// property as read-only.
        /// </summary>
        [Settings(Name = "pgnTranslationDictionary",
            Category = "pgcCableDrawing\\Texts",
            Editor = "QUADATO.Harness.AppCore.Settings.TranslationSelector, QUADATO.Harness.AppCore")]
        [Serialized("TranslationDictionary")]
        [ApiProperty(ApiCategory = "Texts", PropertyType = "ApiTransDictionarySetting", ApiName = "TranslationDictionary", DocumentationFile = "../Documentation/docsSettings.xml", DocumentationPath = "docs/members[@name=\"CDTexts\"]/TranslationDictionary/*", IsReadOnly = true)]
		public TransDictinarySetting TranslationDictionary;
        
        [Serialized("CDStyle")]
        public bool CableDrawingStyleIsStandard;

		/// <summary>
		/// Reset is virtual, so a derived class's override runs here.
		/// </summary>
		public CableDrawingSettings()
		{
			Reset();
		}

		/// <summary>
		/// Each field is assigned across, so reference-type settings such as the dictionary and the
		/// font end up referring to the same objects as the source.
		/// </summary>
		public override object Clone()
		{
			return new CableDrawingSettings
			{
			    PreviewLayout = PreviewLayout,
			    TranslationDictionary = TranslationDictionary,
                SaveDrawingFrame = SaveDrawingFrame,
                SaveDrawingHeader = SaveDrawingHeader,
                SaveCustomProps = SaveCustomProps,
                SaveFreeGeometry = SaveFreeGeometry,
                SaveTables = SaveTables,
                DefaultTextFont2D = DefaultTextFont2D,
                CableDrawingStyleIsStandard = CableDrawingStyleIsStandard
            };
		}

        /// <summary>
        /// Only these settings are restored; DefaultTextFont2D and CableDrawingStyleIsStandard keep
        /// their current values.
        /// </summary>
        public override void Reset()
        {
            PreviewLayout = CommonSettings.Preview2DMode.FitToAllEntities;
            TranslationDictionary = new TransDictinarySetting();
            SaveDrawingFrame = true;
            SaveDrawingHeader = true;
            SaveCustomProps = false;
            SaveFreeGeometry = true;
            SaveTables = true;
        }
    }
}
