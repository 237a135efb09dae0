/*
 * Keeps, per drawing id, the set of output document types to export, and bridges that dictionary
 * to a serializable list. BeforeSerialize flattens Sources into _sourcesSer, and AfterDeserialize
 * rebuilds Sources from that list and then clears it. IsEqualTo compares two instances by key set
 * and per-key type sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.EPIS
{
    [SerializedClass("drawingsourcestoexport")]
    public class DrawingSourcesToExport : ICustomSerializable
    {
        [Serialized("sources")]
        protected List<DrawingSourceToExport> _sourcesSer;

        [NonSerialized]
        public Dictionary<DrawingId, HashSet<OutputDocumentTypes>> Sources =
            new Dictionary<DrawingId, HashSet<OutputDocumentTypes>>();

        #region IOwnSerialize implementation

        public DrawingSourcesToExport()
        {
        }

        /// <summary>
        /// Each entry gets a new HashSet, so later changes to one instance's sets do not touch the
        /// other; a null source or null Sources leaves this instance empty.
        /// </summary>
        public DrawingSourcesToExport(DrawingSourcesToExport export)
        {
            if (export?.Sources == null)
            {
                return;
            }

            foreach (var kv in export.Sources)
            {
                this.Sources.Add(kv.Key, new HashSet<OutputDocumentTypes>(kv.Value));
            }
        }

        public void BeforeSerialize()
        {
            // Rebuilt from Sources on every call, mapping the key's Id to Name and its Type to
            // DrawingType.
            this._sourcesSer = this.Sources.Select(kv => new DrawingSourceToExport
            {
                Name = kv.Key.Id,
                Types = new OutputDocumentTypesList(kv.Value.ToList()),
                DrawingType = kv.Key.Type
            }).ToList();
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterDeserialize()
        {
            if (this._sourcesSer == null)
            {
                return;
            }

            foreach (var source in this._sourcesSer)
            {
                // Entries are added to whatever Sources already holds, and Dictionary.Add throws
                // if two entries yield equal DrawingId keys.
                this.Sources.Add(new DrawingId(source.Name, source.DrawingType), source.Types.ToHashSet());
            }

            // The list is only needed between deserialization and this rebuild.
            this._sourcesSer = null;
        }

        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
        
	    #endregion

        /// <summary>
        /// Equal only when both hold the same keys with set-equal types, so order is ignored: types
        /// {x, y} match {y, x}, but {x} does not match {x, y}.
        /// </summary>
        public bool IsEqualTo(DrawingSourcesToExport other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.Sources.Count != other.Sources.Count)
            {
                return false;
            }
            
            foreach (var kv in this.Sources)
            {
                if (!other.Sources.ContainsKey(kv.Key))
                {
                    return false;
                }

                if (!kv.Value.SetEquals(other.Sources[kv.Key]))
                {
                    return false;
                }
            }

            return true;

        }
    }
}
