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

    public partial class UIHelper
    {
        /// <summary>The margins of a preset of the page margin list: top, bottom, left, right in 1/100 mm.</summary>
        private static readonly int[][] pageMargins =
        {
            new[] { 1910, 1910, 1780, 1780 },
            new[] { 2540, 2540, 2540, 2540 },
            new[] { 1270, 1270, 1270, 1270 },
            new[] { 2540, 2540, 5080, 5080 },
        };

        /// <summary>The page setup set (1035) of a margin preset; null for an index outside the list.</summary>
        public TalretecParameterSetModule.TalretecParameterSet GetPageMarginSet(int index)
        {
            if (index < 0 || index >= pageMargins.Length)
            {
                return null;
            }
            TalretecParameterSetModule.TalretecParameterSet set = new TalretecParameterSetModule.TalretecParameterSet(1035);
            for (int i = 0; i < 4; i++)
            {
                set.SetUInt((uint)(16385 + i), 9, pageMargins[index][i]);
            }
            return set;
        }

        /// <summary>Runs the action with the entry picked in a combo: its index (item 1) and text (item 2).</summary>
        public bool OnComboBoxSelChange(int actionId, int selectedIndex, string text)
        {
            if (selectedIndex < 0)
            {
                return false;
            }
            using (TalretecParameterSetModule.TalretecParameterSet set = new TalretecParameterSetModule.TalretecParameterSet(0))
            {
                set.SetInt(1, 9, selectedIndex);
                set.SetString(2, text);
                return HclActionManager.GetInstance().ExecuteAction(frame.GetMarker(), actionId, set);
            }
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

        /// <summary>Which sections of the pane are open, by position.</summary>
        public System.Collections.Generic.Dictionary<uint, bool> OpenStatus { get; } = new System.Collections.Generic.Dictionary<uint, bool>();

        public void SetUserHashCode(int hashCode)
        {
        }

        public void SetUserCatalogOpenStatus(uint index, bool open)
        {
            OpenStatus[index] = open;
        }

        /// <summary>How many catalogs the category holds.</summary>
        public uint GetUserCatalogItemCount(int category)
        {
            int count;
            return ItemCounts.TryGetValue(category, out count) ? (uint)count : 0;
        }

        public void CategoryClear(int hashCode)
        {
            ItemCounts.Remove(hashCode);
        }
    }
}
