namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccAuxiliaryControlPoint : IOccSubPart, IRotateable, ITranslatable
    {
    }
}
