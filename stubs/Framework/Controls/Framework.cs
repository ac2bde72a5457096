// Stand-in for the maker's UI framework (Talretec.Controls): the framework's answers to its message boxes.
namespace Talretec.Controls
{
    public class Framework
    {
        /// <summary>What a message box returns: the button the user chose.</summary>
        public enum Result_Code
        {
            result_ok = 1,
        }
    }
}
