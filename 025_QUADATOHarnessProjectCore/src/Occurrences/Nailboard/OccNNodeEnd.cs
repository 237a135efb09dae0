/*
 * Tags a nailboard node occurrence as a node end by setting its type to nNODE_END, while coating,
 * stripping, visibility and wire lookup all come from OccNNode. Both constructors run the base
 * construction first and then the private Initialize.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Class representing nailboard nnode end occurrence in the nailboard.
	/// </summary>
	[Serializable]
	[SerializedClass("occnnodeend")]
	public class OccNNodeEnd : OccNNode, IUVPNBOccNode
    {

		#region Constructor of the class
		public OccNNodeEnd()
		{
            Initialize();
		}

		/// <summary>
		/// The node must not be null, because its ID, Name and Properties feed the base
		/// constructor, which also copies its coating and strip data.
		/// </summary>
		public OccNNodeEnd(FlexNailboard nailboard, 
						   OccNode node)
			: base(nailboard, node, node.ID, node.Name, node.Properties)
		{
            Initialize();
		}
		#endregion

        /// <summary>
        /// Initializes new instance of this occurrences
        /// </summary>
        private void Initialize()
        {
            _type = OCC_TYPE.nNODE_END;
        }
    }
}
