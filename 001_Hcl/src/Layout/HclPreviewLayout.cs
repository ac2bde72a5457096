/*
 * Builds a frame's print-preview view as a grid that holds only a native view host. After WPF has
 * updated the layout, it tells the frame's proxy to lay the pages out again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Hcl.Layout
{
    /// <summary>
    /// The print-preview layout of a frame: the engine draws the pages into its view.
    /// </summary>
    public class HclPreviewLayout : Grid
    {
        private readonly HclLayoutManager layoutManager;
        private Hcl.View.HclViewHost viewHost;

        public HclPreviewLayout(HclLayoutManager layoutManager)
        {
            this.layoutManager = layoutManager;
        }

        public Size ViewAreaSize
        {
            // Zero before InitLayout and after Dispose, when there is no host.
            get { return viewHost == null ? new Size(0.0, 0.0) : viewHost.RenderSize; }
        }

        public void InitLayout()
        {
            viewHost = new Hcl.View.HclViewHost();
            Children.Add(viewHost);
        }

        /// <summary>Lays the pages out again for the view's current size.</summary>
        public new void UpdateLayout()
        {
            // Because new only hides Grid.UpdateLayout, calls made through a Grid reference skip
            // the proxy step. The base layout runs first so that the host has its new size when
            // the proxy lays the pages out.
            base.UpdateLayout();
            if (layoutManager.Frame != null && layoutManager.Frame.FrameProxy != null)
            {
                layoutManager.Frame.FrameProxy.LayoutUpdated();
            }
        }

        public void SetFocus()
        {
            if (viewHost != null)
            {
                Keyboard.Focus(viewHost);
            }
        }

        public void Dispose()
        {
            if (viewHost != null)
            {
                viewHost.Dispose();
                viewHost = null;
            }
            Children.Clear();
        }
    }
}
