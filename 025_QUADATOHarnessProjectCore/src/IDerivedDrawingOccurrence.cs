/*
 * A drawing occurrence tied to a data source: it holds an IDW string, returns its IDataSource and
 * replaces the IDW through MutateIDW.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDerivedDrawingOccurrence : IDrawingOccurrence
    {
        string IDW { get; set; }
        IDataSource GetSource();
        void  MutateIDW(string newIDW);
    }
}
