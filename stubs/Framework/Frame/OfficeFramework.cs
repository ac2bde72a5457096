// Stand-in for the maker's UI framework (Talretec.Frame): the framework's options, which this stand-in
// reads from the environment (an option named NetfficeTestServer is the environment variable of that name).
using System;

namespace Talretec.Frame
{
    public class OfficeFramework
    {
        public string GetOptionString(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }
    }
}
