// Stand-in for the native engine (HclAppModule): the format of the selection as the frame's document
// keeps it (font, colours, brushes, cell format, charts, table styles), read by the ribbon's updaters.
// Sets are handed out as copies, since their readers dispose them.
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

    public partial class UIHelper
    {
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

    public partial class HclDocProxy
    {
        /// <summary>The colour each colour action applies, by action id.</summary>
        public Dictionary<int, uint> ColorRefs { get; } = new Dictionary<int, uint>();

        public Dictionary<ParameterType, TalretecParameterSet> ParameterSets { get; } = new Dictionary<ParameterType, TalretecParameterSet>();

        /// <summary>The cell format of the selection (Talretec.Office.ParameterSet.FormatInfo items).</summary>
        public TalretecParameterSet FormatInfo { get; set; }

        public TalretecParameterSet ObjectsFormat { get; set; }

        public TalretecParameterSet Brush { get; set; }

        public TalretecParameterSet TextBrush { get; set; }

        public int SelectedChartForm { get; set; } = -1;

        public string FontName { get; set; } = string.Empty;

        public HashSet<string> SafeFonts { get; } = new HashSet<string>();

        public int FontSize { get; set; }

        public int LineSpacing { get; set; }

        /// <summary>The style of the selected table (false) and pivot table (true): group and index.</summary>
        public Dictionary<bool, KeyValuePair<int, int>> TableStyles { get; } = new Dictionary<bool, KeyValuePair<int, int>>();

        public Dictionary<bool, int> CustomTableStyles { get; } = new Dictionary<bool, int>();

        /// <summary>The protections of the active sheet, as GetEnableSheetProtection's flags.</summary>
        public int SheetProtection { get; set; }

        public bool IsObjectSelected(int objectType)
        {
            return IsObjectSelected(objectType, false);
        }

        /// <summary>The address of the selected cells; empty while objects are selected.</summary>
        public string GetSelection(bool withSheet)
        {
            return IsRangeSelected() ? ActiveCell : string.Empty;
        }

        /// <summary>Running an action without a set toggles its checked state, as a toggle command does.</summary>
        internal void OnActionRun(int actionId, TalretecParameterSet set)
        {
            if (set == null && !CheckedActions.Remove(actionId))
            {
                CheckedActions.Add(actionId);
            }
        }
    }
}
