/*
 * Calls the update engine directly from the container, with no window, against the running server
 * and the seeded product records. CheckForUpdates fills Engine.Updates and links the offered
 * updates to each other. U looks an update up by id in the last check's results, so each test runs
 * a check before it looks anything up. Tests that record installs or change settings reseed or
 * restore them in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateEngine;
using Xunit;

namespace UpdateService.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// One engine is resolved once and shared by every test in the class.
        /// </summary>
        private static readonly UpdateEngine Engine = Harness.Get<UpdateEngine>();

        [Fact]
        public void TheCheckResolvesRelationsAmongOfferedUpdatesWithHiddenAndContractFlags()
        {
            Engine.CheckForUpdates(null);
            Assert.Same(U("ANA-3.2"), U("VIS-2.1").RequiredUpdates.Single());
            Assert.Same(U("MOT-1.2.1"), U("MOT-SP1").DisallowedUpdates.Single());
            Assert.Same(U("VIS-2.1"), U("ANA-3.2").DependentUpdates.Single());
            Assert.Same(U("DAQ-2.0"), U("DAQ-1.0.1").InclusiveUpdates.Single());
            Assert.Equal(new[] { "ANA-3.1-EX" }, Engine.Updates.Where(u => u.Hidden).Select(u => u.Id));
            Assert.False(Engine.IsEntitled(U("DAQ-2.0")));
            Assert.True(Engine.IsEntitled(U("DAQ-1.0.1")));
            // The service's own update is kept apart from the offered list.
            Assert.Equal("US-99.0", Engine.UpdateServiceUpdate.Id);
            Assert.DoesNotContain(Engine.Updates, u => u.Id == "US-99.0");

            // Once Analysis Runtime 3.2 is recorded as installed, it is no longer offered, and it
            // drops out of Vision's required list as well, because relations are resolved only
            // among offered updates.
            Harness.Run("msiexec", "/record AnalysisRuntime 3.2");
            try
            {
                Engine.CheckForUpdates(null);
                Assert.DoesNotContain(Engine.Updates, u => u.Id == "ANA-3.2");
                Assert.Empty(U("VIS-2.1").RequiredUpdates);
            }
            finally
            {
                Seed();
            }
        }

        [Fact]
        public void ACheckWithoutTheServerThrowsUpdateServerException()
        {
            // Swaps the server's port for 1, so that the check cannot reach the server.
            UpdateConfig.ServerUrl = Harness.ServerUrl.Replace(":" + new Uri(Harness.ServerUrl).Port, ":1");
            try
            {
                Assert.Throws<UpdateServerException>(() => Engine.CheckForUpdates(null));
            }
            finally
            {
                UpdateConfig.ServerUrl = Harness.ServerUrl;
            }
        }

        [Theory]
        [InlineData("VIS-2.1", true, true)]
        [InlineData("MOT-1.2.1", false, false)]
        public void InstallAnswersTheRestartAndKeepsThePackageOnlyWhenCaching(string id, bool restart, bool cache)
        {
            Engine.CheckForUpdates(null);
            UpdateConstants.CacheDownloads = cache;
            try
            {
                // Install returns whether a restart is needed. The downloaded zip stays under the
                // cache only while caching is on, and the unpacked package folder is gone in both
                // cases.
                Assert.Equal(restart, Engine.Install(new[] { U(id) }, new NoProgress(), CancellationToken.None));
                Assert.Equal(cache, File.Exists(Path.Combine(UpdateConstants.CacheDirectory, id, id + ".zip")));
                Assert.False(Directory.Exists(Path.Combine(UpdateConstants.CacheDirectory, id, "package")));
            }
            finally
            {
                // Caching is set back to true and the products are reseeded, since the install may
                // have recorded this update.
                UpdateConstants.CacheDownloads = true;
                Seed();
            }
        }

        private static UpdateBase U(string id)
        {
            // Single throws if the id is not among the updates offered by the last check.
            return Engine.Updates.Single(u => u.Id == id);
        }

        internal static void Seed()
        {
            Harness.Run("msiexec", "/seed \"" + Harness.Catalogue + "\"");
        }

        /// <summary>
        /// Discards all progress reports, since these tests check only the results.
        /// </summary>
        private class NoProgress : IInstallProgress
        {
            public void Downloading(int current, int overall, string name, ulong done, ulong total, TimeSpan elapsed)
            {
            }

            public void Uncompressing(int current, int total)
            {
            }

            public void Installing(int current, int total, string name)
            {
            }
        }
    }
}
