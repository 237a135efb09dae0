using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>A 2D view: drawing order and the helper layers (grip, clip, key points, link lines).</summary>
    public interface IGraphicsControl2D : GraphicsControls.IGraphicsControl
    {
        ZOrderManager ZOrderMng { get; }

        RenderableRoot GripPoints { get; }

        RenderableRoot ClipPoints { get; }

        RenderableRoot KeyPoints { get; }

        RenderableRoot LinkLines { get; }

        Renderables.Lib2D.R2DBackground Background { get; }

        Renderables.Lib2D.R2DGlobalGrid GlobalGrid { get; }

        Renderables.Nailboard.R2DLocalRotateGrid LocalRotateGrid { get; }

        Renderables.Nailboard.R2DLocalShrinkGrid LocalShrinkGrid { get; }

        /// <summary>Shows the grips of <paramref name="rndrs"/> (and only of them) in the grip layer.</summary>
        void RefreshGrips(List<IGrippable> rndrs);

        QUADATO.Harness.Core.HELPER_TYPE HelperType { get; set; }

        event GrphCtrl2DHelperChanged HelperChanged;

        R2DRotateManipulator Rotation2DManipulator { get; }

        R2DScaleManipulator Scale2DManipulator { get; }

        R2DTranslateManipulator Translate2DManipulator { get; }

        Renderables.Nailboard.R2DAnchorShrink AnchorShrink2DManipulator { get; }
    }
}

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>A 3D view: the construction planes and the axis and view cube switches.</summary>
    public interface IGraphicsControl3D : GraphicsControls.IGraphicsControl
    {
        Renderables.Lib3D.R3DCenterPlanes Planes { get; }

        bool PlanesVisible { get; set; }

        bool AxisVisible { get; set; }

        bool CubeVisible { get; set; }

        Renderables.Lib3D.R3DScaleManipulator Scale3DManipulator { get; }

        Renderables.Lib3D.R3DRotateManipulator Rotation3DManipulator { get; }

        Renderables.Lib3D.R3DTranslateManipulator Translate3DManipulator { get; }

        Renderables.Lib3D.R3DSimpleFoldManipulator SimpleFold3DManipulator { get; }
    }
}

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>A 3D view of a library part: the part it shows.</summary>
    public interface IGraphicsControl3DLib : IGraphicsControl3D
    {
        QUADATO.Harness.Core.LibEntities.LibEntity Entity { get; set; }
    }

    /// <summary>A view that draws the preview of a 3D import (its scene).</summary>
    public interface IGraphicsControlForImport3DPreview
    {
        SceneNode SceneNode { get; }
    }
}
