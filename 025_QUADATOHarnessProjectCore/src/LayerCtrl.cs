/*
 * Holds a drawing's ordered set of layers, each with an ID, a name, visibility and selectability
 * flags, and the occurrence layer types assigned to it. LayerList is the container: it creates
 * layers with generated unique names, deep-copies itself item by item, and offers a DataChanged
 * event that fires only when OnDataChange is called. Layer carries the per-layer state, and
 * OccLayerTypeList holds that layer's assigned types. OccLayerTypeList can also fill itself with
 * every type of one drawing environment, splitting the LayerTypes enum at the numeric value 100.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Utils;
using LRS = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.ProjectCore
{
    [Serializable]
    [SerializedClass("layerlst")]
    public class LayerList : List<Layer>, IUpdatableReportable<Layer>, IReportable<Layer>
    {
        public event EventHandler DataChanged;

        [NonSerialized]
        private string defLayerName = LRS.Instance["Layer", "Layer"];

        public LayerList()
        {
        }

        public void Delete(Layer what)
        {
            Remove(what);
        }

        public Layer AddEmptyItem()
        {
            object[] obj = ToArray();
            // The current items and the base name go to FlexIOBase.GetNextName, which produces the
            // name for the new layer; every new layer starts visible and selectable.
            var lay = new Layer(FlexIOBase.GetNextName(obj, defLayerName), true, true);
            Add(lay);
            return lay;
        }

        public IEnumerable<Layer> Iterator => this;

        public void OnDataChange()
        {
            // Listeners are notified only when OnDataChange is called explicitly; Add, Remove and
            // Delete do not raise DataChanged themselves.
            if (DataChanged != null) DataChanged(this, new EventArgs());
        }

        public LayerList Clone()
        {
            var layerList = new LayerList();
            // Each layer is cloned into a new list, so the copy can be reordered or shortened
            // without affecting this list.
            foreach (var layer in this) layerList.Add(layer.Clone());
            return layerList;
        }
    }

    [Serializable]
    [SerializedClass("layer")]
    public class Layer
    {
        [Serialized("id", true)]
        protected string _id;
        [Serialized("name")]
        protected string _name;
        [Serialized("vis")]
        protected bool _visibility;
        [Serialized("select")]
        protected bool _selectability;
        [Serialized("occtypes")]
        protected OccLayerTypeList _occTypes;

        public Layer()
        {
        }

        public Layer(string name, bool visibility, bool selectability)
        {
            // Only this constructor generates a GUID; the parameterless one leaves _id unset for
            // deserialization and Clone to fill in.
            this._id = GuidUtils.GenerateGUID();
            _name = name;
            _visibility = visibility;
            _selectability = selectability;
            this._occTypes = new OccLayerTypeList();
        }

        public string ID => this._id;

        public string Name
        {
            get => this._name;
            set => this._name = value;
        }

        public bool Visibility
        {
            get => this._visibility;
            set => this._visibility = value;
        }

        public bool Selectability
        {
            get => this._selectability;
            set => this._selectability = value;
        }

        public OccLayerTypeList OccLayerTypes
        {
            get => this._occTypes;
            set => this._occTypes = value;
        }

        public override string ToString() => this._name;

        public Layer Clone()
        {
            // The copy keeps the same ID, so occurrences that refer to a layer by ID still resolve
            // against a cloned list; _occTypes is a reference copy, so the clone and the source
            // share one type list.
            return new Layer()
            {
                _id = this._id,
                _name = this._name,
                _visibility = this._visibility,
                _selectability = this._selectability,
                _occTypes = this._occTypes
            };
        }
    }

    [Serializable]
    [SerializedClass("occlaytypelst")]
    public class OccLayerTypeList : List<LayerTypes>
    {
        public OccLayerTypeList()
        {
        }

        public void FillWithTypes(LayerManager.DrawingEnvironment environment)
        {
            foreach (LayerTypes layerType in Enum.GetValues(typeof(LayerTypes)))
            {
                if (environment == LayerManager.DrawingEnvironment.Nailboard)
                {
                    // Enum values below 100 belong to the nailboard and values of 100 or more to
                    // the cable drawing, e.g. a type numbered 105 is added only for CableDrawing.
                    if ((int)layerType < 100)
                    {
                        this.Add(layerType);
                    }
                }
                else if (environment == LayerManager.DrawingEnvironment.CableDrawing)
                {
                    if ((int)layerType >= 100)
                    {
                        this.Add(layerType);
                    }
                }
            }
        }

        public bool ContainsType(LayerTypes layerType)
        {
            foreach (LayerTypes occLayerType in this)
            {
                if (occLayerType == layerType)
                {
                    return true;
                }
            }
            return false;
        }

        public override string ToString()
        {
            string typesString = string.Empty;
            foreach (LayerTypes layerType in this)
            {
                // Each type's localized name is appended followed by " + ", e.g. two types A and B
                // give "A + B + ".
                typesString += LRS.Instance["Drawing", layerType.ToString(), layerType.ToString()] + " + ";
            }
            if(typesString.Length > 0)
            {
                // The trailing " + " (three characters) is cut, so the example becomes "A + B"; an
                // empty list returns an empty string.
                typesString = typesString.Substring(0, typesString.Length - 3);
            }
            return typesString;
        }
    }
}
