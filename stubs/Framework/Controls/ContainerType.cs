// Stand-in for the maker's UI framework (Talretec.Controls): where a formatted string is shown.
namespace Talretec.Controls
{
    public enum ContainerType
    {
        FRIENDLY_NAME,
        Message,
        Caption,
        DocumentWindow,
        Office,
    }
}
