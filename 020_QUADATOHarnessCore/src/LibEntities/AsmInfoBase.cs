/*
 * Serializable records for what an assembly contains: placed part instances, connection points and
 * pin mappings. All of them share position, orientation, transform and name from AsmInfoBase. Each
 * field and class is tagged with a short key through the Serialized and SerializedClass
 * attributes. Cloning a connection point calls AsmMpList.Clone, which clones each AsmMappingInfo,
 * so copies do not share pin-mapping entries. AsmInfoPart links an instance to a library part by
 * part id and version, and GetPart resolves that link against a library provider.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.LibEntities
{
	/// <summary>
	/// Pose and name shared by every assembly item; Composition.AllItems exposes parts and
	/// connection points together through this type.
	/// </summary>
	public abstract class AsmInfoBase
	{
		[Serialized("p")]
		public Point3 Pos;
		[Serialized("o")]
		public Vector3 Ori;
        [Serialized("transf")]
        public Matrix4 Transform;
        [Serialized("nm")]
		public string Name;
    }

	[SerializedClass("asmincp")]
	public class AsmInfoCP : AsmInfoBase
	{
		[Serialized("g")]
		public string GUID;

		[Serialized("r")]
		public float Radius;//cp radius

		[Serialized("cl")]
		public QUADATO.Harness.MathLib.Styling.FlexColor Color;

		[Serialized("matId")]
		public Guid MaterialId;

		[Serialized("pm")]
		public AsmMpList PinMapping;

		[Serialized("userProperties")]
		public Props.Collections.PropertyList Properties;

		public AsmInfoCP()
		{
		}

		/// <summary>
		/// The map and property list are stored as given, so the caller's list objects become part
		/// of this connection point.
		/// </summary>
		public AsmInfoCP(string name, string guid, Point3 pos, Vector3 ori, Matrix4 transf, float radius, QUADATO.Harness.MathLib.Styling.FlexColor col, Guid materialGuid, AsmMpList map, Props.Collections.PropertyList properties)
		{
			GUID = guid;
			Name = name;
			Pos = pos;
			Ori = ori;
			Radius = radius;
			Color = col;
			MaterialId = materialGuid;
			PinMapping = map;
            Transform = transf;
            Properties = properties;
		}

		/// <summary>
		/// The connection point id and the transform are copied. Properties is shared with the
		/// original, not copied.
		/// </summary>
		public AsmInfoCP Clone()
		{
			var clone = new AsmInfoCP()
			{
				GUID = GUID,
				Transform = Transform,
				Ori = Ori,
				Pos = Pos,
				Radius = Radius,
				Color = Color,
				MaterialId = MaterialId,
				Properties = this.Properties
			};

			if (this.Name != null)
			{
				clone.Name = this.Name.Clone().ToString();
			}

			// A null mapping stays null in the clone; otherwise every AsmMappingInfo is cloned
			// into a new AsmMpList.
			if (this.PinMapping != null)
			{
				clone.PinMapping = this.PinMapping.Clone();
			}

			return clone;
		}
	}


	[SerializedClass("asminpr")]
	public class AsmInfoPart : AsmInfoBase
	{
		[Serialized("rg")]
		public string R_GUID;			//guid of instance of part in assembly
		[Serialized("g")]
		public string P_GUID;			//guid of part
		[Serialized("v")]
		public int Version;				//version of part
		[Serialized("variant")]
		public string Variant;
        [Serialized("lenvh")]
        public Props.ValueHolder Length;
        [Serialized("lenp")]
        public bool HasLength;

        public AsmInfoPart()
		{
			// Default variant for instances built without one; Clone and the full constructor
			// overwrite it.
			Variant = "1";
		}

		public AsmInfoPart(string rguid, string name, string guid, int version, string variant, Point3 pos, Vector3 ori, Matrix4 transf)
		{
			R_GUID = rguid;
			Name = name;
			P_GUID = guid;
			Pos = pos;
			Ori = ori;
			Version = version;
            Transform = transf;
            Variant = variant;
		}

		/// <summary>
		/// Library id, version and variant are read from the GenericPart when the instance is
		/// created.
		/// </summary>
		public AsmInfoPart(string rguid, string name, Library.GenericPart p, Point3 pos, Vector3 ori, Matrix4 transf) : this(rguid, name, p.ID, p.Version, p.Variant, pos, ori, transf)
		{

		}

		public AsmInfoPart Clone()
		{
			AsmInfoPart copy = new AsmInfoPart();

			copy.R_GUID = this.R_GUID.Clone().ToString();
			copy.P_GUID = this.P_GUID.Clone().ToString();
			copy.Ori = this.Ori;
			copy.Pos = this.Pos;
			copy.Version = this.Version;
			copy.Variant = Variant;
            copy.Transform = Transform;

            if (this.Name != null)
			{
				copy.Name = this.Name.Clone().ToString();
			}

			return copy;
		}

		/// <summary>
		/// Return the library part. In case it cannot be resolved, return null.
		/// </summary>
		public Library.GenericPart GetPart(QUADATO.Harness.Core.Library.Interfaces.ILibraryProviderRead std)
		{
            // Asks the provider for every part with this id, collected into a fresh list. It
            // returns the first part whose id matches and whose version passes
            // Utils.VersionsEqual. A false result from GetParts, or no match, gives null.
            Library.Collections.GenericPartList parts = new Library.Collections.GenericPartList();
            if (std.GetParts(P_GUID, parts))
			{
				foreach (var p in parts)
				{
					if (p.ID == P_GUID && Utils.Utils.VersionsEqual(p.Version, Version))
					{
						return p;
					}
				}
			}

            return null;
		}
	}

	[SerializedClass("asmmp")]
	public class AsmMappingInfo
	{
		[Serialized("cpart")]
		public string CnnGUID;
		[Serialized("p")]
		public string PinName;

		public AsmMappingInfo()
		{
		}

		public AsmMappingInfo(string cnnGuid, string pin)
		{
			this.PinName = pin.Clone().ToString();
			this.CnnGUID = cnnGuid;
		}

		public AsmMappingInfo Clone()
		{
			var clone = new AsmMappingInfo();

			if (this.CnnGUID != null)
			{
				clone.CnnGUID = this.CnnGUID.Clone().ToString();
			}

			if (this.PinName != null)
			{
				clone.PinName = this.PinName.Clone().ToString();
			}

			return clone;
		}
	}
}
