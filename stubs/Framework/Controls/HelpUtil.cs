// Stand-in for the maker's UI framework (Talretec.Controls): its help viewer. It opens the help
// address of the framework option HelpUrl, where one is set; no help pages are shipped.
using System.Diagnostics;

namespace Talretec.Controls
{
    public static class HelpUtil
    {
        public static bool DoHelp(Engine engine, string helpId, string anchor)
        {
            string url = engine.Framework.GetOptionString("HelpUrl");
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            Process.Start(url);
            return true;
        }
    }
}
