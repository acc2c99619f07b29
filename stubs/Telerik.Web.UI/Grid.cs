// Stand-in for the commercial Telerik.Web.UI library, which no registry serves: the grid members that the
// preferences page calls, handed on to System.Web's GridView. Properties that only shape the real library's look or
// client-side behaviour are plain properties.
using System;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridPagerMode { NextPrev }

    public class GridPagerStyle
    {
        public GridPagerMode Mode { get; set; }
    }

    public class GridGroupingSettings
    {
        public bool CaseSensitive { get; set; }
    }

    public class GridSelectingSettings
    {
        public bool AllowRowSelect { get; set; }
    }

    public class GridResizingSettings
    {
        public bool AllowResizeToFit { get; set; }
        public bool AllowColumnResize { get; set; }
        public bool AllowRowResize { get; set; }
        public bool ResizeGridOnColumnResize { get; set; }
        public bool ClipCellContentOnResize { get; set; }
        public bool EnableRealTimeResize { get; set; }
    }

    public class GridClientSettings
    {
        public enum GridColumnsReorderMethod { Swap, Reorder }

        public bool AllowColumnsReorder { get; set; }
        public bool ReorderColumnsOnClient { get; set; }
        public GridColumnsReorderMethod ColumnsReorderMethod { get; set; }
        public bool EnableRowHoverStyle { get; set; }
        public GridSelectingSettings Selecting { get; } = new GridSelectingSettings();
        public GridResizingSettings Resizing { get; } = new GridResizingSettings();
    }

    public class GridFilterMenu : RadMenu
    {
    }

    public class GridTemplateColumn : TemplateField
    {
        /// <summary>
        /// DataField, DataType, AllowFiltering and FilterControlWidth are only stored. Telerik's
        /// template column filters on its DataField, but here the cells come from the templates
        /// alone and nothing filters on them.
        /// </summary>
        public string DataField { get; set; }
        public string UniqueName { get; set; }
        public Type DataType { get; set; }
        public bool AllowFiltering { get; set; }
        public Unit FilterControlWidth { get; set; }
    }

    public class GridColumnCollection
    {
        private readonly DataControlFieldCollection fields;

        internal GridColumnCollection(DataControlFieldCollection fields) { this.fields = fields; }

        public void Add(GridTemplateColumn column)
        {
            fields.Add(column);
        }
    }

    public class GridTableView
    {
        private readonly RadGrid grid;

        internal GridTableView(RadGrid grid)
        {
            this.grid = grid;
            Columns = new GridColumnCollection(grid.Columns);
        }

        public GridColumnCollection Columns { get; }
        public GridPagerStyle PagerStyle { get; } = new GridPagerStyle();
        public string[] ClientDataKeyNames { get; set; }

        public string[] DataKeyNames
        {
            get { return grid.DataKeyNames; }
            set { grid.DataKeyNames = value; }
        }

        public DataKeyArray DataKeyValues
        {
            get { return grid.DataKeys; }
        }
    }

    public class GridItem : GridViewRow
    {
        public GridItem(int rowIndex, int dataItemIndex, DataControlRowType rowType, DataControlRowState rowState)
            : base(rowIndex, dataItemIndex, rowType, rowState) { }

        public int ItemIndex
        {
            get { return RowIndex; }
        }
    }

    public class RadGrid : GridView
    {
        public RadGrid() { MasterTableView = new GridTableView(this); }

        public GridTableView MasterTableView { get; }
        public string Skin { get; set; }
        /// <summary>
        /// Only stored. No filter row is rendered and no filtering happens, unlike Telerik, where
        /// true adds a filtering item under the header.
        /// </summary>
        public bool AllowFilteringByColumn { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool EnableLinqExpressions { get; set; }
        public GridGroupingSettings GroupingSettings { get; } = new GridGroupingSettings();
        public GridClientSettings ClientSettings { get; } = new GridClientSettings();
        public GridFilterMenu FilterMenu { get; } = new GridFilterMenu();

        // The real grid asks its page for the data again to sort or page; this page binds once, so both stay plain.
        public new bool AllowPaging { get; set; }
        public new bool AllowSorting { get; set; }

        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            return new GridItem(rowIndex, dataSourceIndex, rowType, rowState);
        }
    }
}
