// Stand-in for the maker's UI framework (Talretec.Util): start-up timing marks, written to the trace.
using System.Diagnostics;

namespace Talretec.Util
{
    public static class ProfileUtil
    {
        public static void Current(string mark)
        {
            Trace.WriteLine(mark);
        }

        public static void Begin(string mark)
        {
            Trace.WriteLine("begin " + mark);
        }

        public static void End(string mark)
        {
            Trace.WriteLine("end " + mark);
        }
    }
}
