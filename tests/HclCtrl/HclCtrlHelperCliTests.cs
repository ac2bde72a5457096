/*
 * Checks that building HclCtrlHelperCli installs an HclDlgFrameEngine on HclDlgApp whose command
 * factory, marker setter and every resource site share one control engine. It also checks that
 * SetCurrentMarker hands a frame's marker to that marker setter.
 */
using System;
using Hcl;
using HclAppModule;
using HclCtrl;
using Talretec.Frame;
using Xunit;

namespace Tests.HclCtrl
{
    // The helper publishes its frame engine to HclDlgApp, which the spreadsheet's tests share: these run
    // in their collection and put the spreadsheet's engine and current-marker getter back.
    [Collection("Hcl")]
    public class HclCtrlHelperCliTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run as xUnit constructs the class for each test, so they capture the
        /// engine and getter before the test's helper replaces them.
        /// </summary>
        private readonly FrameEngine spreadsheetEngine = HclDlgApp.Instance.FrameEngine;
        private readonly ICurrentMakerGetter spreadsheetGetter = HclDlgApp.Instance.CurrentMakerGetter;

        public void Dispose()
        {
            HclDlgApp.Instance.FrameEngine = spreadsheetEngine;
            HclDlgApp.Instance.CurrentMakerGetter = spreadsheetGetter;
        }

        [Fact]
        public void CreatingTheHelperPublishesItsInitialisedFrameEngineWithTheSitesOnItsControlEngine()
        {
            var helper = new HclCtrlHelperCli();

            FrameEngine engine = HclDlgApp.Instance.FrameEngine;
            Assert.IsType<HclDlgFrameEngine>(engine);
            Assert.IsType<HclCommandFactory>(engine.CommandManager.CommandFactory);
            Assert.IsType<HclDlgMarkerSetter>(engine.ControlEngine.ActorManager.MarkerSetter);
            // Each resource site getter returns a site whose Engine is the very control engine of
            // the published frame engine, checked by reference.
            Assert.Same(engine.ControlEngine, helper.GetShapeEngineResSiteCli().Engine);
            Assert.Same(engine.ControlEngine, helper.GetUIEngineResSiteCli().Engine);
            Assert.Same(engine.ControlEngine, helper.GetEditorResSiteCli().Engine);
            Assert.Same(engine.ControlEngine, helper.GetTableResSiteCli().Engine);
            Assert.Same(engine.ControlEngine, helper.GetChartResSiteCli().Engine);
            Assert.Same(engine.ControlEngine, helper.GetDiagramEngineResSiteCli().Engine);
            // The office frame site is the control engine's Framework object itself.
            Assert.Same(engine.ControlEngine.Framework, helper.GetOfficeFrameSiteCli());
        }

        [Fact]
        public void SetCurrentMarkerGivesTheControlsMarkerSetterThatMarker()
        {
            var helper = new HclCtrlHelperCli();
            // The frame proxy is built with null arguments and disposed by the using block once
            // the marker has been checked.
            using (var frame = new HclFrameProxy(null, null))
            {
                helper.SetCurrentMarker(frame.GetMarker());

                Assert.Same(frame.GetMarker(), HclDlgApp.ControlEngine.ActorManager.MarkerSetter.GetMarker());
            }
        }
    }
}
