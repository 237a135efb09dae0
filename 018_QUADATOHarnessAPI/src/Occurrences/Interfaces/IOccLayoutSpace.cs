namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccLayoutSpace : IOccSubPart
    {
    }
}
