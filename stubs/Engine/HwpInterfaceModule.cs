// Stand-in for the native engine (HwpInterfaceModule): ids of the actions, parameter sets, items and UI
// states that the user catalog pane uses.
namespace HwpInterfaceModule
{
    public enum Hwp2010Action
    {
        UserCatalogClick = 46101,
    }

    public enum ParameterSetId
    {
        UserCatalogListItem = 2160,
        UserCatalogPath = 2161,
        WorkspaceCustom = 2162,
    }

    public enum ParameterItemId : uint
    {
        UserCatalogListGroupIndex = 1,
        UserCatalogListItemIndex = 2,
        UserCatalogListClass = 3,
        UserCatalogHashCode = 4,
        UserCatalogPath = 5,
        UserCatalogContents = 6,
        UserCatalogName = 7,
    }

    public enum HwpUiState
    {
        UserCatalog = 0x1000,
    }
}
