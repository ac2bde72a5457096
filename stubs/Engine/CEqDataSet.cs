// Stand-in for the native engine (TalretecOfficeModule): the host's equation data handed to the
// equation editor.
namespace TalretecOfficeModule
{
    public class CEqDataSet
    {
    }
}
