// Stand-in for Telerik.Web.UI's RadGrid (a commercial control library that no registry serves):
// a data-bound grid built on ASP.NET's CompositeDataBoundControl, with only the members the pages
// call. It binds its DataSource, raises NeedDataSource, ItemCreated and PageIndexChanged, keeps
// data keys, cell texts and selected rows across postbacks in view state, and pages.
//
// Markup the pages must use:
//   <telerik:RadGrid ID="Grid_Devices" runat="server" AutoGenerateColumns="false"
//       AllowMultiRowSelection="true" AllowPaging="true" PageSize="10" AllowCustomPaging="false"
//       OnNeedDataSource="..." OnItemCreated="..." OnPageIndexChanged="...">
//     <MasterTableView DataKeyNames="DeviceId">
//       <Columns>
//         <telerik:GridBoundColumn DataField="DeviceName" UniqueName="DeviceName" HeaderText="Device Name" />
//       </Columns>
//     </MasterTableView>
//   </telerik:RadGrid>
// * DataKeyNames goes on <MasterTableView>, never on the grid itself.
// * AllowMultiRowSelection="true" gives every data row a checkbox named "<grid UniqueID>$sel" with
//   the row's index on the page as value; on every postback the checked boxes posted with the form
//   become SelectedItems (none posted: nothing selected).
// * The pager row (AllowPaging="true") holds page links that post back "__EVENTTARGET=<grid
//   UniqueID>, __EVENTARGUMENT=Page$<n>" (n counted from 1) and a RadComboBox with ID
//   "PageSizeComboBox" whose change sets PageSize. AllowCustomPaging="true" means the data source
//   holds one page only and VirtualItemCount the total (page 011's Grid_Users).
// * Empty cells hold "&nbsp;". Cell texts are not HTML-encoded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridPageChangedEventHandler(object sender, GridPageChangedEventArgs e);

    public class GridNeedDataSourceEventArgs : EventArgs
    {
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public class GridPageChangedEventArgs : EventArgs
    {
        public GridPageChangedEventArgs(int newPageIndex)
        {
            NewPageIndex = newPageIndex;
        }

        public int NewPageIndex { get; private set; }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadGrid : CompositeDataBoundControl, IPostBackDataHandler, IPostBackEventHandler
    {
        private GridTableView _masterTableView;
        private readonly List<GridColumn> _autoColumns = new List<GridColumn>();
        private readonly List<GridItem> _allItems = new List<GridItem>();
        private readonly List<GridDataItem> _dataItems = new List<GridDataItem>();
        private Table _table;
        // Rows kept in view state: one Pair(string[] cell texts, ArrayList data key values) a row.
        private ArrayList _savedRows;
        private bool _hasSavedState;
        private bool _boundThisRequest;
        private bool _dataSourceSetUnbound;
        private int _dataSourceCount;

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridPageChangedEventHandler PageIndexChanged;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridTableView MasterTableView
        {
            get
            {
                if (_masterTableView == null)
                {
                    _masterTableView = new GridTableView(this);
                }
                return _masterTableView;
            }
        }

        [Browsable(false)]
        public GridColumnCollection Columns
        {
            get { return MasterTableView.Columns; }
        }

        public bool AutoGenerateColumns
        {
            get { object o = ViewState["AutoGenerateColumns"]; return o == null || (bool)o; }
            set { ViewState["AutoGenerateColumns"] = value; }
        }

        public bool AllowPaging
        {
            get { object o = ViewState["AllowPaging"]; return o != null && (bool)o; }
            set { ViewState["AllowPaging"] = value; }
        }

        public bool AllowCustomPaging
        {
            get { object o = ViewState["AllowCustomPaging"]; return o != null && (bool)o; }
            set { ViewState["AllowCustomPaging"] = value; }
        }

        public bool AllowMultiRowSelection
        {
            get { object o = ViewState["AllowMultiRowSelection"]; return o != null && (bool)o; }
            set { ViewState["AllowMultiRowSelection"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int VirtualItemCount
        {
            get { object o = ViewState["VirtualItemCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["VirtualItemCount"] = value; }
        }

        internal string FilterExpression
        {
            get { return (string)ViewState["FilterExpression"] ?? ""; }
            set { ViewState["FilterExpression"] = value; }
        }

        public override object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;
                _dataSourceSetUnbound = true;
            }
        }

        /// <summary>The data rows of the current page.</summary>
        [Browsable(false)]
        public ReadOnlyCollection<GridDataItem> Items
        {
            get
            {
                EnsureChildControls();
                return new ReadOnlyCollection<GridDataItem>(_dataItems);
            }
        }

        [Browsable(false)]
        public ReadOnlyCollection<GridDataItem> SelectedItems
        {
            get
            {
                EnsureChildControls();
                return new ReadOnlyCollection<GridDataItem>(_dataItems.FindAll(i => i.Selected));
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        /// <summary>Asks the page for data through NeedDataSource and binds it at once.</summary>
        public void Rebind()
        {
            OnNeedDataSource(new GridNeedDataSourceEventArgs());
            DataBind();
        }

        protected virtual void OnNeedDataSource(GridNeedDataSourceEventArgs e)
        {
            if (NeedDataSource != null)
            {
                NeedDataSource(this, e);
            }
        }

        protected virtual void OnItemCreated(GridItemEventArgs e)
        {
            if (ItemCreated != null)
            {
                ItemCreated(this, e);
            }
        }

        protected virtual void OnPageIndexChanged(GridPageChangedEventArgs e)
        {
            if (PageIndexChanged != null)
            {
                PageIndexChanged(this, e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // First request: the grid asks for its data itself once the page has loaded.
            if (!_hasSavedState && !_boundThisRequest)
            {
                Rebind();
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // A data source assigned after the last bind (say in a click handler) is shown.
            if (_dataSourceSetUnbound)
            {
                DataBind();
            }
            base.OnPreRender(e);
            if (Page != null && AllowMultiRowSelection)
            {
                Page.RegisterRequiresPostBack(this);
            }
            if (_table != null)
            {
                List<GridColumn> columns = RenderedColumns();
                foreach (GridItem item in _allItems)
                {
                    GridHeaderItem header = item as GridHeaderItem;
                    if (header != null)
                    {
                        int offset = AllowMultiRowSelection ? 1 : 0;
                        for (int i = 0; i < columns.Count && i + offset < header.Cells.Count; i++)
                        {
                            header.Cells[i + offset].Text = columns[i].HeaderText;
                        }
                    }
                }
            }
        }

        // Binding is driven by the grid itself (OnLoad, Rebind, OnPreRender), not by the base class.
        protected override void EnsureDataBound()
        {
        }

        /// <summary>
        /// This stub binds only base.DataSource and, with the empty EnsureDataBound above, never
        /// binds on its own. A DataSourceID set on the grid is therefore never used, unlike
        /// ASP.NET's DataBoundControl, which selects data from the named data source control.
        /// </summary>
        protected override void PerformSelect()
        {
            OnDataBinding(EventArgs.Empty);
            IEnumerable data = ResolveData(base.DataSource);
            _dataSourceSetUnbound = false;
            _boundThisRequest = true;
            ChildControlsCreated = true;
            CreateChildControls(data, true);
            OnDataBound(EventArgs.Empty);
        }

        private static IEnumerable ResolveData(object source)
        {
            IListSource listSource = source as IListSource;
            if (listSource != null)
            {
                return listSource.GetList();
            }
            return source as IEnumerable ?? new object[0];
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            _allItems.Clear();
            _dataItems.Clear();
            _table = null;
            if (_savedRows != null)
            {
                CreateChildControls(null, false);
            }
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            Controls.Clear();
            _allItems.Clear();
            _dataItems.Clear();
            _table = new Table();
            _table.ID = "MasterTableView";
            _table.CssClass = "rgMasterTable";
            Controls.Add(_table);

            List<object[]> rows = new List<object[]>();
            if (dataBinding)
            {
                List<object> all = new List<object>();
                foreach (object o in dataSource)
                {
                    all.Add(o);
                }
                if (AutoGenerateColumns)
                {
                    GenerateColumns(dataSource, all);
                }
                _dataSourceCount = AllowCustomPaging ? VirtualItemCount : all.Count;
                IEnumerable<object> pageRows = all;
                if (AllowPaging && !AllowCustomPaging)
                {
                    int pageCount = Math.Max(1, (all.Count + PageSize - 1) / PageSize);
                    if (CurrentPageIndex >= pageCount)
                    {
                        CurrentPageIndex = pageCount - 1;
                    }
                    int start = CurrentPageIndex * PageSize;
                    pageRows = all.GetRange(Math.Min(start, all.Count), Math.Max(0, Math.Min(PageSize, all.Count - start)));
                }
                List<GridColumn> columns = RenderedColumns();
                string[] keyNames = MasterTableView.DataKeyNames ?? new string[0];
                _savedRows = new ArrayList();
                foreach (object dataItem in pageRows)
                {
                    string[] texts = new string[columns.Count];
                    for (int i = 0; i < columns.Count; i++)
                    {
                        texts[i] = columns[i].GetCellText(dataItem);
                    }
                    ArrayList keys = new ArrayList();
                    foreach (string keyName in keyNames)
                    {
                        object value = DataBinder.GetPropertyValue(dataItem, keyName);
                        keys.Add(value == DBNull.Value ? null : value);
                    }
                    _savedRows.Add(new Pair(texts, keys));
                }
            }

            List<GridColumn> cols = RenderedColumns();
            GridHeaderItem headerItem = new GridHeaderItem(MasterTableView);
            if (AllowMultiRowSelection)
            {
                headerItem.Cells.Add(new TableHeaderCell());
            }
            foreach (GridColumn column in cols)
            {
                headerItem.Cells.Add(new TableHeaderCell { Text = column.HeaderText });
            }
            AddItem(headerItem);

            for (int r = 0; r < _savedRows.Count; r++)
            {
                Pair row = (Pair)_savedRows[r];
                GridDataItem item = new GridDataItem(MasterTableView, r, (ArrayList)row.Second);
                if (AllowMultiRowSelection)
                {
                    // Telerik's RadGrid adds no checkbox column for AllowMultiRowSelection alone;
                    // a GridClientSelectColumn does that. This stub puts a checkbox cell first in
                    // every data row whenever the flag is on, so every bound column's cell index
                    // moves up by one.
                    item.Cells.Add(new GridSelectCell(item));
                }
                foreach (string text in (string[])row.First)
                {
                    item.Cells.Add(new TableCell { Text = text });
                }
                _dataItems.Add(item);
                AddItem(item);
            }

            if (AllowPaging)
            {
                GridPagerItem pager = new GridPagerItem(MasterTableView, new GridPagingManager(_dataSourceCount));
                TableCell cell = new TableCell();
                cell.ColumnSpan = cols.Count + (AllowMultiRowSelection ? 1 : 0);
                int pageCount = Math.Max(1, (_dataSourceCount + PageSize - 1) / PageSize);
                for (int p = 0; p < pageCount; p++)
                {
                    cell.Controls.Add(new GridPageLink(this, p, p == CurrentPageIndex));
                }
                cell.Controls.Add(new LiteralControl(" Page size: "));
                RadComboBox pageSizeCombo = new RadComboBox();
                pageSizeCombo.ID = "PageSizeComboBox";
                pageSizeCombo.AutoPostBack = true;
                pageSizeCombo.SelectedIndexChanged += PageSizeCombo_SelectedIndexChanged;
                // The default sizes; a page's ItemCreated handler may replace them.
                foreach (string size in new[] { "10", "20", "50" })
                {
                    pageSizeCombo.Items.Add(new ListItem(size, size) { Selected = size == PageSize.ToString(CultureInfo.InvariantCulture) });
                }
                cell.Controls.Add(pageSizeCombo);
                cell.Controls.Add(new LiteralControl(" " + _dataSourceCount.ToString(CultureInfo.InvariantCulture) + " items in " + pageCount.ToString(CultureInfo.InvariantCulture) + " pages"));
                pager.Cells.Add(cell);
                AddItem(pager);
            }
            return _savedRows.Count;
        }

        private void AddItem(GridItem item)
        {
            _table.Rows.Add(item);
            _allItems.Add(item);
            OnItemCreated(new GridItemEventArgs(item));
        }

        private void GenerateColumns(IEnumerable dataSource, List<object> all)
        {
            _autoColumns.Clear();
            PropertyDescriptorCollection props = null;
            ITypedList typed = dataSource as ITypedList;
            if (typed != null)
            {
                props = typed.GetItemProperties(null);
            }
            else if (all.Count > 0)
            {
                props = TypeDescriptor.GetProperties(all[0]);
            }
            if (props == null)
            {
                return;
            }
            foreach (PropertyDescriptor prop in props)
            {
                _autoColumns.Add(new GridBoundColumn { DataField = prop.Name, HeaderText = prop.Name });
            }
        }

        internal List<GridColumn> RenderedColumns()
        {
            List<GridColumn> columns = new List<GridColumn>(Columns);
            columns.AddRange(_autoColumns);
            return columns;
        }

        internal int CellIndexOf(string uniqueName)
        {
            List<GridColumn> columns = RenderedColumns();
            for (int i = 0; i < columns.Count; i++)
            {
                if (string.Equals(columns[i].UniqueName, uniqueName, StringComparison.Ordinal))
                {
                    return i + (AllowMultiRowSelection ? 1 : 0);
                }
            }
            throw new ArgumentException("Cannot find a cell bound to column name '" + uniqueName + "'");
        }

        private void PageSizeCombo_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            int size;
            if (int.TryParse(e.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out size) && size > 0)
            {
                PageSize = size;
                CurrentPageIndex = 0;
                Rebind();
            }
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            int page;
            if (eventArgument != null && eventArgument.StartsWith("Page$", StringComparison.Ordinal)
                && int.TryParse(eventArgument.Substring(5), NumberStyles.Integer, CultureInfo.InvariantCulture, out page) && page >= 1)
            {
                OnPageIndexChanged(new GridPageChangedEventArgs(page - 1));
                CurrentPageIndex = page - 1;
                Rebind();
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (AllowMultiRowSelection)
            {
                EnsureChildControls();
                string[] checkedRows = postCollection.GetValues(UniqueID + "$sel") ?? new string[0];
                foreach (GridDataItem item in _dataItems)
                {
                    item.Selected = Array.IndexOf(checkedRows, item.ItemIndex.ToString(CultureInfo.InvariantCulture)) >= 0;
                }
            }
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }

        protected override object SaveViewState()
        {
            List<GridColumn> columns = RenderedColumns();
            string[] headers = new string[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                headers[i] = columns[i].HeaderText;
            }
            string[] autoFields = new string[_autoColumns.Count];
            for (int i = 0; i < _autoColumns.Count; i++)
            {
                autoFields[i] = ((GridBoundColumn)_autoColumns[i]).DataField;
            }
            ArrayList selected = new ArrayList();
            foreach (GridDataItem item in _dataItems)
            {
                if (item.Selected)
                {
                    selected.Add(item.ItemIndex);
                }
            }
            ArrayList state = new ArrayList { _savedRows ?? new ArrayList(), autoFields, headers, selected, _dataSourceCount };
            return new Pair(base.SaveViewState(), state);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = savedState as Pair;
            if (pair == null)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(pair.First);
            ArrayList state = (ArrayList)pair.Second;
            _savedRows = (ArrayList)state[0];
            _autoColumns.Clear();
            foreach (string field in (string[])state[1])
            {
                _autoColumns.Add(new GridBoundColumn { DataField = field, HeaderText = field });
            }
            List<GridColumn> columns = RenderedColumns();
            string[] headers = (string[])state[2];
            for (int i = 0; i < headers.Length && i < columns.Count; i++)
            {
                columns[i].HeaderText = headers[i];
            }
            _dataSourceCount = (int)state[4];
            _hasSavedState = true;
            ChildControlsCreated = false;
            EnsureChildControls();
            foreach (int index in (ArrayList)state[3])
            {
                if (index < _dataItems.Count)
                {
                    _dataItems[index].Selected = true;
                }
            }
        }

        private sealed class GridSelectCell : TableCell
        {
            private readonly GridDataItem _item;

            public GridSelectCell(GridDataItem item)
            {
                _item = item;
            }

            protected override void RenderContents(HtmlTextWriter writer)
            {
                RadGrid grid = _item.OwnerTableView.OwnerGrid;
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, grid.UniqueID + "$sel");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, _item.ItemIndex.ToString(CultureInfo.InvariantCulture));
                if (_item.Selected)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
        }

        private sealed class GridPageLink : Control
        {
            private readonly RadGrid _grid;
            private readonly int _pageIndex;
            private readonly bool _current;

            public GridPageLink(RadGrid grid, int pageIndex, bool current)
            {
                _grid = grid;
                _pageIndex = pageIndex;
                _current = current;
            }

            protected override void Render(HtmlTextWriter writer)
            {
                string number = (_pageIndex + 1).ToString(CultureInfo.InvariantCulture);
                if (_current)
                {
                    writer.Write("<span class=\"rgCurrentPage\">" + number + "</span> ");
                    return;
                }
                string href = Page.ClientScript.GetPostBackClientHyperlink(_grid, "Page$" + number);
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + number + "</a> ");
            }
        }
    }

    /// <summary>The grid's table: data keys, paging figures and columns (state kept by the grid).</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class GridTableView
    {
        private readonly RadGrid _owner;
        private readonly GridColumnCollection _columns = new GridColumnCollection();

        internal GridTableView(RadGrid owner)
        {
            _owner = owner;
        }

        internal RadGrid OwnerGrid
        {
            get { return _owner; }
        }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }

        /// <summary>
        /// In this stub the value is only kept in the grid's view state and nothing filters the
        /// bound rows by it, whereas Telerik's table view applies the filter expression to its data
        /// when it binds.
        /// </summary>
        public string FilterExpression
        {
            get { return _owner.FilterExpression; }
            set { _owner.FilterExpression = value; }
        }

        public int VirtualItemCount
        {
            get { return _owner.VirtualItemCount; }
            set { _owner.VirtualItemCount = value; }
        }

        public int PageSize
        {
            get { return _owner.PageSize; }
            set { _owner.PageSize = value; }
        }

        public string ClientID
        {
            get { return _owner.ClientID + "_MasterTableView"; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns
        {
            get { return _columns; }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }

    public abstract class GridColumn
    {
        private string _uniqueName;

        public string HeaderText { get; set; }

        public string UniqueName
        {
            get { return _uniqueName ?? DefaultUniqueName; }
            set { _uniqueName = value; }
        }

        protected virtual string DefaultUniqueName
        {
            get { return ""; }
        }

        internal abstract string GetCellText(object dataItem);
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }

        public string DataFormatString { get; set; }

        protected override string DefaultUniqueName
        {
            get { return DataField ?? ""; }
        }

        internal override string GetCellText(object dataItem)
        {
            object value = string.IsNullOrEmpty(DataField) ? null : DataBinder.GetPropertyValue(dataItem, DataField);
            if (value == null || value == DBNull.Value)
            {
                return "&nbsp;";
            }
            string text = string.IsNullOrEmpty(DataFormatString) ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, DataFormatString, value);
            return text.Length == 0 ? "&nbsp;" : text;
        }
    }

    /// <summary>A row of the grid: header, data or pager.</summary>
    public class GridItem : TableRow, INamingContainer
    {
        private readonly GridTableView _owner;

        internal GridItem(GridTableView owner, int itemIndex)
        {
            _owner = owner;
            ItemIndex = itemIndex;
        }

        public GridTableView OwnerTableView
        {
            get { return _owner; }
        }

        internal int ItemIndex { get; private set; }
    }

    internal class GridHeaderItem : GridItem
    {
        internal GridHeaderItem(GridTableView owner) : base(owner, -1)
        {
        }
    }

    public class GridEditableItem : GridItem
    {
        private readonly ArrayList _keyValues;

        internal GridEditableItem(GridTableView owner, int itemIndex, ArrayList keyValues) : base(owner, itemIndex)
        {
            _keyValues = keyValues;
        }

        /// <summary>The cell of the column with this UniqueName.</summary>
        public TableCell this[string columnUniqueName]
        {
            get { return Cells[OwnerTableView.OwnerGrid.CellIndexOf(columnUniqueName)]; }
        }

        public object GetDataKeyValue(string keyName)
        {
            string[] names = OwnerTableView.DataKeyNames ?? new string[0];
            int index = Array.IndexOf(names, keyName);
            if (index < 0 || index >= _keyValues.Count)
            {
                throw new ArgumentException("'" + keyName + "' is not one of the DataKeyNames of the table");
            }
            return _keyValues[index];
        }
    }

    public class GridDataItem : GridEditableItem
    {
        internal GridDataItem(GridTableView owner, int itemIndex, ArrayList keyValues) : base(owner, itemIndex, keyValues)
        {
        }

        public bool Selected { get; set; }
    }

    public class GridPagerItem : GridItem
    {
        internal GridPagerItem(GridTableView owner, GridPagingManager paging) : base(owner, -1)
        {
            Paging = paging;
        }

        public GridPagingManager Paging { get; private set; }
    }

    public class GridPagingManager
    {
        internal GridPagingManager(int dataSourceCount)
        {
            DataSourceCount = dataSourceCount;
        }

        /// <summary>The number of records in the whole data source (all pages).</summary>
        public int DataSourceCount { get; private set; }
    }
}
