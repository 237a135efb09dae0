/*
 * Typed lists for assembly items, plus the coordinate-system item hierarchy. The part,
 * connection-point and mapping lists each offer Clone, which builds a list of the same capacity
 * and clones every entry through the item's own Clone. The part and connection-point lists add
 * linear lookups by identifier that return the first match or null. AsmBaseCoordinateSystemInfo
 * holds the id, size, colour and properties shared by coordinate systems, handles, main handles
 * and mounting points. These subclasses differ only in their serialized class key, except that
 * main handles also carry matching mounting-point names.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.LibEntities
{
    [SerializedClass("asmlistPR")]
    public class AsminfoListPart : List<AsmInfoPart>
    {
        public AsminfoListPart() : base()
        { }

        public AsminfoListPart(int capacity) : base(capacity)
        {

        }

        /// <summary>
        /// Clone from an enumerable.
        /// </summary>
        public AsminfoListPart(IEnumerable<AsmInfoPart> asmInfoParts)
        {
            // Entries are added as the same objects, so this list and the source share their
            // items.
            foreach (var item in asmInfoParts)
            {
                Add(item);
            }
        }

        public AsminfoListPart Clone()
		{
			var clone = new AsminfoListPart(this.Count);
			foreach (var item in this)
			{
				clone.Add(item.Clone());
			}

			return clone;
		}

		/// <summary>
		/// Looks up an instance by R_GUID with a linear scan; when ids repeat, the earliest entry
		/// wins.
		/// </summary>
		public AsmInfoPart this[string r_guid]
		{
			get
			{
				foreach (var info in this)
				{
					if (info.R_GUID == r_guid)
					{
						return info;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Finds the first instance of a library part: P_GUID must equal part.GUID and the versions
		/// must pass Utils.VersionsEqual. Composition.ContainsPart treats a null result as the part
		/// not being used.
		/// </summary>
		public AsmInfoPart this[GUIDVerClass part]
		{
			get
			{
				foreach (var info in this)
				{
					if (info.P_GUID == part.GUID && Utils.Utils.VersionsEqual(info.Version, part.Version))
						return info;
				}
				return null;
			}
		}
	}

	[SerializedClass("asmlistCP")]
	public class AsminfoListCP : List<AsmInfoCP>
	{
		public AsminfoListCP() : base()
		{}

		public AsminfoListCP(int capacity) : base(capacity)
		{

		}

		public AsminfoListCP Clone()
		{
			var clone = new AsminfoListCP(this.Count);
			foreach (var item in this)
			{
				clone.Add(item.Clone());
			}

			return clone;
		}

		/// <summary>
		/// The parameter is named r_guid, but it is compared against the connection point's GUID
		/// field, returning the first hit or null.
		/// </summary>
		public AsmInfoCP this[string r_guid]
		{
			get
			{
				foreach (var info in this)
				{
					if (info.GUID == r_guid)
					{
						return info;
					}
				}
				return null;
			}
		}
	}

	[SerializedClass("asmmplst")]
	public class AsmMpList : List<AsmMappingInfo>
	{
		public AsmMpList() : base()
		{ }

		public AsmMpList(int capacity) : base(capacity)
		{ }

		/// <summary>
		/// The base constructor copies references, so mappings are shared with the source
		/// collection; use Clone for independent entries.
		/// </summary>
		public AsmMpList(IEnumerable<AsmMappingInfo> collection) : base(collection)
		{ }

		public AsmMpList Clone()
		{
			var clone = new AsmMpList(this.Count);
			foreach (var item in this)
			{
				clone.Add(item.Clone());
			}

			return clone;
		}
	}

	/// <summary>
	/// Pairs an instance name with its resolved library part; when filled by
	/// Composition.GetAllParts, Part is null if the part could not be resolved.
	/// </summary>
	public struct Name_Part
	{
		public Library.GenericPart Part;
		public string Name;

		public Name_Part(string name, Library.GenericPart part)
		{
			Part = part;
			Name = name;
		}
	}

	public abstract class AsmBaseCoordinateSystemInfo : AsmInfoBase
	{
		[Serialized("g")] public string GUID;
		[Serialized("size")] public float Size;
		[Serialized("cl")] public QUADATO.Harness.MathLib.Styling.FlexColor Color;
        [Serialized("userProperties")] public Props.Collections.PropertyList Properties;

        /// <summary>
        /// Properties is not set here and remains null until it is assigned or deserialized.
        /// </summary>
        protected AsmBaseCoordinateSystemInfo(string guid, float size, QUADATO.Harness.MathLib.Point3 position, QUADATO.Harness.MathLib.Vector3 rotation, string name, QUADATO.Harness.MathLib.Matrix4 transform, QUADATO.Harness.MathLib.Styling.FlexColor color)
		{
			GUID = guid;
			Size = size;
			this.Pos = position;
			this.Ori = rotation;
			this.Transform = transform;
			this.Name = name;
			Color = @color;
		}

		protected AsmBaseCoordinateSystemInfo() { }
	}
}

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("asmincs")]
	public class AsmCoordSysInfo : AsmBaseCoordinateSystemInfo
	{
		public AsmCoordSysInfo(string guid, float size, QUADATO.Harness.MathLib.Point3 position, QUADATO.Harness.MathLib.Vector3 rotation, string name, QUADATO.Harness.MathLib.Matrix4 transform, QUADATO.Harness.MathLib.Styling.FlexColor color)
		 : base(guid, size, position, rotation, name, transform, @color)
		{}

		public AsmCoordSysInfo() {}
	}
}

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("asminhndl")]
	public class AsmHandleInfo : AsmBaseCoordinateSystemInfo
	{
		public AsmHandleInfo(string guid, float size, QUADATO.Harness.MathLib.Point3 position, QUADATO.Harness.MathLib.Vector3 rotation, string name, QUADATO.Harness.MathLib.Matrix4 transform, QUADATO.Harness.MathLib.Styling.FlexColor color)
		 : base(guid, size, position, rotation, name, transform, @color)
		{}

		public AsmHandleInfo() {}
	}
}

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("asminmhndl")]
	public class AsmMainHandleInfo : AsmBaseCoordinateSystemInfo
	{
		/// <summary>
		/// The constructor stores the given list itself, so later changes made by the caller show
		/// through.
		/// </summary>
		[Serialized("matchmps")]
		public List<string> MatchingMountingPoints { get; set; }

		public AsmMainHandleInfo(
			string guid, 
			float size,
			QUADATO.Harness.MathLib.Point3 position, 
			QUADATO.Harness.MathLib.Vector3 rotation,
			string name, 
			QUADATO.Harness.MathLib.Matrix4 transform,
			List<string> matchingMountingPoints, 
			QUADATO.Harness.MathLib.Styling.FlexColor color)
			: base(guid, size, position, rotation, name, transform, @color)
		{
			MatchingMountingPoints = matchingMountingPoints;
		}

		public AsmMainHandleInfo() { }
	}
}

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("asminmp")]
	public class AsmMountingPointInfo : AsmBaseCoordinateSystemInfo
	{
		public AsmMountingPointInfo(string guid, float size, QUADATO.Harness.MathLib.Point3 position, QUADATO.Harness.MathLib.Vector3 rotation, string name, QUADATO.Harness.MathLib.Matrix4 transform, QUADATO.Harness.MathLib.Styling.FlexColor color)
			: base(guid, size, position, rotation, name, transform, @color)
		{}

		public AsmMountingPointInfo() {}
	}
}

namespace QUADATO.Harness.Core.LibEntities
{
	/// <summary>
	/// This class may not be used.
	/// </summary>
	[Obsolete("Use single Composition only.")]
	[SerializedClass("complst")]
	public class Obsolete_CompositionList : List<Composition>
	{
		public Obsolete_CompositionList() : base()
		{ }
	}
}
