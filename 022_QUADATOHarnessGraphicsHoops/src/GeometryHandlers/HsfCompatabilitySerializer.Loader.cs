/*
 * Turns a shell stored under a scene-graph key into in-memory vertex, index, normal and
 * texture-coordinate data for an ImportedShellGeometry. It acts as a temporary scene loader with
 * no deserializer and an empty Activate and Dispose, so its only real work is
 * PrepareSharedGeometryReaders. That method writes through GeometryHandlerImpl into four memory
 * streams, rewinds them and hands readers over them to the geometry.
 */
using QUADATO.Harness.Graphics.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.Hoops;
using System;
using System.IO;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers
{
    internal class HsfCompatibilityLoader : ISceneLoader, IDisposable
    {
        public bool IsNonInclude
        {
            // return true, so that this loader is removed after initialization, as the segment data is obsolete anyway
            get { return true; }
        }

        public void Activate(LoadingContext c)
        {
        }

        public bool IsRegistered
        {
            get;
            set;
        }


        public void Dispose()
        {
        }


        public SerializerLifetime AutoRegisterLifetime
        {
            get
            {
                return SerializerLifetime.TEMPORARY;
            }
        }

        /// <summary>
        /// Any geometry other than ImportedShellGeometry returns false and keeps its existing
        /// readers.
        /// </summary>
        public bool PrepareSharedGeometryReaders(SharedGeometryBase sg)
        {
            var isg = sg as ImportedShellGeometry;
            if (isg == null)
                return false;

            //create a new binary writer/stream
            var gh = new GeometryHandlerImpl();

            var s_v = new MemoryStream();
            var s_i = new MemoryStream();
            var s_n = new MemoryStream();
            var s_t = new MemoryStream();
            var bw_v = new BinaryWriter(s_v);
            var bw_i = new BinaryWriter(s_i);
            var bw_n = new BinaryWriter(s_n);
            var bw_t = new BinaryWriter(s_t);

            // For a segment key, only the first shell among the segment's geometries is extracted.
            // A segment without a shell leaves all four streams empty, but the method still
            // returns true.
            var hoopsKey = new Key(isg.InternalId);
            if (hoopsKey.IsSegment())
            {
                var hoopsSeg = new Segment(isg.InternalId);
                foreach (var geo in hoopsSeg.Geometries)
                {
                    if (geo.IsShell())
                    {
                        gh.ExtractShellGeometry(geo.KeyId, bw_v, bw_i, bw_n, bw_t);
                        break;
                    }
                }
                
            }
            else
            {
                gh.ExtractShellGeometry(hoopsKey.KeyId, bw_v, bw_i, bw_n, bw_t);    
            }

            // Writing leaves each stream positioned at its end, so readers created without this
            // rewind would start past the data.
            s_v.Position = 0;
            s_i.Position = 0;
            s_n.Position = 0;
            s_t.Position = 0;

            // The readers wrap the streams directly and nothing is disposed here; the geometry
            // holds them after this call.
            isg.VerticeR = new BinaryReader(s_v);
            isg.IndicesR = new BinaryReader(s_i);
            isg.NormalsR = new BinaryReader(s_n);
            isg.TexCoordsR = new BinaryReader(s_t);

            return true;
        }


        public ISceneNodeDeSerializer Serializer
        {
            get
            {
                return null;
            }
        }
    }
}
