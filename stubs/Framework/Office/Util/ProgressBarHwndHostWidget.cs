// Stand-in for the maker's UI framework (Talretec.Office.Controls.Widgets): the progress bar in a frame's
// status bar.
using System.Runtime.CompilerServices;
using Talretec.Controls.Views;

namespace Talretec.Office.Controls.Widgets
{
    public static class ProgressBarHwndHostWidget
    {
        private static readonly ConditionalWeakTable<FrameWindow, Progress> bars = new ConditionalWeakTable<FrameWindow, Progress>();

        public static void CreateStatusProgressBar(FrameWindow frame)
        {
            bars.GetOrCreateValue(frame);
        }

        public static void EnableStatusProgressBar(FrameWindow frame, bool enabled)
        {
            bars.GetOrCreateValue(frame).Enabled = enabled;
        }

        public static void ProgressStatus(FrameWindow frame, int value, string text)
        {
            Progress bar = bars.GetOrCreateValue(frame);
            bar.Value = value;
            bar.Text = text;
        }

        public class Progress
        {
            public bool Enabled { get; set; }

            public int Value { get; set; }

            public string Text { get; set; }
        }
    }
}
