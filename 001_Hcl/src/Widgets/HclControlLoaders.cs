namespace Hcl.Widgets
{
    using Talretec.Frame;

    /// <summary>
    /// The loaders of the spreadsheet's own UX XML controls (defined-name list, function list,
    /// text-to-columns, pivot field list and tree, rich edit); each keeps the frame engine it loads for.
    /// </summary>
    public abstract class HclControlLoader
    {
        protected HclControlLoader(FrameEngine frameEngine)
        {
            FrameEngine = frameEngine;
        }

        public FrameEngine FrameEngine { get; private set; }
    }

    public class DefinedNameListLoader : HclControlLoader
    {
        public DefinedNameListLoader(FrameEngine frameEngine) : base(frameEngine)
        {
        }
    }

    public class FunctionListLoader : HclControlLoader
    {
        public FunctionListLoader(FrameEngine frameEngine) : base(frameEngine)
        {
        }
    }

    public class TextToColumnsLoader : HclControlLoader
    {
        public TextToColumnsLoader(FrameEngine frameEngine) : base(frameEngine)
        {
        }
    }

    public class PivotListLoader : HclControlLoader
    {
        public PivotListLoader(FrameEngine frameEngine) : base(frameEngine)
        {
        }
    }

    public class PivotTreeLoader : HclControlLoader
    {
        public PivotTreeLoader(FrameEngine frameEngine) : base(frameEngine)
        {
        }
    }

    public class HclRichEditLoader : HclControlLoader
    {
        public HclRichEditLoader(FrameEngine frameEngine) : base(frameEngine)
        {
        }
    }
}
