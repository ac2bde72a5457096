/*
 * Starts the shared application once for the "Hcl" test collection and records whether engine
 * creation and post-initialisation reported success.
 */
using System;
using global::Hcl;
using Xunit;

namespace Tests.Hcl
{
    /// <summary>Starts the spreadsheet once, as HclAppMain does, up to the WPF application that Mono lacks.</summary>
    public sealed class HclStart
    {
        public HclStart()
        {
            HclApp app = HclApp.Instance;
            app.PreProcessShellCommand(new CommandParser(new[] { "/RegServer" }));
            app.FrameEngine.Init("hoffice", "110", "HCell");
            // Each later step runs even if this returns false; both results are only stored, for
            // tests to assert on.
            Created = app.CreateAppEngine();
            app.InitAppEngine(false, 0);
            PostInitialized = app.PostInitAppEngine();
            app.DelayInitialize();
        }

        public bool Created { get; private set; }

        public bool PostInitialized { get; private set; }
    }

    [CollectionDefinition("Hcl")]
    public class HclCollection : ICollectionFixture<HclStart>
    {
    }
}
