using System.ComponentModel;

namespace HCell.Actor
{
    /// <summary>The frame's background worker that runs a translation off the UI thread.</summary>
    public class HclTranslateWorker : BackgroundWorker
    {
        /// <summary>Asks the running translation to stop; the worker ends when the engine returns.</summary>
        public void StopWorker()
        {
            if (IsBusy && WorkerSupportsCancellation)
            {
                CancelAsync();
            }
        }
    }
}
