/*
 * Provides a shared base for handle occurrences that get a renderable only when they stand for an
 * assembly coordinate system. LoadGraphics creates the handle through the subclass's
 * CreateRenderable, registers it, passes it to the organizer and marks graphics as loaded. It then
 * goes on with the base loading.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [ApiClass(ApiName = "BaseWsHandle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio)]
    [ApiClass(ApiName = "BaseWdHandle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [Serializable]
    public abstract class OccHandleBase : OccCoordinateSystemBase
    {
        /// <summary>
        /// Handle colour, serialized as "asshclr". Subclasses set it and read it when building
        /// their renderable.
        /// </summary>
        [Serialized("asshclr")]
        protected FlexColor _assemblyHandleColor;

        protected abstract R3DHandleBase CreateRenderable();

        protected OccHandleBase()
        {
        }

        protected OccHandleBase(FlexBaseOrganizer workspace) : base(workspace)
        {
        }

        public override List<IRenderable> LoadGraphics()
        {
            // _graphicLoaded is set after creation, so a second call does not create another
            // handle. Handles that are not assembly coordinate systems go straight to the base
            // loading.
            if (!_graphicLoaded && IsAssemblyCoordinateSystem)
            {
                var handle = CreateRenderable();

                handle.Register();
                _organizer.AddRenderable(this, handle);

                _libID = string.Empty;
                _graphicLoaded = true;
            }

            return base.LoadGraphics();
        }
    }
}
