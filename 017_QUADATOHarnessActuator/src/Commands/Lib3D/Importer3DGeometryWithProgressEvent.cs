/*
 * A 3D geometry importer, registered as a singleton, that adds a ProgressMade event to the base
 * importer. Each model-progress or file-progress callback raises ProgressMade with one or more
 * MultiProgressChangeEventArgItem entries. The call reaches the base handler only when
 * ShowProgress is true. SetShowProgress has no effect while an import is running, so the setting
 * stays fixed for the whole enumeration.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.ImportExport;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// An implementation of an importer which raises progress events.
    /// </summary>
    [IoCRegister(typeof(IImport3DWithProgressEvent), LifeDefinition.Singleton)]
    public class Importer3DGeometryWithProgressEvent : Importer3DGeometry, IImport3DWithProgressEvent
    {
        #region Constructor

        /// <summary>
        /// Progress display is off by default, and both file counters start at zero.
        /// </summary>
        public Importer3DGeometryWithProgressEvent()
        {
            _showProgress = false;
            _filesTotal = 0;
            _filesProcessed = 0;
        }

        #endregion Constructor

        #region IImport3D methods

        /// <summary>
        /// This method is based on IImport3D abstraction which provides Import3D component-wise
        /// and here we added the _importStarted flag to disallow user to reset the flag
        /// when import started.
        /// </summary>
        public override IEnumerable<SceneNode> Import3D(IList<string> paths,
            LoadingContext context, Style defaultStyle, Func<ISceneNodeSerializer> getSerializer,
            Func<ISceneNodeSerializer, ISceneLoader> getLoader, bool saveBrep)
        {
            // Because this is an iterator, the flag is set only when enumeration begins, and the
            // finally block clears it when enumeration ends or the enumerator is disposed early.
            _importStarted = true;
            try
            {
                foreach (SceneNode node in base.Import3D(paths, context, defaultStyle, getSerializer, getLoader, saveBrep))
                    yield return node;
            }
            finally
            {
                _importStarted = false;
            }
        }

        protected override void Import_OnModelProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // fire ProgressMade event
            if (ProgressMade != null)
            {
                // A single model-progress item is sent, captioned as current over total, for
                // example "3/10".
                MultiProgressChangeEventArgItem modelProgressArgItem = new MultiProgressChangeEventArgItem()
                {
                    Current = e.Current,
                    Total = e.Total,
                    Caption = $"{e.Current}/{e.Total}",
                    ID = MultiProgressChangeEventArgItem.ProgressItemModel
                };
                MultiProgressChangedEventArgs multiProgressChangedEventArgs =
                    new MultiProgressChangedEventArgs(new MultiProgressChangeEventArgItem[] { modelProgressArgItem }.ToEnumerable());
                ProgressMade(this, multiProgressChangedEventArgs);
            }

            if (ShowProgress)
                base.Import_OnModelProgressChanged(sender, e);
        }

        protected override void OnFileProgressChanged(int filesProcessed, int filesTotal, string filename)
        {
            // The latest file counts are kept in the fields before being reported.
            _filesProcessed = filesProcessed;
            _filesTotal = filesTotal;

            // fire ProgressMade event
            if (ProgressMade != null)
            {
                // The file item has no ID or caption, only the processed and total counts.
                MultiProgressChangeEventArgItem backendItem = new MultiProgressChangeEventArgItem()
                {
                    Current = _filesProcessed,
                    Total = _filesTotal
                };

                // A zeroed model item goes out with every file update, next to the file counts.
                MultiProgressChangeEventArgItem modelProgressArgItem = new MultiProgressChangeEventArgItem()
                {
                    Current = 0,
                    Total = 0,
                    ID = MultiProgressChangeEventArgItem.ProgressItemModel
                };

                MultiProgressChangedEventArgs multiProgressChangedEventArgs =
                    new MultiProgressChangedEventArgs(new MultiProgressChangeEventArgItem[] { backendItem, modelProgressArgItem }.ToEnumerable());
                ProgressMade(this, multiProgressChangedEventArgs);
            }

            if (ShowProgress)
                base.OnFileProgressChanged(filesProcessed, filesTotal, filename);
        }

        #endregion IImport3D methods

        #region IImport3DWithProgressEvent methods

        /// <summary>
        /// It indicates whether the importer raises events when progress changes.
        /// </summary>
        protected override bool ShowProgress
        {
            // Whether the base progress handlers are called, as set through SetShowProgress.
            get { return _showProgress;  }
        }

        public void SetShowProgress(bool showProgress)
        {
            // Requests made during an import are dropped, not queued.
            if (_importStarted)
                return;

            _showProgress = showProgress;
        }

        #endregion

        #region Fields, properties

        private bool  _showProgress;
        /// <summary>
        /// True only while Import3D is being enumerated.
        /// </summary>
        private bool  _importStarted;
        private int   _filesTotal;
        private int   _filesProcessed;

        #endregion Fields, properties

        #region Events

        /// <summary>
        /// This event is raised independently of ShowProgress, whenever it has subscribers.
        /// </summary>
        public event EventHandler<MultiProgressChangedEventArgs>  ProgressMade;

        #endregion
    }
}
