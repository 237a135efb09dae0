/*
 * Composition lists what an assembly places: part instances, connection points and
 * coordinate-system items such as handles. Clone, the part lookups and the resolving helpers all
 * work over these lists, turning instance records into library parts through AsmInfoPart.GetPart.
 * The obsolete Name is kept through a removed-field handler that routes stored name values into
 * _name. StringDict is a serializable string-to-string map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("stdict")]
	public class StringDict : Dictionary<string, string>
	{
		public StringDict() : base() { }
	}
}

namespace QUADATO.Harness.Core.LibEntities
{
	[SerializedClass("compost")]
	public class Composition : IWithRemovedFields
	{
		[Serialized("prts")]
		public AsminfoListPart Parts;

		[Serialized("nprts")]
		AsminfoListPart _nonGraphicParts;

		[Serialized("cnnp")]
		public AsminfoListCP ConnPoints;

		[Serialized("hndls")]
		public List<AsmBaseCoordinateSystemInfo> Handles;

		string _name;
		[Obsolete("Is left here because of a backward compatibilitty")]
		public string Name
		{
			get => _name;
			set => _name = value;
		}


		[Obsolete("Is left here because of a backward compatibility")]
		public AsminfoListPart NonGraphicParts
		{
			get => _nonGraphicParts;
			set => _nonGraphicParts = value;
		}

		public Composition()
		{
			ConnPoints = new AsminfoListCP();
			Parts = new AsminfoListPart();
			NonGraphicParts = new AsminfoListPart();
			Handles = new List<AsmBaseCoordinateSystemInfo>();
			_removedFieldHandler = new RemovedFieldHandler();
			// Registers the removed field name so that a stored string value is written into _name
			// during reading.
			this.AddRemovedField("name", typeof(string), value => _name = (string)value);
		}

		public Composition(string name) : this()
		{
			this.Name = name;
		}

		public bool ContainsPart(GUIDVer gv)
		{
			return Parts[new GUIDVerClass(gv)] != null;
		}
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Connection points and parts are cloned entry by entry, but the new handle list holds the
		/// same handle objects. Name and NonGraphicParts are not copied and keep their constructor
		/// defaults.
		/// </summary>
		public Composition Clone()
		{
			var clone = new Composition();

			if (ConnPoints != null)
			{
				clone.ConnPoints = ConnPoints.Clone();
			}

			if (Parts != null)
			{
				clone.Parts = Parts.Clone();
			}

			if (Handles != null)
			{
				clone.Handles = new List<AsmBaseCoordinateSystemInfo>(Handles);
			}

			return clone;
		}

		/// <summary>
		/// Return both ConnectingPoints and Parts.
		/// </summary>
		public IEnumerable<AsmInfoBase> AllItems
		{
			get { return Parts.Cast<AsmInfoBase>().Concat(ConnPoints); }
		}

		private readonly RemovedFieldHandler _removedFieldHandler;
		public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;

		/// <summary>
		/// Keyed by R_GUID: a repeated instance id keeps its first entry, and an unresolved part is
		/// stored with a null Part.
		/// </summary>
		public Dictionary<string/*r_guid*/, Name_Part> GetAllParts(ILibraryProviderRead std)
		{
			Dictionary<string/*r_guid*/, Name_Part> retVal = new Dictionary<string, Name_Part>();
			foreach (AsmInfoPart pinfo in Parts)
			{
				var p = pinfo.GetPart(std);
				if (!retVal.ContainsKey(pinfo.R_GUID))
				{
					retVal.Add(pinfo.R_GUID, new Name_Part(pinfo.Name, p));
				}
			}


			return retVal;
		}

		/// <summary>
		/// Get unique Library parts. If a lib part has multiple usage, it is returned only once.
		/// </summary>
		/// <returns>List of unique library parts.</returns>
		public Dictionary<string/*P_GUID*/, GenericPart> GetUniqueLibParts(ILibraryProviderRead std)
		{
			// Keyed by P_GUID only, so two versions of one part collapse into the first one met;
			// an unresolved part is stored as null.
			GenericPart p;
			Dictionary<string/*P_GUID*/, GenericPart> retVal = new Dictionary<string, GenericPart>();

			foreach (AsmInfoPart pinfo in Parts)
			{
				if (!retVal.ContainsKey(pinfo.P_GUID))
				{
					p = pinfo.GetPart(std);
					retVal.Add(pinfo.P_GUID, p);
				}
			}

			return retVal;
		}

		public IEnumerable<string> GetAllConnPoints()
		{
			return ConnPoints.Select(cP => cP.GUID.ToString());
		}
	}
}
