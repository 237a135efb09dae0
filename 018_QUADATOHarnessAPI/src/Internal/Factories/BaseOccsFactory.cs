/*
 * Chooses a concrete occurrence factory from either a revisionable document's runtime type or a 3D
 * occurrence's runtime type. The chosen subclass then turns core occurrences into API occurrences
 * through GetApiOccurrence. Unmatched kinds yield null, so callers must check the result first.
 */
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Projects.Documents;

namespace QUADATO.Harness.API.Internal.Factories
{
    internal abstract class BaseOccsFactory
    {
        internal abstract BaseOccurrence GetApiOccurrence(ProjectCore.Occurrences.BaseOccurrence occ);

        internal static BaseOccsFactory GetOccFactory(RevisionableDocument document)
        {
            switch (document)
            {
                case Projects.Documents.CableDrawing _: return new CdOccsFactory();
                case Projects.Documents.Nailboard _: return new NbOccsFactory();
                case Projects.Documents.Workdesk _: return new WdOccsFactory();
                case Projects.Documents.Workspace _: return new WsOccsFactory();
                // A null document also lands here, because type patterns never match null.
                default: return null;
            }
        }

        internal static BaseOccsFactory GetOccFactory(I3DOccurrence occ)
        {
            switch (occ)
            {
                // The first matching case wins. So if an occurrence derives from more than one
                // listed base, the order of these cases decides its factory.
                case BaseWsOccurrence _: return new WsOccsFactory();
                case Occurrences.Workdesk.BaseWdOccurrence _: return new WdOccsFactory();
                case BaseNbOccurrence _: return new NbOccsFactory();
                case BaseCdOccurrence _: return new CdOccsFactory();
                default: return null;
            }
        }
    }
}
