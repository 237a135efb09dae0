/*
 * Three independent tests cover two helpers. An ImportDatabase maps FileImportInfo keys to GUIDVer
 * values; one test round-trips it through a file, and another checks which value wins when two
 * databases with the same key are merged. The third test moves a LayerManager's default layer and
 * checks that its index follows the move and that it cannot be removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Core.Common;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// The project's import database (which imported 3D files became which library parts) and the
    /// layer manager of 2D drawings.
    /// </summary>
    public class ProjectSupportTests
    {
        [Fact]
        public void ImportDatabaseIsReadBackFromItsFile()
        {
            // The name is unique per run. The finally block deletes the file even when an
            // assertion fails.
            var path = Path.Combine(Path.GetTempPath(), "h025imp_" + Guid.NewGuid().ToString("N") + ".hx");
            try
            {
                var db = new ImportDatabase();
                var info = new FileImportInfo("/models/housing_v3.stp", 1700000000) { Quality = 2 };
                db.AddItem(new KeyValuePair<FileImportInfo, GUIDVer>(info, new GUIDVer("a1b2c3", 4)));
                db.SaveTo(path);

                var back = ImportDatabase.LoadFrom(path);

                // The lookup uses the key object built before saving. It can only succeed if a
                // loaded key compares equal to that key by value (path, number and Quality), not
                // by reference.
                Assert.True(back.FileImports.TryGetValue(info, out var gv));
                Assert.Equal(new GUIDVer("a1b2c3", 4), gv);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MergedImportDatabaseKeepsItsOwnPartForAFileImportedAgain()
        {
            var info = new FileImportInfo("/models/housing_v3.stp", 1700000000) { Quality = 2 };
            var db = new ImportDatabase();
            db.AddItem(new KeyValuePair<FileImportInfo, GUIDVer>(info, new GUIDVer("a1b2c3", 4)));
            var other = new ImportDatabase();
            other.AddItem(new KeyValuePair<FileImportInfo, GUIDVer>(info, new GUIDVer("d4e5f6", 1)));

            // Both databases hold the same key. After the merge there is still exactly one entry,
            // and it keeps this database's ("a1b2c3", 4), not the other's ("d4e5f6", 1).
            db.Merge(other);

            Assert.Equal(new GUIDVer("a1b2c3", 4), Assert.Single(db.FileImports).Value);
        }

        [Fact]
        public void DefaultLayerFollowsAMoveAndCannotBeRemoved()
        {
            // Trace: AddLayer leaves two layers with the default at index 0. SendBackward(0) moves
            // it to index 1, still the same object. RemoveLayer(1) is refused because that is the
            // default. RemoveLayer(0) succeeds, and the default's index drops back to 0.
            var layers = new LayerManager();
            Assert.True(layers.AddLayer());
            var defaultLayer = layers.DefaultLayer;

            Assert.True(layers.SendBackward(layers.DefaultLayerIndex));

            Assert.Same(defaultLayer, layers.DefaultLayer);
            Assert.Equal(1, layers.DefaultLayerIndex);
            Assert.False(layers.RemoveLayer(1));
            Assert.True(layers.RemoveLayer(0));
            Assert.Equal(0, layers.DefaultLayerIndex);
        }
    }
}
