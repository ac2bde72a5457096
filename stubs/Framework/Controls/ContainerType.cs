// Stand-in for the maker's UI framework (Talretec.Controls): where a string is shown.
namespace Talretec.Controls
{
    public enum ContainerType
    {
        Dialog,
        MessageBox,
        FRIENDLY_NAME,
        Message,
        Caption,
        DocumentWindow,
        Office,
    }
}
