// Stands in for ObjectListView (BrightIdeasSoftware): a virtual-mode ListView showing one row per object.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None,
            Submenu
        }

        private readonly List<object> objects = new List<object>();

        public ObjectListView()
        {
            // Every list is virtual here, whereas in ObjectListView only FastObjectListView and
            // the other virtual lists are, and a plain ObjectListView holds real items.
            VirtualMode = true;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public int RowHeight { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }

        /// <summary>
        /// The row of the (first) selected object, or null.
        /// </summary>
        public ListViewItem SelectedItem
        {
            get { return SelectedIndices.Count > 0 ? Items[SelectedIndices[0]] : null; }
        }

        public void AddObject(object modelObject)
        {
            AddObjects(new[] { modelObject });
        }

        public void AddObjects(ICollection modelObjects)
        {
            foreach (object o in modelObjects)
            {
                objects.Add(o);
            }
            VirtualListSize = objects.Count;
            Invalidate();
        }

        public void RefreshObject(object modelObject)
        {
            int index = objects.IndexOf(modelObject);
            if (index >= 0)
            {
                RedrawItems(index, index, false);
            }
        }

        public int GetItemCount()
        {
            return objects.Count;
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            object model = objects[e.ItemIndex];
            string[] texts = new string[Columns.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                // Only one public property named by AspectName is read here; ObjectListView also
                // follows dotted paths, fields and methods, and honours AspectGetter.
                string aspect = (Columns[i] as OLVColumn)?.AspectName;
                object value = string.IsNullOrEmpty(aspect) ? null : model.GetType().GetProperty(aspect)?.GetValue(model, null);
                texts[i] = value?.ToString() ?? "";
            }
            e.Item = new ListViewItem(texts);
            base.OnRetrieveVirtualItem(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class FastObjectListView : ObjectListView
    {
    }

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public Rectangle? CellPadding { get; set; }
        public bool FillsFreeSpace { get; set; }
    }
}
