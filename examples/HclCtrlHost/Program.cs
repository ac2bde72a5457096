// Example host: does the native host's part of the embeddable spreadsheet control with its managed helper.
using System;
using System.Diagnostics;
using HclCtrl;

namespace HclCtrlHost
{
    internal static class Program
    {
        [STAThread]
        private static unsafe void Main()
        {
            HclCtrlHelperCli helper = new HclCtrlHelperCli();
            Console.WriteLine("HclCtrlHelperCli made; HclDlgApp's frame engine: " + Hcl.HclDlgApp.Instance.FrameEngine.GetType().Name);
            helper.Init();
            Console.WriteLine("Init done; ActiveX mode: " + Hcl.HclDlgApp.ControlEngine.ActiveXMode);
            Console.WriteLine("Sites: " + helper.GetOfficeFrameSiteCli() + ", " + helper.GetShapeEngineResSiteCli() + ", " + helper.GetUIEngineResSiteCli()
                + ", " + helper.GetEditorResSiteCli() + ", " + helper.GetTableResSiteCli() + ", " + helper.GetChartResSiteCli() + ", " + helper.GetDiagramEngineResSiteCli());
            helper.SetOwner((HWND__*)Process.GetCurrentProcess().MainWindowHandle);
            Console.WriteLine("Owner: " + Hcl.HclDlgApp.ControlEngine.Owner);
            helper.SetCurrentMarker(new HclAppModule.HclFrameProxy(null, null).GetMarker());
            helper.Exit();
            Console.WriteLine("Exit done");
        }
    }
}
