// Stand-in for the native engine (HclAppModule): the shapes of the active sheet, for the object selection
// pane. It hands out copies of its shape tree, in the engine's order (last drawn first).
using System.Collections.Generic;
using System.Linq;

namespace HclAppModule
{
    public class HclShapeIdData
    {
        public uint shapeID;

        /// <summary>The shapes of a group; null for a single shape.</summary>
        public List<HclShapeIdData> child;

        public bool IsSelected;

        public string Caption;

        public bool IsHidden;

        internal HclShapeIdData Copy()
        {
            return new HclShapeIdData { shapeID = shapeID, IsSelected = IsSelected, Caption = Caption, IsHidden = IsHidden, child = child == null ? null : child.Select(c => c.Copy()).ToList() };
        }
    }

    public class HclWSSelectObjectProxy
    {
        private static readonly HclWSSelectObjectProxy instance = new HclWSSelectObjectProxy();

        public static HclWSSelectObjectProxy GetInstance()
        {
            return instance;
        }

        /// <summary>The sheet's shapes, groups holding theirs.</summary>
        public List<HclShapeIdData> Shapes { get; } = new List<HclShapeIdData>();

        public List<HclShapeIdData> GetAllShapeId()
        {
            return Shapes.Select(s => s.Copy()).ToList();
        }

        public bool GetShapeDataByID(uint shapeId, ref string caption, ref bool hidden)
        {
            HclShapeIdData shape = Find(Shapes, shapeId);
            if (shape == null)
            {
                return false;
            }
            caption = shape.Caption;
            hidden = shape.IsHidden;
            return true;
        }

        public bool IsVisible(uint shapeId)
        {
            HclShapeIdData shape = Find(Shapes, shapeId);
            return shape != null && !shape.IsHidden;
        }

        public bool IsAllShapeHidden()
        {
            return Shapes.Count > 0 && All(Shapes).All(s => s.IsHidden);
        }

        /// <summary>Selects these shapes; with clear, only these.</summary>
        public void SetShapeSelect(List<uint> shapeIds, bool clear)
        {
            foreach (HclShapeIdData shape in All(Shapes))
            {
                shape.IsSelected = shapeIds.Contains(shape.shapeID) || (!clear && shape.IsSelected);
            }
        }

        /// <summary>Flips the shapes' show-all state: allHidden tells whether all are hidden now; then all are shown, else all hidden.</summary>
        public void ToggleAllShapeHidden(bool allHidden)
        {
            foreach (HclShapeIdData shape in All(Shapes))
            {
                shape.IsHidden = !allHidden;
            }
        }

        public void ToggleVisible(uint shapeId)
        {
            HclShapeIdData shape = Find(Shapes, shapeId);
            if (shape != null)
            {
                shape.IsHidden = !shape.IsHidden;
            }
        }

        public void ChangeShapeName(uint shapeId, string name)
        {
            HclShapeIdData shape = Find(Shapes, shapeId);
            if (shape != null && !string.IsNullOrEmpty(name))
            {
                shape.Caption = name;
            }
        }

        private static IEnumerable<HclShapeIdData> All(List<HclShapeIdData> shapes)
        {
            return shapes.SelectMany(s => new[] { s }.Concat(s.child == null ? Enumerable.Empty<HclShapeIdData>() : All(s.child)));
        }

        private static HclShapeIdData Find(List<HclShapeIdData> shapes, uint shapeId)
        {
            return All(shapes).FirstOrDefault(s => s.shapeID == shapeId);
        }
    }
}
