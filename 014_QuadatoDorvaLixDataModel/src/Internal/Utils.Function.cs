/*
 * Helpers for function data: one keeps only the article references that carry content, the other
 * asks a storable object whether it is a fixed device.
 */
using System.Collections;
using System.Collections.Generic;

using Quadato.DorvaLix.DataModel.EObjects;

namespace Quadato.DorvaLix.DataModel.Internal
{
    internal class Utils
    {
        public static ArticleReference[] GetOnlyValidArticleReferences(ArticleReference[] articleReferences)
        {
            List<ArticleReference> articleReferenceList = new List<ArticleReference>();

            IEnumerator enumerator = articleReferences.GetEnumerator();
            // The loop is driven by hand, so an empty input array skips it and returns an empty
            // array.
            if (enumerator.MoveNext())
            {
                do
                {
                    ArticleReference articleReference = (ArticleReference)enumerator.Current;
                    // A reference is kept if its Count is positive or its PartNr has any
                    // characters, so Count 0 with a zero-length PartNr is dropped.
                    if (articleReference.Count > 0 || articleReference.PartNr.Length > 0)
                        articleReferenceList.Add(articleReference);

                } while (enumerator.MoveNext());
            }

            return articleReferenceList.ToArray();
        }

        /// <summary>
        /// Only Function and Connection report the flag; any other type, or null (both casts give
        /// null), returns false.
        /// </summary>
        public static bool IsFixedDevice(StorableObject storableObject)
        {
            Function function = storableObject as Function;
            if (function != null)
                return function.IsFixedDevice;

            Connection connection = storableObject as Connection;
            if (connection != null)
                return connection.IsFixedDevice;

            return false;
        }
    }
}
