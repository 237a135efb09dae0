using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Import base
    /// </summary>
    /// <seealso cref="QUADATO.Harness.Actuator.Commands.Designer.BaseCommands.CmdD3DCreateOccRecordable" />
    public abstract class CmdD3DImportBaseR : CmdD3DCreateOccRecordable, ICommandExchange
    {
        #region protected fields
        /// <summary>
        /// The is cancelled
        /// </summary>
        protected bool _isCancelled;

        /// <summary>
        /// The file
        /// </summary>
        protected string _file;
        #endregion

        #region public properties
        /// <summary>
        /// Gets points to picture
        /// </summary>
        /// <value>
        /// The file name.
        /// </value>
        public abstract string CsdBrowse { get; }

        /// <summary>
        /// Gets and Sets the initial directory into Importject or Exportject
        /// </summary>
        /// <value>
        /// The initial directory.
        /// </value>
        protected abstract string InitialDirectory { get; set; }

        /// <summary>
        /// Gets the file
        /// </summary>
        /// <value>
        /// The file name.
        /// </value>
        public string FileName { get { return _file; } }

        /// <summary>
        /// Gets whether the last execution was successfull
        /// </summary>
        /// <value>
        ///   <c>true</c> if successfull; otherwise, <c>false</c>.
        /// </value>
        public bool Successfull { get; protected set; }
        #endregion

        #region protected abstract methods
        /// <summary>
        /// Gets the file path request args.
        /// </summary>
        /// <returns></returns>
        protected abstract FilePathRequest.Args GetFilePathRequestArgs();
        #endregion

        #region protected constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportBaseR"/> class.
        /// </summary>
        protected CmdD3DImportBaseR()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportBaseR"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        protected CmdD3DImportBaseR(FlexBaseOrganizer organizer) : base(organizer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportBaseR"/> class.
        /// </summary>
        /// <param name="organizer"></param>
        /// <param name="path"></param>
        protected CmdD3DImportBaseR(FlexBaseOrganizer organizer, string path) : base(organizer)
        {
            // A path given here becomes the default answer for the file request, so a replayed or
            // scripted import can skip the browse dialog.
            _file = path;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Creates the data requests.
        /// </summary>
        /// <returns>all requests needed</returns>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Subclasses may return null args; the request is then built without an initial
            // directory.
            var args = GetFilePathRequestArgs();
            if (args != null)
            {
                args.InitialDirectory = InitialDirectory;
            }
            // The callback runs once a path is chosen: it stores the path, remembers its folder
            // for the next browse, and only then creates the occurrence, so the occurrence can
            // take its name from the file.
            yield return new FilePathRequest(this, "ExchangeFile", f =>
            {
                _file = f;
                InitialDirectory = FlexIOBase.GetParentPath(f);
                RequiresWaitCursor = RequiresWaitCursor;
                EstablishOccurrence();
            }, args)
            {
                // An empty or null path leaves the request without a default, so the user must
                // browse.
                DefaultValue = _file.IsNullOrEmpty() ? null : new FilePathData(_file),
                DescriptionLRSKey = CsdBrowse
            };
        }
        #endregion

        #region public methods
        /// <summary>
        /// Finishes this instance.
        /// </summary>
        public override void Finish()
        {
            Successfull = true;
            base.Finish();
        }

        /// <summary>
        /// Breaks this instance.
        /// </summary>
        public override void Break()
        {
            // Break also marks the run as successful, so callers cannot tell a break from a finish
            // through this flag.
            Successfull = true;
            base.Break();
        }

        /// <summary>
        /// Befores the load attach.
        /// </summary>
        protected override void BeforeLoadAttach()
        {
            // The occurrence is renamed to the bare file name before attaching, so
            // "C:\pics\logo.png" gives the name "logo".
            _occs.Occurrence.Name = FlexIOBase.GetFileNameWithoutExt(_file);
            base.BeforeLoadAttach();
        }

        /// <summary>
        /// Fills the clone.
        /// </summary>
        /// <param name="brc">The BRC.</param>
        /// <returns></returns>
        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            // A clone of another command type keeps its own path; only import commands inherit
            // this one's file.
            var cmd = brc as CmdD3DImportBaseR;
            if (cmd != null)
            {
                cmd._file = FileName;
            }
            return base.FillClone(brc);
        }
        #endregion
    }
}
