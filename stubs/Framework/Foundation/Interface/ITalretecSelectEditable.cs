// Stand-in for the maker's UI framework (Talretec.Foundation.Interface): a pickable widget whose entries can be read.
namespace Talretec.Foundation.Interface
{
    public interface ITalretecSelectEditable : Talretec.Controls.ISelectEditable
    {
        ITalretecData GetItemAt(int index);
    }
}
