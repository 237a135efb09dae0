// Stand-in for the platform's native core: its licence manager as the data model asks it (Licence.GetLicenceState).
// It grants nothing: every licence state is 0 (not granted), so the checks behind it refuse.
namespace Quadato.DorvaLix.AF
{
    public class Licence
    {
        private readonly Licence.Applications m_eApplication;

        public Licence(Licence.Applications eApplication)
        {
            this.m_eApplication = eApplication;
        }

        /// <summary>The state of a licence module's feature: 0 when not granted. None is granted here.</summary>
        public uint GetLicenceState(int nModule, int nFeature)
        {
            return 0;
        }

        /// <summary>The applications whose licences are asked for.</summary>
        public enum Applications
        {
            LORDEMEX,
        }
    }
}
