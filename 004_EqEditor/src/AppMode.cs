namespace EqEditor
{
    /// <summary>
    /// Bit flags, so modes can be combined with OR. NORMAL_MODE is 0, meaning no flag is set.
    /// </summary>
    public class AppMode
    {
        public const int HWPAPP_NORMAL_MODE        = 0x00;    // show all screen elements
        public const int HWPAPP_PREVIEW_MODE       = 0x01;    // Preview Mode
        public const int HWPAPP_FULLSCREEN_MODE    = 0x02;    // hide all screen elements
        public const int HWPAPP_CUSTOMIZE_MODE     = 0x04; 
        public const int HWPAPP_INPLACE_ACTIVATE   = 0x08;    // OLE In-place Active
        public const int HWPAPP_ACTIVEX            = 0x10;    // ActiveX Only
    }
}
