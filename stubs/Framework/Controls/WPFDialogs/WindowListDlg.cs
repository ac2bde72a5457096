// Stand-in for the maker's UI framework (Talretec.Controls.WPFDialogs): the dialog listing the open windows.
using System;

namespace Talretec.Controls.WPFDialogs
{
    public class WindowListDlg : IDisposable
    {
        public WindowListDlg(Engine engine)
        {
        }

        public static int ShownCount { get; private set; }

        public bool? ShowDialog()
        {
            ShownCount++;
            return false;
        }

        public void Dispose()
        {
        }
    }
}
