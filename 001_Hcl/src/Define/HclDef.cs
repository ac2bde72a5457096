namespace Hcl.Define
{
    /// <summary>
    /// The spreadsheet's shared enums. Where the code spells one value two ways, both names are
    /// members of the same value.
    /// </summary>
    public static class HclDef
    {
        public enum FrameLayout
        {
            Normal = 0,
            Preview = 1,
            NORMAL = Normal,
            Graphic = Normal,
            PRINTPREVIEW = Preview,
        }

        /// <summary>What closing a frame does with unsaved changes; 0 leaves it to the engine's prompt.</summary>
        public enum FrameSaveOption
        {
            DoNotSaveChanges = 0,
            NONE = DoNotSaveChanges,
            kNoSave = DoNotSaveChanges,
        }

        /// <summary>How a new document's frame is made and shown.</summary>
        public enum FrameMode
        {
            SDI,
            EDT,
            OLE,
            PRV,
            MAINSTANDARD,
            CHILDINDEPENDENT,
            NOFRAME,
            HIDDEN,
            LAUNCHERON,
        }

        public enum HclFileType
        {
            HclFileTypeAll = 0,
        }

        public enum GenericResult
        {
            SUCCESS = 0,
        }
    }
}
