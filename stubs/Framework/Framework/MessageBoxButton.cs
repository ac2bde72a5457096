// Stand-in for the maker's UI framework (Talretec.Framework): the buttons of a framework message and its answers.
namespace Talretec.Framework
{
    public enum MessageBoxButton
    {
        OK,
        YesNo,
    }

    public static class MessageBoxResult
    {
        public const int OK = 1;
        public const int Yes = 6;
        public const int No = 7;
    }
}
