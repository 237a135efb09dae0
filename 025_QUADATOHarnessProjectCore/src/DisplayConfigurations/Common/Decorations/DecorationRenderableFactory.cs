/*
 * Builds the graphics for an occurrence's decorations. GetDecorationSetRenderable prepares an
 * R2DDecorationSet root on the occurrence, either by emptying an existing one or by creating,
 * registering and attaching a new one. CreateDecoration then turns each Decoration into a text or
 * a library-symbol renderable and adds it under that root. The root is always found again through
 * the occurrence's current renderable, so the two public methods must be called in that order.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using R2DText = QUADATO.Harness.Graphics.Renderables.Lib2D.R2DText;
using TextBrackets = QUADATO.Harness.Graphics.Renderables.Lib2D.TextBrackets;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    public class DecorationRenderableFactory
    {
        private readonly BaseGraphOcc _graphOcc;

        public DecorationRenderableFactory(BaseGraphOcc graphOcc)
        {
            _graphOcc = graphOcc;
        }

        private FlexBaseOrganizer Nailboard => _graphOcc.ParentOrganizer;

        private LibPoolBase LibraryPool => Nailboard.LibraryPool;

        private ControlSceneManager SceneManager => Nailboard.CurrentView.SceneManager;

        public R2DDecorationSet GetDecorationSetRenderable()
        {
            // An existing root is reused rather than replaced; its children are disposed so
            // decorations can be rebuilt from scratch.
            R2DDecorationSet rootDecorationSet = GetDecorationRoot(_graphOcc);

            if (rootDecorationSet != null)
            {
                // ToList takes a snapshot, so the loop does not iterate the live Children
                // collection while each child is disposed.
                rootDecorationSet.Children.ToList().ForEach(ch => { ch.Dispose(); });
                return rootDecorationSet;
            }
            rootDecorationSet = new R2DDecorationSet();
            rootDecorationSet.Register();

            _graphOcc.AddRenderable(rootDecorationSet);
            // Clearing the attached flag before AttachGraphics makes the occurrence attach again
            // so the newly added root becomes part of the current view's scene.
            _graphOcc._graphicsAttached = false;
            _graphOcc.AttachGraphics(Nailboard.CurrentView.Scene);
            
            return rootDecorationSet;
        }


        public IRenderable CreateDecoration(Decoration decoration)
        {
            IRenderable renderable = null;
            switch (decoration.DecorationType)
            {
                // PropertyValue and Statictext share one path; the difference lies in the UVP
                // formula stored on the decoration, not in the renderable type.
                case DecorationType.LibrarySymbol:                  
                    renderable = LoadSymbol(decoration);
                    break;

                case DecorationType.PropertyValue:
                case DecorationType.Statictext:                    
                    renderable = CreateTextRenderable(decoration);
                    break;

                default:
                    // For an unknown type renderable stays null, so the method returns null below
                    // and nothing is added to the root.
                    RedPillMod.FailByPET("CreateDecoration - unknown DecorationType");
                    break;
            }

            // The root must already exist on the occurrence, which GetDecorationSetRenderable
            // ensures; otherwise rootDecorationSet is null when Add is reached.
            R2DDecorationSet rootDecorationSet = GetDecorationRoot(_graphOcc);
            RedPillMod.Assert(renderable != null, "alex.doe", "Occurrence has no Decoration Root");

            if (renderable == null)
            {
                return null;
            }
            // Marks the renderable to pass selection on, then hangs it under the decoration root.
            renderable.TransferSelection = true;
            rootDecorationSet.Add(renderable);
            
            return renderable;
        }

        private IRenderable CreateTextRenderable(Decoration decoration)
        {
            // Only the horizontal part of TextLocation is honoured; the vertical alignment is
            // always forced to Center.
            FlexLocation loc = new FlexLocation(decoration.TextLocation.HLocation, TxtVLocation.Center);
            R2DText text = new R2DText(Point3.Zero, (float)decoration.Rotation, decoration.StaticText, TextBrackets.None, decoration.Font, loc, decoration.Color, true);

            // The static text is the initial content; the uvcText attribute then receives the
            // decoration's UVP formula.
            text.UvcManager.UpdateUvcFormulaByUvcAttribute("uvcText", decoration.UVPFormula);
            return text;
        }


        /// <summary>
        /// Loads the named 2D view of the referenced library part into a fresh R2DRootSymbol. The
        /// entity is fetched with library import enabled before the stream is opened. Returns null,
        /// without opening a stream, when the pool's provider has no storage reader.
        /// </summary>
        private IRenderable LoadSymbol(Decoration decoration)
        {       
            R2DRootSymbol decorationRenderable = new R2DRootSymbol();
            
            ViewReference viewReference = decoration.LibrarySymbol;
            GUIDVer guidVer = viewReference.LibPartID;
            LibEntity libEntity = LibraryPool.GetEntity(guidVer, libraryImport: true);

            IStorageRead libIStorageRead = LibraryPool.LibraryProvider.StorageRead;
            if (libIStorageRead == null) return null; 

            int streamID = libIStorageRead.StorageOpenRead(guidVer);

            RedPillMod.Assert(libEntity != null, "alex.doe"
                , $"Failed to load referenced symbol [{guidVer}:{viewReference.ViewName}]");
        
            // The out value is discarded; the stream opened above is closed right after loading.
            LibPartLoader.LoadEntityGraphics2D(SceneManager, streamID, libIStorageRead, decorationRenderable, true, out _, 
                guidVer.GUID, viewReference.ViewName);

            libIStorageRead.StorageClose(streamID);
            return decorationRenderable;
        }

  
        /// <summary>
        /// Null-safe: yields null when the occurrence is null or its renderable is not an
        /// R2DDecorationSet.
        /// </summary>
        private static R2DDecorationSet GetDecorationRoot(BaseGraphOcc occ) => occ?.GetRenderable() as R2DDecorationSet;

    }
}
