/*
 * Decorable settings item for loops on the nailboard, adding a persisted loop position to the
 * inherited decoration set. The constructor declares a dropped Color field, Init sets defaults
 * after the base, and CloneMe copies the position and a cloned decoration set into another
 * LoopSettings. Decorations resolve their values against IUVPNBCDLoop.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using System;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems
{
    [SerializedClass("LoopSettings")]
    [ApiClass(ApiName = "LoopNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	public class LoopSettings : DecorableSettingsItem
	{
		[Serialized("position")]
		protected LoopPosition _loopPosition;

		public LoopSettings()
		{
            // Registers Color, typed as FlexColor, as a removed field for data that still contains
            // it.
            this.AddRemovedField("Color", typeof(FlexColor));
		}

        public override void Init()
        {
            // Base defaults are set first; this class then places the loop Above.
            base.Init();

            Property property = new Property(PropDefArray.Instance.GetProperty(Core.Props.FLEX_PROPERTY.WIDTH), true);
            property.Set(0.02f);
            property.SetUpStrVal();
            _loopPosition = LoopPosition.Above;
        }

		/// <summary>
		/// Expects item to be a LoopSettings, since the as-cast yields null otherwise. The
		/// decoration set is cloned, not shared, so edits on the copy do not reach this instance.
		/// </summary>
		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			LoopSettings ls = item as LoopSettings;
			base.CloneMe(ls);
			ls.LoopPosition = _loopPosition;
			ls.DecorationSet = _decorationSet.Clone() as DecorationSet;
			return ls;
		}

		public override Type DecorationContextType => typeof (IUVPNBCDLoop);
        
        [ApiProperty(ApiName = "LoopPosition", PropertyType = "ApiLoopPosition", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/LoopPosition/*",
            DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
        [Editable(Name = "pgnRelativePosition", Description = "pgdPosition", Category = "pgcStyleSet")]         
		public LoopPosition LoopPosition
		{
			get
			{
				return _loopPosition;
			}
			set
			{
				_loopPosition = value;
			}
		}
	}
}
