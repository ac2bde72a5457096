using Talretec.Frame;

namespace Hcl.Widgets
{
    // The loaders of the spreadsheet's own UX XML controls (defined-name list, function list,
    // text-to-columns, pivot field list and tree, rich edit), which HclFrameEngine.Init registers for
    // its frame engine. The framework stand-in loads no UX XML, so they keep nothing.

    public class DefinedNameListLoader
    {
        public DefinedNameListLoader(FrameEngine frameEngine)
        {
        }
    }

    public class FunctionListLoader
    {
        public FunctionListLoader(FrameEngine frameEngine)
        {
        }
    }

    public class TextToColumnsLoader
    {
        public TextToColumnsLoader(FrameEngine frameEngine)
        {
        }
    }

    public class PivotListLoader
    {
        public PivotListLoader(FrameEngine frameEngine)
        {
        }
    }

    public class PivotTreeLoader
    {
        public PivotTreeLoader(FrameEngine frameEngine)
        {
        }
    }

    public class HclRichEditLoader
    {
        public HclRichEditLoader(FrameEngine frameEngine)
        {
        }
    }
}
