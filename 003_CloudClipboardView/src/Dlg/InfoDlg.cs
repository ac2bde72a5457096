using System;
using System.Windows;
using System.Windows.Controls;
using CloudClipboardLib;
using Talretec.Controls;

namespace CloudClipboard.Dlg
{
    /// <summary>The about box: the program's name and version, and the account signed in.</summary>
    public class InfoDlg : Window
    {
        public InfoDlg(Engine engine)
        {
            Title = engine.StringManager.GetString("IDS_NOTI_AppInfo");
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            StackPanel panel = new StackPanel { Margin = new Thickness(12), MinWidth = 240 };
            panel.Children.Add(new TextBlock { Text = engine.StringManager.GetString("IDS_AppName"), FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = typeof(InfoDlg).Assembly.GetName().Version.ToString() });
            panel.Children.Add(new TextBlock { Text = CloudUtils.accounData != null ? CloudUtils.accounData.accountName : engine.StringManager.GetString("IDS_PleaseLogin") });
            Button ok = new Button { Content = engine.StringManager.GetString("IDS_OK"), IsDefault = true, IsCancel = true, MinWidth = 70, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            ok.Click += (sender, e) => Close();
            panel.Children.Add(ok);
            Content = panel;
        }

        public event EventHandler closing;

        public void Dispose()
        {
            closing = null;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (closing != null)
            {
                closing(this, e);
            }
        }
    }
}
