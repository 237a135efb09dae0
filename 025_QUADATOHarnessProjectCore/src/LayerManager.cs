/*
 * Manages one drawing's layers, where a layer's position in the list is its z-order index and
 * position 0 is the top. The default layer is stored as an index, so every remove or move first
 * takes a reference to it and then finds it again to keep the index correct. Operations that can
 * fail return false and record a private error code, which ShowCurrentError later displays.
 * Removing or moving a layer sets the dirty flag; ReorderLayers then pushes the new indices and
 * each layer's visibility and selectability onto the occurrences' renderables through the
 * ZOrderManager and clears the flag. Occurrences are matched to layers by layer type, using a
 * classifier chosen by the nailboard or cable drawing environment.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.ProjectCore
{
    [Serializable]
    [SerializedClass("layerman")]
    public class LayerManager
    {
        [NonSerializedEvent]
        public event LayersChangedHandler LayersChanged;

        [SerializedClass("layermanenv")]
        public enum DrawingEnvironment
        {
            Nailboard,
            CableDrawing
        }

        /// <summary>
        /// Error codes recorded by the operations below; ShowCurrentError displays the name of the
        /// current code, not a localized text.
        /// </summary>
        private enum ErrorDescription
        {
            OK,
            errlmAddExceeded,
            errlmSelectNonExistent,
            errlmRemoveDefault,
            errlmRemoveLast,
            errlmIsTopLayer,
            errlmIsBottomLayer,
            errlmReorderFailed,
            errlmNoLayerTypeAvailable
        }

        /// <summary>
        /// AddLayer refuses to add a layer once the list holds this many layers.
        /// </summary>
        private const int MAX_LAYER = 150;

        [NonSerialized]
        private ErrorDescription _errDesc;
        [NonSerialized]        
        private ZOrderManager _zorderMan;

        [Serialized("layers")]
        private LayerList _layers;
        [Serialized("def")]
        private int _default;
        [Serialized("dirty")]
        private bool _dirty;

        protected DrawingEnvironment _environment;

        public LayerManager()
        {
            this._layers = new LayerList();
            // Every manager starts with one layer, which becomes the default at index 0, so the
            // list is never empty after construction.
            var defaultLayer = this._layers.AddEmptyItem();
            this.DefaultLayer = defaultLayer;
            this._errDesc = ErrorDescription.OK;
            this._dirty = false;
        }

        public LayerManager(Flex2DDrawingData master) : this()
        {
            this.SetEnvironment(master);
        }

        public void Dispose()
        {
            // Only the z-order manager is disposed; the layers and event subscribers are left as
            // they are.
            if(_zorderMan != null)
            {
                _zorderMan.Dispose();
            }
        }

        #region Public properties

        public ZOrderManager ZOrderMan
        {
            get => this._zorderMan;
            set => this._zorderMan = value;
        }

        public LayerList Layers => this._layers;

        public int LayersCount => this._layers.Count;

        public Layer DefaultLayer
        {
            get
            {
                // An index outside the list, such as -1, yields null instead of throwing.
                if(_default >= 0 && _default < _layers.Count)
                {
                    return _layers[_default];
                }
                return null;
            }
            set
            {
                // The layer is looked up by reference, and a layer not in the list leaves the
                // index at -1; RemoveLayer and the Send methods rely on this lookup to follow the
                // default layer after indices shift.
                this._default = -1;
                for (int i = 0; i < _layers.Count; i++)
                {
                    if(_layers[i] == value)
                    {
                        _default = i;
                        break;
                    }
                }
            }
        }

        public int DefaultLayerIndex
        {
            get => this._default;
            set
            {
                // Out-of-range values keep the previous default and only record
                // errlmSelectNonExistent.
                if (value >= 0 && value < _layers.Count)
                {
                    this._default = value;
                    return;
                }
                this._errDesc = ErrorDescription.errlmSelectNonExistent;
            }
        }

        public bool Dirty
        {
            get => this._dirty;
            set => this._dirty = value;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Sets current environment depending on passed object.
        /// </summary>
        /// <param name="master">object representing drawing (nailboard or cable drawing) data</param>
        public void SetEnvironment(Flex2DDrawingData master)
        {
            // A null drawing and any drawing that is not FlexCableDrawingData both select the
            // nailboard environment.
            if(master == null)
            {
                this._environment = DrawingEnvironment.Nailboard;
                return;
            }
            if(master is FlexCableDrawingData)
            {
                this._environment = DrawingEnvironment.CableDrawing;
                return;
            }
            this._environment = DrawingEnvironment.Nailboard;
        }

        /// <summary>
        /// Adds layer with default options
        /// </summary>
        public bool AddLayer()
        {
            this._errDesc = ErrorDescription.OK;
            // A new layer goes to the end of the list, which is the bottom of the z-order; adding
            // does not set the dirty flag, because existing indices do not change.
            if (_layers.Count < MAX_LAYER)
            {
               _layers.AddEmptyItem();
                this.OnLayersChanged();
                return true;
            }
            else
            {
                _errDesc = ErrorDescription.errlmAddExceeded;
                return false;
            }
        }

        /// <summary>
        /// Removes layer with passed index.
        /// Cannot remove the last layer and the default one.
        /// </summary>
        /// <param name="layerIndex">index of the layer to be removed</param>
        public bool RemoveLayer(int layerIndex)
        {
            this._errDesc = ErrorDescription.OK;
            if (layerIndex >= 0 && layerIndex < this._layers.Count)
            {
                // Both the last remaining layer and the default layer are protected, so a manager
                // always keeps at least one layer and a valid default.
                if (_layers.Count > 1)
                {
                    if (layerIndex != this._default)
                    {
                        // Removing a layer in front of the default shifts the default down by one,
                        // e.g. with [A,B,C] and default C at index 2, removing index 0 gives
                        // [B,C], and reassigning the saved reference sets the index to 1.
                        Layer defTemp = this.DefaultLayer;
                        _layers.RemoveAt(layerIndex);
                        this.DefaultLayer = defTemp;
                        this.OnLayersChanged();
                        this._dirty = true;
                        return true;
                    }
                    else
                    {
                        this._errDesc = ErrorDescription.errlmRemoveDefault;
                    }
                }
                else
                {
                    this._errDesc = ErrorDescription.errlmRemoveLast;
                }
            }
            else
            {
                this._errDesc = ErrorDescription.errlmSelectNonExistent;
            }
            return false;
        }

        /// <summary>
        /// Moves selected layer one step up if possible
        /// </summary>
        /// <param name="layerIndex">index of the selected layer</param>
        public bool SendForward(int layerIndex)
        {
            if (layerIndex >= 0 && layerIndex < this._layers.Count)
            {
                // Index 0 is already the top layer; any other index moves up one position, e.g.
                // index 2 moves to 1 and the layer that was there drops to 2.
                if (layerIndex != 0)
                {
                    // The default layer is saved and reassigned because it may be the moved layer
                    // or the one it swaps with.
                    Layer defTemp = this.DefaultLayer;
                    Layer layerToInsert = this._layers[layerIndex];
                    this._layers.RemoveAt(layerIndex);
                    this._layers.Insert(layerIndex - 1, layerToInsert);
                    this.DefaultLayer = defTemp;
                    this.OnLayersChanged();
                    this._dirty = true;
                    this._errDesc = ErrorDescription.OK;
                    return true;
                }
                else
                {
                    this._errDesc = ErrorDescription.errlmIsTopLayer;
                }
            }
            else
            {
                this._errDesc = ErrorDescription.errlmSelectNonExistent;
            }
            return false;
        }

        /// <summary>
        /// Moves selected layer one step down if possible
        /// </summary>
        /// <param name="layerIndex">index of the selected layer</param>
        public bool SendBackward(int layerIndex)
        {
            if (layerIndex >= 0 && layerIndex < this._layers.Count)
            {
                // The last index is the bottom layer; otherwise the layer swaps places with the
                // one below it, e.g. index 1 moves to 2.
                if (layerIndex != this._layers.Count - 1)
                {
                    Layer defTemp = this.DefaultLayer;
                    Layer layerToInsert = this._layers[layerIndex];
                    this._layers.RemoveAt(layerIndex);
                    this._layers.Insert(layerIndex + 1, layerToInsert);
                    this.DefaultLayer = defTemp;
                    this.OnLayersChanged();
                    this._dirty = true;
                    this._errDesc = ErrorDescription.OK;
                    return true;
                }
                else
                {
                    this._errDesc = ErrorDescription.errlmIsBottomLayer;
                }
            }
            else
            {
                this._errDesc = ErrorDescription.errlmSelectNonExistent;
            }
            return false;
        }

        /// <summary>
        /// Reorders drawing items as their layer were reordered.
        /// </summary>
        public void ReorderLayers(List<BaseOccurrence> occs)
        {
            if(this._dirty)
            {
                // Maps each layer ID to its current list position, which is the new z-order index.
                Dictionary<string, int> layerHash = new Dictionary<string, int>();
                for (int i = 0; i < this._layers.Count; i++)
                {
                    layerHash.Add(this._layers[i].ID, i);
                }
                int layerZOrderIndex;
                foreach (BaseOccurrence occurrence in occs)
                {
                    IDrawingOccurrence occ;
                    // Only drawing occurrences that are organized by layers are updated; all other
                    // occurrences are skipped.
                    if (occurrence is IDrawingOccurrence && (occ = occurrence as IDrawingOccurrence).IsOrganizedByLayers)
                    {
                        if (layerHash.ContainsKey(occ.LayerId))
                        {
                            layerZOrderIndex = layerHash[occ.LayerId];
                            this.UpdateOccByLayer(this._layers[layerZOrderIndex], layerZOrderIndex, occ);
                        }
                        else
                        {
                            // An occurrence whose layer no longer exists, such as one from a
                            // removed layer, is moved to the default layer's ID; its visibility
                            // and renderables are not updated in this pass.
                            occ.LayerId = this.DefaultLayer.ID;
                        }
                    }
                }
            }
            // The flag is cleared even when nothing was dirty, so a second call in a row does
            // nothing.
            this._dirty = false;
        }

        /// <summary>
        /// Gets the layer with passed ID
        /// </summary>
        /// <param name="layerId">ID of the layer to be recognized</param>
        /// <returns><c>Layer</c> object with passed ID</returns>
        public Layer GetLayer(string layerId)
        {
            // Linear search by ID; returns null when no layer matches, and the callers fall back
            // to the default layer.
            for (int i = 0; i < this._layers.Count; i++)
            {
                if (this._layers[i].ID == layerId)
                {
                    return this._layers[i];
                }
            }
            return null;
        }
        
        /// <summary>
        /// Finds the layer occurrence belongs to.
        /// </summary>
        /// <param name="occ">occurrence which layer needs to be found</param>
        /// <returns>layer the occurrence belongs to, if corresponding layer is found,
        /// otherwise the default layer is returned</returns>
        public Layer GetLayerByOcc(IDrawingOccurrence occ)
        {
            // oltEntity2D is the starting value; in the cable drawing it is used as-is when the
            // occurrence is not organized by layers.
            LayerTypes? layerType = LayerTypes.oltEntity2D;

            if (_environment == DrawingEnvironment.CableDrawing)
            {
                if (occ.IsOrganizedByLayers)
                {
                    layerType = this.GetCableDrawingLayerType(occ);
                }                
            }
            else
            {
                layerType = this.GetNailboardLayerType(occ);
            }
            // The first layer, in list order, whose type list contains the type wins; an
            // unclassified occurrence (null type) or a type no layer claims falls back to the
            // default layer.
            if (layerType != null)
            {
                foreach (Layer layer in _layers)
                {
                    if (layer.OccLayerTypes.ContainsType(layerType.Value))
                    {
                        return layer;
                    }
                }
            }            
            return DefaultLayer;
        }

        /// <summary>
        /// Changes position of the occurrence's renderables in Z-Order
        /// to put items that belong to the different layer
        /// </summary>
        /// <param name="value">ID of the new layer</param>
        /// <param name="occN">occurrence which layer is to be changed</param>
        public void ChangeRndrLayer(string value, IDrawingOccurrence occN)
        {
            // If value is not the ID of an existing layer, both the layer and its z-order index
            // fall back to the default layer.
            Layer layer = this.GetLayer(value) ?? this.DefaultLayer;
            // GetZOrderLayerIndex also falls back to the default index for an unknown ID, so this
            // index always matches the layer chosen above.
            int layerZOrderIndex = GetZOrderLayerIndex(value);
            occN.Visible = layer.Visibility;
            occN.VisibleByUser = layer.Visibility;
            occN.Selectable = layer.Selectability;
            foreach (BaseTransform2DLayerRenderable baseTransformLayerRenderable in occN.GetLayerRenderables())
            {
                if (baseTransformLayerRenderable != null)
                {
                    // A renderable is moved when its index differs, or when the z-order manager
                    // reports that its current position is not valid even though the index
                    // matches; null entries are skipped.
                    if (baseTransformLayerRenderable.Layer != layerZOrderIndex || !_zorderMan.CheckZOrder(baseTransformLayerRenderable))
                    {
                        baseTransformLayerRenderable.Layer = layerZOrderIndex;
                        _zorderMan.SetZOrder(baseTransformLayerRenderable);
                    }                    
                }
            }
        }

        /// <summary>
        /// Copies z-order of the source occurrence's first renderable to the target one
        /// </summary>
        /// <param name="sourceOcc">occurrence whose renderable's Z-Order position is getting copied</param>
        /// <param name="targetRndr">target renderable that shold get rederable's Z-Order position</param>
        public void CopyRndrLayer(IDrawingOccurrence sourceOcc, BaseTransform2DLayerRenderable targetRndr)
        {
            // Only the first renderable of the source is used; if it has none, the target is left
            // unchanged.
            foreach(BaseTransform2DLayerRenderable rndr in sourceOcc.GetLayerRenderables())
            {
                targetRndr.Layer = rndr.Layer;
                _zorderMan.CopyZOrder(rndr, targetRndr);
                break;
            }            
        }

        /// <summary>
        /// Gets list of layer types that are free to associate with any layer
        /// </summary>
        /// <returns>list of layer types that are free to associate with any layer</returns>
        public OccLayerTypeList GetAvailableTypes()
        {
            OccLayerTypeList allTypes = new OccLayerTypeList();
            // Starts from every type of the current environment and removes each type that any
            // layer already uses, e.g. environment types [X,Y,Z] with Y in use leaves [X,Z].
            allTypes.FillWithTypes(this._environment);
            OccLayerTypeList usedTypes = new OccLayerTypeList();
            foreach (Layer layer in this._layers)
            {
                usedTypes.AddRange(layer.OccLayerTypes);
            }
            // The loop runs backwards so that RemoveAt does not shift entries that have not been
            // checked yet.
            for (int i = allTypes.Count - 1; i >= 0; i--)
            {
                foreach (LayerTypes usedType in usedTypes)
                {
                    if (usedType == allTypes[i])
                    {
                        allTypes.RemoveAt(i);
                        break;
                    }
                }
            }
            return allTypes;
        }

        /// <summary>
        /// Checks if any occurrences layer type is still free to associate with any layer
        /// </summary>
        /// <returns><c>true</c> if there is a free occurrence layer type, <c>false</c> otherwise</returns>
        public bool IsAnyTypeAvailbale()
        {
            bool isAnyTypeExists = false;
            // The error code is recorded only when no type is free; success leaves any earlier
            // error code in place.
            if (this.GetAvailableTypes().Count != 0)
            {
                isAnyTypeExists = true;
            }
            else
            {
                this._errDesc = ErrorDescription.errlmNoLayerTypeAvailable;
            }
            return isAnyTypeExists;
        }

        /// <summary>
        /// Checks if any occurrences layer type is available or there are types
        /// that are associated with passed layer
        /// </summary>
        /// <returns><c>true</c> if there is an occurrences layer type that are associated
        /// with passed layer or occurrence layer type is still free to associate with any layer,
        /// <c>false</c> otherwise</returns>
        public bool IsAnyTypeAvailbale(int layerIndex)
        {
            bool isAnyTypeExists = false;
            if (layerIndex >= 0 && layerIndex < this._layers.Count)
            {
                // A layer that already has types counts as available even when no free type
                // remains, because its own types can still be edited.
                if (this._layers[layerIndex].OccLayerTypes.Count != 0 ||
                    this.GetAvailableTypes().Count != 0)
                {
                    isAnyTypeExists = true;
                }
                else
                {
                    this._errDesc = ErrorDescription.errlmNoLayerTypeAvailable;
                }
            }
            else
            {
                this._errDesc = ErrorDescription.errlmSelectNonExistent;
            }
            return isAnyTypeExists;
        }

        /// <summary>
        /// Shows message window corresponding to the occured error.
        /// </summary>
        public void ShowCurrentError()
        {
            // No message is shown while the last recorded state is OK.
            if (this._errDesc != ErrorDescription.OK)
            {
                FlexMessageBox.Error("Nailboard", this._errDesc.ToString());
            }
        }

        /// <summary>
        /// Returns a copy of Layer manager in current state
        /// </summary>
        /// <returns>a copy of Layer manager in current state</returns>
        public LayerManager Clone()
        {
            // The constructor first creates a fresh default layer, which the initializer then
            // replaces with a deep copy of this list; the z-order manager and event subscribers
            // are not carried over.
            return new LayerManager()
            {
                _layers = this._layers.Clone(),
                _default = this._default,
                _dirty = this._dirty,
                _environment = this._environment
            };
        }

        /// <summary>
        /// Copies states of passed <c>LayerManager</c>
        /// </summary>
        public void CopyFrom(LayerManager layerMan)
        {
            // The list instance itself is taken over, not copied, so later changes through either
            // manager show in both; the environment stays unchanged.
            this._layers = layerMan._layers;
            this._default = layerMan._default;
            // LayersChanged fires before _dirty is copied, so handlers still see this manager's
            // previous dirty value.
            this.OnLayersChanged();
            this._dirty = layerMan._dirty;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Gets type of layer item associate with nailboard
        /// </summary>
        /// <param name="occ">item which layer type is being determined</param>
        /// <returns>layer type item associate with nailboard</returns>
        private LayerTypes? GetNailboardLayerType(IDrawingOccurrence occ)
        {
            LayerTypes layerType = LayerTypes.oltEntity2D;
            // Each occurrence type listed maps to one nailboard layer type; any unlisted type
            // returns null, which makes GetLayerByOcc use the default layer.
            switch (occ.Type)
            {
                case OCC_TYPE.nTEXT:
                case OCC_TYPE.nPOINT:
                case OCC_TYPE.nPOLYGON:
                case OCC_TYPE.nPOLYLINE:
                case OCC_TYPE.nGRID:
                case OCC_TYPE.nRECTANGLE:
                case OCC_TYPE.nSPLINE:
                case OCC_TYPE.nELLIPSE:
                case OCC_TYPE.nCIRCLE:
                case OCC_TYPE.nARC:
                case OCC_TYPE.nLINE:
                case OCC_TYPE.nANNOTATION:
                case OCC_TYPE.nDIMENSION:
                case OCC_TYPE.nBOM_ANNOTATION:
                    layerType = LayerTypes.oltEntity2D;
                    break;
                case OCC_TYPE.nTABLE:
                    layerType = LayerTypes.oltTable;
                    break;
                case OCC_TYPE.nBORDER:
                case OCC_TYPE.nDRAWING_HEADER:
                case OCC_TYPE.nRASTER:
                case OCC_TYPE.nPRINT_FRAME:
                    layerType = LayerTypes.oltBackground;
                    break;
                case OCC_TYPE.nSYMBOL:
                case OCC_TYPE.nIMAGE:
                case OCC_TYPE.nSYMBOL_LIB:
                case OCC_TYPE.nPART:
                case OCC_TYPE.nPART_HOUSING:
                case OCC_TYPE.nPART_BACKSHELL:
                    layerType = LayerTypes.oltSymbol;
                    break;
                case OCC_TYPE.nCONNECTOR:
                case OCC_TYPE.nSPLICE:
                case OCC_TYPE.nTIE:
                case OCC_TYPE.nLABEL:
                case OCC_TYPE.nWIRE:
                case OCC_TYPE.nCABLE:
                case OCC_TYPE.nBUNDLE:
                case OCC_TYPE.nFLATCABLE:
                case OCC_TYPE.nLOOP:
                case OCC_TYPE.nTWISTAH:
                case OCC_TYPE.nLEADING_GROMMET:
                case OCC_TYPE.nCABLEFORK:
                case OCC_TYPE.nCABLEFORK_SHIELD:
                case OCC_TYPE.nCABLEFORK_INSULATOR:
                case OCC_TYPE.nCABLEFORK_TWIST:
                case OCC_TYPE.nCONTROL_POINT:
                case OCC_TYPE.nPIN:
                case OCC_TYPE.nLEADING_PART:
                case OCC_TYPE.nLEADING_CLIP:
                case OCC_TYPE.nBUNDLE_LOOM:
                case OCC_TYPE.nBUNDLE_WRAP_TAPE:
                case OCC_TYPE.nBUNDLE_FLEX_TUBING:
                case OCC_TYPE.nBUNDLE_SURFACE_PROTECTION:
                case OCC_TYPE.nBUNDLE_BRAIDED_SLEEVE:
                case OCC_TYPE.nBUNDLE_SHRINK_TUBING:
                case OCC_TYPE.nLEADING_PATH:
                case OCC_TYPE.nFLAT_TIE:
                case OCC_TYPE.nFLAT_LABEL:
                    layerType = LayerTypes.oltHarness;
                    break;
                case OCC_TYPE.nCONNECTOR_SYMBOL:
                case OCC_TYPE.nTIE_SYMBOL:
                case OCC_TYPE.nLABEL_SYMBOL:
                case OCC_TYPE.nSPLICE_SYMBOL:
                case OCC_TYPE.nSPLICE_SPIDER_DIAGRAM:
                    layerType = LayerTypes.oltConnSpliceSymbol;
                    break;
                case OCC_TYPE.nCONNECTOR_TABLE:
                case OCC_TYPE.nSPLICE_TABLE:
                case OCC_TYPE.nCONTROL_PATH_TABLE:
                    layerType = LayerTypes.oltConnSpliceTable;
                    break;
                case OCC_TYPE.nWIRE_RUN_TABLE:
                case OCC_TYPE.nBOM_TABLE:
                case OCC_TYPE.nSURFACE_PROTECTION_TABLE:
                case OCC_TYPE.nPATTERN_LEGEND_TABLE:
                    layerType = LayerTypes.oltWireBOMTable;
                    break;
                case OCC_TYPE.nINNER_DIM:
                case OCC_TYPE.nOUTER_DIM:
                    layerType = LayerTypes.oltNailAnnotation;
                    break;
                case OCC_TYPE.nNAIL:
                    layerType = LayerTypes.oltNail;
                    break;
                default:
                    return null;
            }
            return layerType;
        }

        /// <summary>
        /// Gets type of layer item associate with cable drawing environment
        /// </summary>
        /// <param name="occ">item which layer type is being determined</param>
        /// <returns>layer type item associate with cable drawing environment</returns>
        private LayerTypes? GetCableDrawingLayerType(IDrawingOccurrence occ)
        {
            OCC_TYPE occType = occ.Type;
            // The checks run in this order and the first match wins. Type numbers 101 to 110 and
            // the print frame are tested first, before any class checks.
            if (((int)occType >= 101 && (int)occType <= 110) || occType == OCC_TYPE.nPRINT_FRAME)
            {
                return LayerTypes.oltEntity2D_CD;
            }
            else if (occ is OccNBOMAnnotation)
            {
                return LayerTypes.oltBOMAnnotations;
            }
            else if (occ is OccCSplicePoint)
            {
                return LayerTypes.oltSplices;
            }
            else if (occ is OccCTie)
            {
                return LayerTypes.oltTies;
            }
            else if (occ is OccCLabel)
            {
                return LayerTypes.oltLabels;
            }
            else if (occ is OccCWire || occ is OccCCableWire || occ is OccCNode)
            {
                return LayerTypes.oltWires;
            }
            else if (occ is OccCSurfaceProtection)
            {
                return LayerTypes.oltSurfaceProtections;
            }
            else if (occ is OccCLoom)
            {
                return LayerTypes.oltLooms;
            }
            else if (occ is OccCWrapTape)
            {
                return LayerTypes.oltWrapTapes;
            }
            else if (occ is OccCBraidedSleeve)
            {
                return LayerTypes.oltBraidedSleeves;
            }
            else if (occ is OccCFlexTubing)
            {
                return LayerTypes.oltFlexTubings;
            }
            else if (occ is OccCShrinkTubing)
            {
                return LayerTypes.oltShrinkTubings;
            }
            else if (occ is OccCCable || occ is OccCCableElement)
            {
                return LayerTypes.oltCables;
            }
            else if (occ is OccCBundle && ((OccCBundle)occ).HasSurfaceProtection == false)
            {
                return LayerTypes.oltBundles;
            }
            else if (occ is OccCLeadingPart || occ is OccCClip || occ is OccCGrommet || occ is OccCLoop)
            {
                return LayerTypes.oltLeadingParts;
            }
            else if (occ is OccNConnectorSymbol || occ is OccCControlPathEndSymbol
                || occ is OccNBackShell || occ is OccNBackShell)
            {
                return LayerTypes.oltConnSymbols;
            }
            else if (occ is OccNSpliceSpider)
            {
                return LayerTypes.oltSpliceSpiders;
            }
            else if (occ is OccNConnectorTable)
            {
                return LayerTypes.oltConnTables;
            }
            else if (occ is OccNBaseComponentTable)
            {
                return LayerTypes.oltSpliceTables;
            }
            else if (occ is OccNBOMTable)
            {
                return LayerTypes.oltBOMTable;
            }
            else if (occ is OccNSurfProtectionTable)
            {
                return LayerTypes.oltSurfaceProtectionTable;
            }
            else if (occ is OccNWireRunTable)
            {
                return LayerTypes.oltWireTable;
            }
            else if (occ is OccNPatternLegendTable)
            {
                return LayerTypes.oltSurfaceProtectionLegendTable;
            }
            else if (occ is OccNControlPathTable)
            {
                return LayerTypes.oltBundleContentTable;
            }
            else if (occ is OccNPartAccessoryTable)
            {
                return LayerTypes.oltPartAccessoryTables;
            }
            else if (occ is OccNAccessoryListTable)
            {
                return LayerTypes.oltListOfAccessoriesTables;
            }
            else if ( occ is OccNAssemblyTable )
            {
                return LayerTypes.oltAssemblyTable;
            }
            else if (occ is OccNText)
            {
                return LayerTypes.oltTexts;
            }
            else if (occ is OccNAnnotation)
            {
                return LayerTypes.oltAnnotations;
            }
            else if (occ is OccNTable || occ is OccNCommonTable)
            {
                return LayerTypes.oltTables;
            }
            else if (occ is OccNDimension)
            {
                return LayerTypes.oltDims;
            }
            else if (occ is OccNOuterDimension || occ is OccCOuterDimension)
            {
                return LayerTypes.oltOuterDims;
            }
            else if (occ is OccNInnerDimension)
            {
                return LayerTypes.oltInnerDims;
            }
            else if (occ is OccCPin)
            {
                return LayerTypes.oltPins;
            }
            else if (occ is OccNDrawingHeader)
            {
                return LayerTypes.oltDrawingHeader;
            }
            else if (occ is OccNBorder)
            {
                return LayerTypes.oltDrawingBorder;
            }
            else if (occ is OccNBaseComponentSymbol)
            {
                return LayerTypes.oltSpliceSymbols;
            }
            else if (occ is OccNTieSymbol)
            {
                return LayerTypes.oltTieSymbols;
            }
            else if (occ is OccNLabelSymbol)
            {
                return LayerTypes.oltLabelSymbols;
            }
            else if (occ is OccNImage)
            {
                return LayerTypes.oltImages;
            }
            else if (occ is OccNSymbolLib)
            {
                return LayerTypes.oltSymbols;
            }
            else if (occ is OccNSymbol)
            {
                return LayerTypes.oltSymbols;
            }
            else if (occ is OccCControlPoint)
            {
                return LayerTypes.oltControlPoints;
            }
            return null;
        }

        /// <summary>
        /// Updates occurrence with new values of its layer
        /// </summary>
        /// <param name="layer">new layer values of the occurrence</param>
        /// <param name="layerZOrderIndex">Z-Order index of the passed layer</param>
        /// <param name="occN">occurrence to be changed</param>
        private void UpdateOccByLayer(Layer layer, int layerZOrderIndex, IDrawingOccurrence occN)
        {
            // Visibility and selectability are always applied, even when the renderables already
            // have the right index.
            occN.Visible = layer.Visibility;
            occN.VisibleByUser = layer.Visibility;
            occN.Selectable = layer.Selectability;
            foreach (BaseTransform2DLayerRenderable baseTransformLayerRenderable in occN.GetLayerRenderables())
            {
                // Only renderables whose index changed are re-sorted, and only when a z-order
                // manager has been assigned.
                if (baseTransformLayerRenderable.Layer != layerZOrderIndex)
                {
                    baseTransformLayerRenderable.Layer = layerZOrderIndex;
                    if(this._zorderMan != null)
                    {                        
                        this._zorderMan.UpdateZOrder(baseTransformLayerRenderable);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the layer ZOrder index that is associated with passed layer ID
        /// </summary>
        /// <param name="layerId">ID of the layer which Z-Order index is to be found</param>
        /// <returns>layer Z-Order index if the corresponding layer is found, otherwise
        /// index of the default layer</returns>
        private int GetZOrderLayerIndex(string layerId)
        {
            for (int layZorderInd = 0; layZorderInd < this._layers.Count; layZorderInd++)
            {
                if (this._layers[layZorderInd].ID == layerId)
                {
                    return layZorderInd;
                }
            }
            // An unknown ID yields the default layer's index, which is -1 when no default is set.
            return this._default;
        }

        #endregion

        #region LayersChanged event

        private void OnLayersChanged()
        {
            // Subscribers receive empty EventArgs, so they have to read the new layer state from
            // the manager itself.
            if (LayersChanged != null)
                LayersChanged(this, new EventArgs());
        }

        public delegate void LayersChangedHandler(object sender, EventArgs e);

        #endregion
    }
}
