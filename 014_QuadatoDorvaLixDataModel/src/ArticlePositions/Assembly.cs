/*
 * Holds a part number, variant number and count for a project. All four are set once by the
 * internal constructor, and the numbers and count are exposed read-only. Disposal follows the
 * usual pattern: the public Dispose runs the managed branch and suppresses finalization, while
 * both release helpers are empty.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.ArticlePositions;

[Obsolete("Class not used anymore. Place use Quadato::DorvaLix::DataModel::Article::Assembly instead.")]
[EditorBrowsable(EditorBrowsableState.Never)]
public class Assembly : IDisposable
{
    private Project m_pProject;

    private string m_strPartNr;

    private string m_strVariantNr;

    private int m_iCount;

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public string PartNr => m_strPartNr;

    public string VariantNr => m_strVariantNr;

    public int Count => m_iCount;

    internal Assembly(Project pProject, string strPartNr, string strVariantNr, int iCount)
    {
        m_pProject = pProject;
        m_strPartNr = strPartNr;
        m_strVariantNr = strVariantNr;
        m_iCount = iCount;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Only one branch runs. When disposing is true, ReleaseManaged is called and the method
        // returns without reaching ReleaseUnmanaged.
        if (disposing)
        {
            ReleaseManaged();
            return;
        }

        ReleaseUnmanaged();
    }

    public void Dispose()
    {
        // Passing true selects the managed branch. SuppressFinalize then tells the runtime not to
        // call a finalizer for this object afterwards.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
