namespace QUADATO.Harness.Core.Logic
{
    /// <summary>
    /// Klauzule s textovou reprezentací 'FALSE'
    /// </summary>
    public class FalseClause : Clause
    {
	    /// <summary>
	    /// Only the text differs, since evaluation is inherited from Clause.
	    /// </summary>
	    public override string ToString()
		{
			return "FALSE";
		}
    }
}
