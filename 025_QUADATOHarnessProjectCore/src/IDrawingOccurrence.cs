/*
 * Root contract for objects on drawings. Each links to a derived-drawing representative and a
 * derivation root, reports whether it is organized by layers, and holds a layer ID it can assign
 * itself. It also supplies a link line position, modify signal data and its layer renderables.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Root instance to all objects on DRAWINGS
    /// </summary>
    public interface IDrawingOccurrence : IOccurrence
	{
        IDerivedDrawingOccurrence GetDerivedDrawingRepresentative();

        bool IsOrganizedByLayers { get; }
        string LayerId { get; set; }

        void AssignLayer();

        /// <summary>
        /// An overload of AssignLayer that takes a ZOrderManager, alongside the parameterless one
        /// above.
        /// </summary>
        void AssignLayer(ZOrderManager zorderManager);
		 /// <summary>
		 /// Takes an init flag and untyped data and returns object, so callers must know the
		 /// concrete payload type.
		 /// </summary>
		 object GetModifySignalData(bool init, object data);

        Point3 GetLinkLinePosition();
        
        IDrawingDerivationRoot GetDerivationRootOccurrence();

        IEnumerable<BaseTransform2DLayerRenderable> GetLayerRenderables();
    }
}
