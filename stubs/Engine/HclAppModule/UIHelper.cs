// Stand-in for the native engine (HclAppModule): the engine's answers about the UI state of a frame's
// document, and its owner-drawn gallery images (none here: blank).
using System;

namespace HclAppModule
{
    public partial class UIHelper
    {
        private readonly HclFrameProxy frame;

        public UIHelper(HclFrameProxy frame)
        {
            this.frame = frame;
        }

        public bool IsCheckedAction(int actionId)
        {
            HclDocProxy document = frame.GetDocProxy();
            return document != null && document.CheckedActions.Contains(actionId);
        }

        /// <summary>Which formula-bar controls are enabled and shown (HccUIHelperModule.uiCtrlMask bits).</summary>
        public void GetEqBarControlsState(ref int enableMask, ref int visibleMask)
        {
            HclDocProxy document = frame.GetDocProxy();
            visibleMask = document == null ? 0 : 0x3F;
            enableMask = document == null ? 0 : document.IsEditingMode() ? 0x3F : 0x33;
        }
    }

    public class UIImageManager
    {
        public IntPtr GetDrawItem(int controlId, int groupIndex, int itemIndex, int width, int height, int hashCode)
        {
            return IntPtr.Zero;
        }

        public bool IsResetOwnerDraw(int controlId, int groupIndex, int itemIndex, int width, int height)
        {
            return false;
        }

        public string GetOwnerDrawItemCaption(int controlId, int groupIndex, int itemIndex)
        {
            return string.Empty;
        }
    }

    public class HclEngineProxy
    {
        private static readonly HclEngineProxy instance = new HclEngineProxy();

        public static HclEngineProxy GetInstance()
        {
            return instance;
        }

        /// <summary>False while the engine runs for automation without showing its windows.</summary>
        public bool AppVisible { get; set; } = true;

        public bool IsAppVisible()
        {
            return AppVisible;
        }
    }

    /// <summary>The user catalog pane's contents by category.</summary>
    public class HclWSUserCatalogProxy
    {
        private static readonly HclWSUserCatalogProxy instance = new HclWSUserCatalogProxy();

        public static HclWSUserCatalogProxy GetInstance()
        {
            return instance;
        }

        public System.Collections.Generic.Dictionary<int, int> ItemCounts { get; } = new System.Collections.Generic.Dictionary<int, int>();

        public void CategoryClear(int hashCode)
        {
            ItemCounts.Remove(hashCode);
        }
    }
}
