/*
 * Stores a library pool's items inside a single FlexContainer: existence checks, listing, removal
 * and text reads and writes all go to the container by item ID. Once the container reference is
 * null, every member falls back to an empty result or does nothing. Every read and write sets
 * IODirty first, even when the container is gone.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.StdProviders;
namespace QUADATO.Harness.ProjectCore
{
    public class ComplexEntityLibPool : LibPoolBase
    {
        private FlexContainer _flexContainer;

        public ComplexEntityLibPool(FlexContainer container)
        {
            _flexContainer = container;
            // The cache provider wraps the same container instance, so cached library data and
            // pool items live in one store.
            _projectLibCacheProvider = new FlexContainerProvider(container);
            ExpFile = "export.hx";
        }

        public override bool ItemExists(string itemID)
        {
            if (_flexContainer == null)
                return false;
            return _flexContainer.Contains(itemID);
        }

        protected override List<string> GetAllItems()
        {
            if (_flexContainer == null)
                return new List<string>();
            // Only IDs of the Other load type are listed, so content stored under other load types
            // is never reported as a pool item.
            return _flexContainer.GetContentIDs(FlexContainer.LoadType.Other).ToList();
        }

        protected override void RemoveItem(string itemID)
        {
            _flexContainer?.RemoveContent(itemID);
        }

        public override string[] ReadAllLines(string itemID)
        {
            IODirty = true;
            if (_flexContainer == null)
                return new string[0];
            // Splitting on Environment.NewLine with None keeps empty lines. For example, "a",
            // NewLine, NewLine, "b" gives three lines, the middle one empty.
            return _flexContainer.ReadTextContent(itemID).Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.None).ToArray();
        }
        public override void AppendAllText(string itemID, string text)
        {
            IODirty = true;
            // Passing true appends; WriteAllText passes false to replace the content.
            _flexContainer?.WriteTextContent(itemID, text, true);
        }
        public override void WriteAllText(string itemID, string text)
        {
            IODirty = true;
            _flexContainer?.WriteTextContent(itemID, text, false);
        }
        protected override void Dispose(bool disposing)
        {
            // Dropping the reference sends every later call into the null-container fallback.
            if (disposing)
                _flexContainer = null;
            base.Dispose(disposing);
        }
    }
}
