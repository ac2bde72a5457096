// Example host: does the host document program's part, running one equation-editing session.
using System;

namespace EqEditorHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            TalretecOfficeModule.CEqDataSet set = new TalretecOfficeModule.CEqDataSet();
            bool result = EqEditor.EqEditor.Run(set, IntPtr.Zero, EqEditor.AppMode.HWPAPP_NORMAL_MODE);
            Console.WriteLine("EqEditor.Run returned " + result);
            return result ? 0 : 1;
        }
    }
}
