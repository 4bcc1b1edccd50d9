// Stand-in for BrightIdeasSoftware's ObjectListView (not served here): a plain WinForms
// ListView that shows the objects added to it, one row each, every cell read from the
// object's property named by its column's AspectName. Only the members DBXConverter uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public bool FillsFreeSpace { get; set; }
        public Rectangle? CellPadding { get; set; }

        internal string GetText(object row)
        {
            var property = row.GetType().GetProperty(AspectName);
            return property == null ? "" : Convert.ToString(property.GetValue(row, null));
        }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { None, InlineMenu, Submenu, ModelDialog }

        readonly List<object> objects = new List<object>();

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        /// <summary>
        /// These settings, like the others set here, only keep their values; unlike in
        /// ObjectListView, none of them changes drawing, filtering, row height or copying.
        /// </summary>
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
        /// <summary>Kept as a setting only: the rows are ordinary ListView items.</summary>
        public new bool VirtualMode { get; set; }

        public ListViewItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0] : null; }
        }

        public int GetItemCount()
        {
            return objects.Count;
        }

        public void AddObject(object modelObject)
        {
            AddObjects(new[] { modelObject });
        }

        public void AddObjects(ICollection modelObjects)
        {
            foreach (object row in modelObjects)
            {
                objects.Add(row);
                Items.Add(new ListViewItem(Texts(row)));
            }
        }

        public void RefreshObject(object modelObject)
        {
            int index = objects.IndexOf(modelObject);
            if (index < 0)
            {
                return;
            }
            string[] texts = Texts(modelObject);
            ListViewItem item = Items[index];
            for (int i = 0; i < texts.Length; i++)
            {
                item.SubItems[i].Text = texts[i];
            }
        }

        string[] Texts(object row)
        {
            var texts = new string[Columns.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                var column = Columns[i] as OLVColumn;
                texts[i] = column == null ? "" : column.GetText(row);
            }
            return texts;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class FastObjectListView : ObjectListView { }
}
