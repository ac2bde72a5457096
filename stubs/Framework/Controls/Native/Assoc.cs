// Stand-in for the maker's UI framework (Talretec.Controls.Native): the flags and kinds of a shell
// association query.
namespace Talretec.Controls.Native
{
    public enum ASSOCF
    {
        None = 0,
        Init_NoRemapCLSID = 0x1,
    }

    public enum ASSOCSTR
    {
        Command = 1,
        Executable = 2,
    }
}
