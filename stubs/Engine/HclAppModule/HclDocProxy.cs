// Stand-in for the native engine (HclAppModule): one workbook. It keeps the state the app reads back:
// its file, editing state, selection and its format, defined names, and the actions run on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalretecParameterSetModule;

namespace HclAppModule
{
    public class HclDocProxy : IDisposable
    {
        private string fullName;
        private bool readOnly;
        private CHclPivotLayoutMgrProxy pivotLayoutManager;

        /// <summary>The actions run on this document, in order, each with the set it ran with (or null).</summary>
        public List<KeyValuePair<int, TalretecParameterSet>> ExecutedActions { get; } = new List<KeyValuePair<int, TalretecParameterSet>>();

        public HashSet<int> DisabledActions { get; } = new HashSet<int>();

        public HashSet<int> CheckedActions { get; } = new HashSet<int>();

        /// <summary>The types of the selected objects (shape 0, picture 2, chart 3...); empty when cells are selected.</summary>
        public List<int> SelectedObjectTypes { get; } = new List<int>();

        public bool PivotTableSelected { get; set; }

        public bool SmartTableSelected { get; set; }

        public bool InsertShapeMode { get; set; }

        public bool EditingMode { get; set; }

        public bool ScriptRunning { get; set; }

        public int SelectedSheets { get; set; } = 1;

        public int ActiveSheet { get; set; }

        /// <summary>The defined names and the cell each stands for.</summary>
        public Dictionary<string, string> DefinedNames { get; } = new Dictionary<string, string>();

        public string ActiveCell { get; set; } = "A1";

        /// <summary>The functions used last, newest first.</summary>
        public List<string> RecentFunctions { get; } = new List<string>();

        /// <summary>Makes this the empty new workbook, or the file at fullName.</summary>
        public void Reset(string fullName, bool readOnly)
        {
            this.fullName = fullName;
            this.readOnly = readOnly;
            ExecutedActions.Clear();
            SelectedObjectTypes.Clear();
            EditingMode = false;
        }

        /// <summary>The document now stands for the file it was saved to; its content stays.</summary>
        public void Saved(string fullName)
        {
            this.fullName = fullName;
            readOnly = false;
        }

        public string GetDocumentFullName()
        {
            return fullName;
        }

        public string GetDocumentPath()
        {
            return fullName == null ? null : Path.GetDirectoryName(fullName);
        }

        public string GetDocumentTitle()
        {
            return fullName == null ? "Book" : Path.GetFileName(fullName);
        }

        public bool IsReadOnlyFile()
        {
            return readOnly;
        }

        public bool IsOpenedFile(string path)
        {
            return fullName != null && !string.IsNullOrEmpty(path) && string.Equals(fullName, Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True for a new workbook that nothing has been done to.</summary>
        public bool CheckDocumentEmpty()
        {
            return fullName == null && ExecutedActions.Count == 0;
        }

        /// <summary>Images open as a picture in the current workbook.</summary>
        public bool IsSupportImageType(string path)
        {
            string extension = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            return extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp" || extension == ".gif";
        }

        public void SetValid(bool valid)
        {
        }

        public bool IsScriptRunning()
        {
            return ScriptRunning;
        }

        public bool IsEnableShortCut()
        {
            return !ScriptRunning;
        }

        public bool IsExistInvokeKey(string key)
        {
            return false;
        }

        public bool IsEditingMode()
        {
            return EditingMode;
        }

        /// <summary>Ends cell editing, keeping the input when commit; true when editing ended.</summary>
        public bool EndEditMode(bool commit, bool moveNext, bool byMouse)
        {
            EditingMode = false;
            return true;
        }

        public void InitSelection()
        {
            SelectedObjectTypes.Clear();
            ActiveCell = "A1";
        }

        public bool IsRangeSelected()
        {
            return SelectedObjectTypes.Count == 0;
        }

        public bool IsPivotTableSelected()
        {
            return PivotTableSelected;
        }

        public bool IsSmartTableSelected()
        {
            return SmartTableSelected;
        }

        /// <summary>Whether an object of this type (-1: of any type) is selected.</summary>
        public bool IsObjectSelected(int objectType, bool includeGroup)
        {
            return objectType < 0 ? SelectedObjectTypes.Count > 0 : SelectedObjectTypes.Contains(objectType);
        }

        public bool IsInsertShapeMode()
        {
            return InsertShapeMode;
        }

        /// <summary>The type of the first selected object; -1 when none is selected.</summary>
        public int GetSelectedObjectType()
        {
            return SelectedObjectTypes.Count == 0 ? -1 : SelectedObjectTypes[0];
        }

        public void GetSelectedObjectList(List<int> objectTypes)
        {
            objectTypes.AddRange(SelectedObjectTypes);
        }

        public int GetSelectedSheets()
        {
            return SelectedSheets;
        }

        public CHclPivotLayoutMgrProxy GetPivotLayoutManager()
        {
            if (pivotLayoutManager == null)
            {
                pivotLayoutManager = new CHclPivotLayoutMgrProxy(this);
            }
            return pivotLayoutManager;
        }

        public bool GetEnableSheetProtection(int flag)
        {
            return (SheetProtection & flag) != 0;
        }

        public void GetActiveCellScreenRect(ref int left, ref int top, ref int right, ref int bottom)
        {
        }

        public bool EditingInCell { get; set; }

        public HashSet<int> RightToLeftSheets { get; } = new HashSet<int>();

        public bool IsEditing()
        {
            return EditingMode;
        }

        public bool IsEditingInCell()
        {
            return EditingInCell;
        }

        public void SetEditingInCell(bool inCell)
        {
            EditingInCell = inCell;
        }

        /// <summary>Ends the formula bar's editing; commit keeps the input.</summary>
        public void EndEdit(bool commit, bool moveNext, bool byMouse)
        {
            EndEditMode(commit, moveNext, byMouse);
        }

        public bool GetSelectRangeWithArrowKey()
        {
            return false;
        }

        public int GetActiveSheet()
        {
            return ActiveSheet;
        }

        /// <summary>The page that the view shows and the document's page count; none until set.</summary>
        public int PageNum { get; set; }

        public int PageCount { get; set; }

        public bool IsSheetDirectionRTL(int sheet)
        {
            return RightToLeftSheets.Contains(sheet);
        }

        public int GetSelectedObjects()
        {
            return SelectedObjectTypes.Count;
        }

        public string[] GetCellNames()
        {
            return DefinedNames.Keys.ToArray();
        }

        public void GotoDefinedName(string name)
        {
            string cell;
            if (name != null && DefinedNames.TryGetValue(name, out cell))
            {
                ActiveCell = cell;
            }
        }

        /// <summary>Selects the name's cell when the name is defined; false when it is not.</summary>
        public bool SelectIfDefinedNameUsed(string name)
        {
            if (name == null || !DefinedNames.ContainsKey(name))
            {
                return false;
            }
            GotoDefinedName(name);
            return true;
        }

        /// <summary>Defines the name for the active cell; false for an empty name or one with a blank.</summary>
        public bool EnterDefinedName(string name, int rangeKind)
        {
            if (string.IsNullOrEmpty(name) || name.Any(char.IsWhiteSpace))
            {
                return false;
            }
            DefinedNames[name] = ActiveCell;
            return true;
        }

        /// <summary>The name of the active cell, or its address when it has none.</summary>
        public string FindCellName()
        {
            string name = DefinedNames.FirstOrDefault(p => p.Value == ActiveCell).Key;
            return name ?? ActiveCell;
        }

        public void SetMemoName(string name)
        {
        }

        public void SetObjectName(string name)
        {
        }

        /// <summary>Puts the recent functions into item 16396 of the set (set 1090).</summary>
        public TalretecParameterSet LoadRecentFuncList(TalretecParameterSet set)
        {
            TalretecParameterArray array = new TalretecParameterArray(RecentFunctions.Count);
            for (int i = 0; i < RecentFunctions.Count; i++)
            {
                array.SetString(i, RecentFunctions[i]);
            }
            set.SetItemArray(16396, array);
            return set;
        }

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

        public void Dispose()
        {
        }
    }

    /// <summary>The layout of the document's pivot tables, which the pivot field pane edits.</summary>
    public class CHclPivotLayoutMgrProxy
    {
        private readonly HclDocProxy document;

        public CHclPivotLayoutMgrProxy(HclDocProxy document)
        {
            this.document = document;
        }

        /// <summary>The pivot field pane can be used while a pivot table is selected.</summary>
        public bool IsEnableWorkSpace()
        {
            return document.PivotTableSelected;
        }
    }
}
