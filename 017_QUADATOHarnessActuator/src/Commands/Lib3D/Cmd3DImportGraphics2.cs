/*
 * Imports 3D files into the scene as one undoable command. DoExchange gets an importer from the
 * IoC container and walks the imported nodes one at a time. For each node it registers and
 * finishes it, adds its renderable under the parent node and records it in _undoList. Undo and
 * Redo remove or re-add exactly those renderables. Dispose frees them only when the command ends
 * in the undone state.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DImportGraphics2 : CmdImportBase
    {
        /// <summary>
        /// Renderables added by the last DoExchange, in import order. The list is cleared at the
        /// start of each exchange so older entries are not kept.
        /// </summary>
        protected List<IRenderable> _undoList = new List<IRenderable>();

        /// <summary>
        /// Both constructors set this to true. It is passed to the importer before any file is
        /// read.
        /// </summary>
        protected bool _showProgressBar;

        public Cmd3DImportGraphics2(IGraphicsControl graphicsControl) : base(graphicsControl)
        {
            InitializeFields();
        }

        public Cmd3DImportGraphics2(IGraphicsControl graphicsControl, String fileName) : base(graphicsControl, fileName)
        {
            InitializeFields();
            _UndoName = "Import";
        }

        public override void Dispose()
        {
            if (_unDone)
            {
                // After Undo these renderables are no longer under the parent node, so they are
                // disposed here. Otherwise only the list is cleared.
                _undoList.ForEach(br => br.Dispose());
            }

            _undoList.Clear();
            base.Dispose();
        }

        void InitializeFields()
        {
            _showProgressBar = true;
        }

        protected override string InitialDirectory
        {
            get { return Settings.Common.Path_3DImport; }
            set { Settings.Common.Path_3DImport = value; }
        }

        protected override string[] SupportedExtensions => QUADATO.Harness.Core.Exchange.ExchangeManager.Import3DExtensions;

        public bool ShowProgressBar
        {
            get { return _showProgressBar; }
            set { _showProgressBar = value; }
        }

        protected override ExchangeResult DoExchange(string[] filenames)
        {
            _undoList.Clear();

            IImport3DWithProgressEvent import = SimpleIoCContainer.GetInstance<IImport3DWithProgressEvent>();
            import.SetShowProgress(ShowProgressBar);

            // The using disposes the enumerator even if a step throws, so the importer's iterator
            // cleanup still runs. Each file is handled as soon as it is produced, so the scene
            // fills in while later files are still being read.
            using (var enumerator = Importer3D.ImportFiles(filenames, import, _graphicsControl.LoadingContext, (_graphicsControl as GraphicsControl_New)?.GetDefaultStyle()).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ImportedSceneNode importedNode = enumerator.Current;

                    Log.StartDebugTaskGroup("Cmd3DImportGraphics - adding to scene...");

                    importedNode.RegisterRenderables();

                    importedNode.Finish();

                    _parentNode.Add(importedNode.Renderable);

                    // With rendering on, the view is redrawn and fitted after every file, not once
                    // at the end.
                    if (_render)
                    {
                        _graphicsControl.Render();
                        _graphicsControl.Fit();
                    }

                    Log.EndDebugTaskGroup();

                    _undoList.Add(importedNode.Renderable);
                }
            }

            // This is read after the enumeration has run to its end, so it holds the importer's
            // final status.
            return import.OperationResult;
        }

        public override void Undo()
        {
            base.Undo();

            foreach (IRenderable br in _undoList)
            {
                _parentNode.Remove(br);
            }

            if (_render)
            {
                _graphicsControl.Render();
            }
        }

        public override void Redo()
        {
            base.Redo();

            foreach (IRenderable br in _undoList)
            {
                _parentNode.Add(br);
            }

            if (_render) {

                _graphicsControl.Render();
            }
        }
    }
}
