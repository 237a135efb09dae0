namespace QUADATO.Harness.Core.Logic
{
    /// <summary>
    /// Klauzule s textovou reprezentací 'TRUE'
    /// </summary>
    public class TrueClause : Clause
    {
	    /// <summary>
	    /// Only the text differs, since evaluation and equality are inherited from Clause.
	    /// </summary>
	    public override string ToString()
		{
			return "TRUE";
		}
    }
}
