// Stand-in for the native engine (HclAppModule): the object selection pane, the cloud (Netffice) module,
// the DRM check and the app's file filters, as the spreadsheet's actors call them.
using System;
using System.Collections.Generic;

namespace HclAppModule
{
    /// <summary>The id of a shape (drawing object) of the sheet, as the object selection pane lists it.</summary>
    public class HclShapeIdData
    {
        public uint shapeID;

        public List<HclShapeIdData> child = new List<HclShapeIdData>();

        public bool IsSelected;
    }

    /// <summary>The shapes of the active sheet: which are selected and hidden, and their names.</summary>
    public class HclWSSelectObjectProxy
    {
        private static readonly HclWSSelectObjectProxy instance = new HclWSSelectObjectProxy();

        public static HclWSSelectObjectProxy GetInstance()
        {
            return instance;
        }

        /// <summary>The shapes of the sheet by id, with their names.</summary>
        public Dictionary<uint, string> Shapes { get; } = new Dictionary<uint, string>();

        public HashSet<uint> SelectedShapes { get; } = new HashSet<uint>();

        public HashSet<uint> HiddenShapes { get; } = new HashSet<uint>();

        /// <summary>Selects these shapes; with clear, only these.</summary>
        public void SetShapeSelect(List<uint> shapeIds, bool clear)
        {
            if (clear)
            {
                SelectedShapes.Clear();
            }
            SelectedShapes.UnionWith(shapeIds.FindAll(Shapes.ContainsKey));
        }

        public bool IsAllShapeHidden()
        {
            return Shapes.Count > 0 && HiddenShapes.IsSupersetOf(Shapes.Keys);
        }

        /// <summary>Flips the shapes' show-all state: allHidden tells whether all are hidden now; then all are shown, else all hidden.</summary>
        public void ToggleAllShapeHidden(bool allHidden)
        {
            HiddenShapes.Clear();
            if (!allHidden)
            {
                HiddenShapes.UnionWith(Shapes.Keys);
            }
        }

        public void ToggleVisible(uint shapeId)
        {
            if (Shapes.ContainsKey(shapeId) && !HiddenShapes.Remove(shapeId))
            {
                HiddenShapes.Add(shapeId);
            }
        }

        public void ChangeShapeName(uint shapeId, string name)
        {
            if (Shapes.ContainsKey(shapeId) && !string.IsNullOrEmpty(name))
            {
                Shapes[shapeId] = name;
            }
        }
    }

    /// <summary>The cloud (Netffice) drive module; the cloud session lives on this machine.</summary>
    public class NetfficeUtilProxy
    {
        /// <summary>True while the user is signed in to the cloud.</summary>
        public static bool SessionOpen { get; set; }

        /// <summary>The folder that stands for the cloud's spaces (a space a subfolder).</summary>
        public static string CloudFolder { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "netffice");

        public bool IsUsable()
        {
            return true;
        }

        public bool InitProtocolModule()
        {
            return true;
        }

        public bool FindSessionByNetfficeDriveUrl()
        {
            return SessionOpen;
        }

        public bool IsConfigExist(string space, string fileName)
        {
            return System.IO.File.Exists(System.IO.Path.Combine(CloudFolder, space, fileName));
        }

        public void NetfficeLogout()
        {
            SessionOpen = false;
        }
    }

    /// <summary>The DRM (document rights) module. It holds no rights here and refuses every protected action.</summary>
    public class HclDRMManagerProxy
    {
        private static readonly HclDRMManagerProxy instance = new HclDRMManagerProxy();

        public static HclDRMManagerProxy Instance
        {
            get { return instance; }
        }

        public bool CheckActionExecute(string commandName, IntPtr owner)
        {
            return false;
        }
    }

    public static class HclUtilProxy
    {
        /// <summary>The file filter of the open dialog: the spreadsheet's own files and the ones it reads.</summary>
        public static string GetOpenFilter()
        {
            return "Spreadsheet (*.cell)|*.cell|Excel (*.xlsx;*.xls)|*.xlsx;*.xls|CSV (*.csv)|*.csv";
        }
    }
}
