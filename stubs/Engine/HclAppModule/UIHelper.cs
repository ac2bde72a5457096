// Stand-in for the native engine (HclAppModule): the engine's answers about the UI state of a frame's
// document, read by the ribbon's updaters: checked actions, the formula bar's controls, the format of the
// selection as the document keeps it (font, colours, brushes, cell format, charts, table styles), and its
// owner-drawn gallery images (none here: blank). Sets are handed out as copies, since their readers dispose them.
using System;
using System.Collections.Generic;
using TalretecParameterSetModule;

namespace HclAppModule
{
    public enum ParameterType
    {
        CF_TEXT,
        CELLS_SHADE_COLOR,
        CELLS_GRID_COLOR,
        CHART_COLOR_SCHEME,
    }

    /// <summary>Object types of a selection (IsObjectSelected); NONE asks about any object.</summary>
    public enum ObjectType
    {
        HCL_OBJECT_NONE = -1,
        HCL_OBJECT_DRAW = 0,
        HCL_OBJECT_PICTURE = 2,
    }

    /// <summary>The reading order of cell text.</summary>
    public enum TextDirectionType
    {
        TEXT_DIRECTION_AUTOMATIC = 0,
        TEXT_DIRECTION_LR_TB = 1,
        TEXT_DIRECTION_RL_TB = 2,
    }

    /// <summary>Cell text rotation: 1-90 turns the text up, 91-180 turns it down by 1-90 degrees, 255 stacks it.</summary>
    public enum RotationAngleType
    {
        ROTATION_COUNTER_CLOCKWISE = 45,
        ROTATION_COUNTER_90 = 90,
        ROTATION_CLOCKWISE = 135,
        ROTATION_CLOCKWISE_180 = 180,
        ROTATION_VERTICAL = 255,
    }

    public class UIHelper
    {
        private readonly HclFrameProxy frame;

        public UIHelper(HclFrameProxy frame)
        {
            this.frame = frame;
        }

        public bool IsCheckedAction(int actionId)
        {
            HclDocProxy document = Document;
            return document != null && document.CheckedActions.Contains(actionId);
        }

        /// <summary>Which formula-bar controls are enabled and shown (HccUIHelperModule.uiCtrlMask bits).</summary>
        public void GetEqBarControlsState(ref int enableMask, ref int visibleMask)
        {
            HclDocProxy document = Document;
            visibleMask = document == null ? 0 : 0x3F;
            enableMask = document == null ? 0 : document.IsEditingMode() ? 0x3F : 0x33;
        }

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

        /// <summary>Items of a brush set: the solid fill set, and in it the transparency (0-1) and the colour set.</summary>
        public enum ChartSubParameterType : uint
        {
            CHART_PARAMETER_SOLID = 1,
            CHART_PARAMETER_SOLID_TRANSPARENT = 2,
            CHART_PARAMETER_SOLID_COLOR = 3,
        }

        private HclDocProxy Document
        {
            get { return frame.GetDocProxy(); }
        }

        /// <summary>The colour that the action applies to the selection; false when it has none.</summary>
        public bool GetColorRef(int actionId, ref uint colorRef)
        {
            uint value;
            if (Document == null || !Document.ColorRefs.TryGetValue(actionId, out value))
            {
                return false;
            }
            colorRef = value;
            return true;
        }

        public TalretecParameterSet GetParameterSet(ParameterType type, int sheet, int index)
        {
            TalretecParameterSet set;
            return Document != null && Document.ParameterSets.TryGetValue(type, out set) ? set.Copy() : null;
        }

        public TalretecParameterSet GetFormatInfoSet()
        {
            return CopyOf(Document == null ? null : Document.FormatInfo);
        }

        /// <summary>The format of the selected objects; null when none is selected.</summary>
        public TalretecParameterSet GetObjectsFormatSet()
        {
            return Document == null || Document.GetSelectedObjects() == 0 ? null : CopyOf(Document.ObjectsFormat);
        }

        public TalretecParameterSet GetBrushSet(bool isText)
        {
            return CopyOf(Document == null ? null : Document.Brush);
        }

        public TalretecParameterSet GetTextBrushSet(bool isText)
        {
            return CopyOf(Document == null ? null : Document.TextBrush);
        }

        public void SetRecentBrush(TalretecParameterSet set, bool isText)
        {
        }

        /// <summary>The form of the selected chart; -1 when no chart is selected.</summary>
        public int GetSelectedChartForm()
        {
            return Document == null ? -1 : Document.SelectedChartForm;
        }

        public string GetCurrentFont()
        {
            return Document == null ? string.Empty : Document.FontName;
        }

        /// <summary>True for a TrueType font that the engine can embed and print as drawn.</summary>
        public bool IsSafeFont(string fontName)
        {
            return Document != null && Document.SafeFonts.Contains(fontName);
        }

        /// <summary>The font size of the selection in 1/100 point.</summary>
        public int GetCurrentFontSize()
        {
            return Document == null ? 0 : Document.FontSize;
        }

        /// <summary>The line spacing of the selected text in percent.</summary>
        public int GetCurrentLineSpacing()
        {
            return Document == null ? 0 : Document.LineSpacing;
        }

        public bool IsSelectedTable(bool pivot)
        {
            return Document != null && (pivot ? Document.IsPivotTableSelected() : Document.IsSmartTableSelected());
        }

        /// <summary>The style of the selected (pivot) table: its group and its index in the group.</summary>
        public KeyValuePair<int, int> GetTableStyleIndex(int group, bool pivot)
        {
            KeyValuePair<int, int> style;
            return Document != null && Document.TableStyles.TryGetValue(pivot, out style) ? style : new KeyValuePair<int, int>(-1, -1);
        }

        public int CustomTableStyleNum(bool pivot)
        {
            int count;
            return Document != null && Document.CustomTableStyles.TryGetValue(pivot, out count) ? count : 0;
        }

        private static TalretecParameterSet CopyOf(TalretecParameterSet set)
        {
            return set == null ? null : set.Copy();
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
