/*
 * Defines the node type of the validation graph, wrapping an IIDentifiable object and a name.
 * CreateInstance lets generic graph code build nodes of this type. CreateFakeNode produces
 * placeholder nodes backed by a fresh GUID, so no two fake nodes share an identity.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
	public class CuValidationGraphNode : CuGraphNode
	{
		/// <summary>
		/// Carries only an ID, generated once per instance.
		/// </summary>
		private class EmptyIdentifiable : IIDentifiable
		{
			public string ID { get; private set; }

			public EmptyIdentifiable()
			{
				ID = GuidUtils.GenerateGUID();
			}

			public override string ToString()
			{
				return "[EmptyIdentifiable] ID: {0}".FormatMe(ID);
			}
		}

		/// <summary>
		/// Each call yields a new GUID, which also appears in the node's name.
		/// </summary>
		public static CuValidationGraphNode CreateFakeNode()
		{
			EmptyIdentifiable emptyIdentifiable = new EmptyIdentifiable();
			return new CuValidationGraphNode(emptyIdentifiable, "Fake node ({0})".FormatMe(emptyIdentifiable.ID));
		}

		protected override CuGraphNode CreateInstance(IIDentifiable nodeObject, string name)
		{
			return new CuValidationGraphNode(nodeObject, name);
		}

		public CuValidationGraphNode(IIDentifiable nodeObject, string name)
			: base(nodeObject, name)
		{
		}
	}
}
