using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class SettingNode
	{
		/// <summary>Get the node path.</summary>
		public unsafe virtual string GetNodePath()
		{
			return Module1.GetSettingNodePath(m_pESNodeHandle);
		}

		/// <summary>Get the node path, with dot separators.</summary>
		public unsafe virtual string GetNodePathDot()
		{
			return Module1.GetSettingNodePathDot(m_pESNodeHandle);
		}

		/// <summary>The native node of the path in the settings of the project database.</summary>
		protected unsafe SSettingNode* GetNodeHandle(ushort nDbId, string strNodePath)
		{
			return (SSettingNode*)Module1.CreateProjectSettingNode(nDbId, strNodePath);
		}

		/// <summary>Fills colNodes with the names of the sub-nodes (with bRecursive all nodes below, as relative paths).</summary>
		public unsafe void GetListOfNodes(ref StringCollection colNodes, [MarshalAs(UnmanagedType.U1)] bool bRecursive)
		{
			colNodes.Clear();
			foreach (string strNode in Module1.GetSettingSubNodes(m_pESNodeHandle, bRecursive))
			{
				colNodes.Add(strNode);
			}
		}

		public unsafe SettingNode GetSubNode(string strNodeName)
		{
			return new SettingNode((SSettingNode*)Module1.GetSettingSubNode(m_pESNodeHandle, strNodeName), true);
		}

		public unsafe string GetStringSetting(string strName, int nIndex)
		{
			return Module1.GetStringSetting(Module1.GetSettingNodePathDot(m_pESNodeHandle) + strName, nIndex);
		}

		private unsafe void DestroyInternal()
		{
			if (m_bDelete && m_pESNodeHandle != null)
			{
				Module1.DestroySettingNode(m_pESNodeHandle);
			}
			m_pESNodeHandle = null;
		}
	}
}
