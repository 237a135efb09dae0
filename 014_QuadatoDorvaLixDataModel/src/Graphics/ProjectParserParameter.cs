/*
 * Derives from ParserParameter and adds nothing beyond a public parameterless constructor.
 */
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class ProjectParserParameter : ParserParameter
	{
		public ProjectParserParameter()
		{
		}
	}
}
