/*
 * Setting item for splice points, serialized as spliceptssi. It uses IUVPNBSplice as its
 * decoration context type on top of DecorablePathControlPointSettingItem.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [Serializable]
    [SerializedClass("spliceptssi")]
    public class SplicePointSettingItem : DecorablePathControlPointSettingItem
    {

        #region EXTERNAL METHODS

        /// <summary>
        /// Overridden only to attach an Editable attribute with drawing-color names to Color. Get
        /// and set both go straight to base.Color, so any rule the base applies still holds.
        /// </summary>
        [Editable(Name = "pgnDrawingColor", Description = "pgdDrawingColor", Category = "pgcStyleSet")]
        public override FlexColor Color
        {
            get
            {
                return base.Color;
            }

            set
            {
                base.Color = value;
            }
        }
        #endregion

        public SplicePointSettingItem() : base()
        {
            ;
        }

        /// <summary>
        /// DecorationContextType
        /// </summary>
        public override Type DecorationContextType
        {
            get
            {
                return typeof(IUVPNBSplice);
            }
        }
    }
}
