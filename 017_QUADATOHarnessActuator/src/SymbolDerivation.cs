using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.Core.Exchange;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator
{
    /// <summary>
    /// Collects scene nodes, exports them to a temporary STEP file and projects them with hidden
    /// line removal into a 2D symbol.
    /// </summary>
    public class SymbolDerivation : IDisposable
    {
        readonly IList<SceneNode> _nodes;
        HLRProjector _projector;
        #region .ctors
        public SymbolDerivation()
        {
            _nodes = new List<SceneNode>();
            _projector = new HLRProjector();
        }

        #endregion
        #region methods

        /// <summary>
        /// Add node for ssystem into set of created nodes
        /// </summary>
        /// <param name="node"></param>
        public void Add(SceneNode node)
        {
            if (node == null)
            {
                return;
            }
            //test if is already included
            bool existed = false;
            // A node already covered by a stored node or one of its subnodes is not added again.
            foreach (var item in _nodes)
            {
                if (item.AllSubNodesWithThis().Any(child => child.ID == node.ID))
                {
                    existed = true;
                }
                if (existed)
                {
                    break;
                }
            }
            if (!existed)
            {
                //including potential subnodes
                foreach (var subNode in node.AllSubNodesWithThis())
                {
                    for (int nidx = 0;nidx <  _nodes.Count;nidx++)
                    {
                        //test if there are some subnodes in stored list
                        if (subNode.ID == _nodes[nidx].ID)
                        {
                            _nodes.RemoveAt(nidx);
                            break;
                        }
                    }
                }
                _nodes.Add(node);
            }
        }
        /// <summary>
        /// Add nodes from selectset into set of created nodes
        /// </summary>
        /// <param name="selectSet"></param>
        public void Add(SelectionSet selectSet)
        {
            // A null selection adds nothing; each item is expected to be a renderable with a node.
            if(selectSet == null)
            {
                return;
            }
            foreach (var item in selectSet)
            {
                Add((item as BaseRenderable_New).Node);
            }
        }

        /// <summary>
        /// Remove node from selected list
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            if (index >= 0 && index < _nodes.Count)
            {
                _nodes.RemoveAt(index);
            }
        }
        /// <summary>
        /// load contained nodes into projector as STEP3D geometry
        /// </summary>
        /// <param name="tmpFileName">Name of file to store translation (this file shoudl be destroyed upon end of projection)</param>
        public bool Initialize( string tmpFileName)
        {
            // An empty set produces no STEP file and returns false.
            if (_nodes.IsEmpty())
            {
                return false;
            }
            string tmpname = FlexIOBase.BuildPath(FlexIOBase.GetPublicUsrHpDTempDir(), tmpFileName);
            //save into STEP file
            if (!SaveObjectsToStep(tmpname + ".stp"))
            {
                return false;
            }
            //load to projector
            bool result = _projector.LoadSTEP(tmpname + ".stp");
            FlexIOBase.DeleteFile(tmpname + ".stp");
            return result;
        }
        /// <summary>
        /// Main projection method - Project every stored node into symbol based on input camera
        /// </summary>
        /// <param name="camera"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        [HandleProcessCorruptedStateExceptions]
        public R2DGroup Project(CameraBase camera, SymbolDerivationSettings settings )
        {
            try
            {
                return _projector.ComputeProjection(camera, settings);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Safe to call twice; the projector is disposed once and then cleared.
        /// </summary>
        public void Dispose()
        {
            if (_projector != null)
            {
                _projector.Dispose();
                _projector = null;
            }
        }
        private bool SaveObjectsToStep(string filename)
        {
            //get STEP exporter
            IExport3D exp = Common.IoC.SimpleIoCContainer.GetInstance<IExport3D>();
            //save STEP file
            var stepnodes = _nodes.Select(node => new ExportRenderableNode(node, true));
            //export node into temporal solid file
            return exp.Export3D(filename, "Scene", stepnodes, LoggerType.WinForm);
        }
        #endregion
    }
}
