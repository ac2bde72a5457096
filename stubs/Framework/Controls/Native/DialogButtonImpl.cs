// Stand-in for the maker's UI framework (Talretec.Controls.Native): a dialog's button; clicking it
// raises Commanding.
using System;

namespace Talretec.Controls.Native
{
    public class DialogButtonImpl : System.Windows.Controls.Button
    {
        public event EventHandler Commanding;

        public string Caption
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public void Dispose()
        {
            Commanding = null;
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (Commanding != null)
            {
                Commanding(this, EventArgs.Empty);
            }
        }
    }
}
