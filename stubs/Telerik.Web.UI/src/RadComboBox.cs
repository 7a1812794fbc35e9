// Stand-in for Telerik.Web.UI's RadComboBox: a DropDownList with the members the pages call, and
// load-on-demand done with a plain postback.
//
// Markup: <telerik:RadComboBox ID="cmb_Employees" runat="server" EnableLoadOnDemand="true"
//             AutoPostBack="true" OnItemsRequested="..." OnSelectedIndexChanged="..." />
// With EnableLoadOnDemand="true" the combo renders a text box named "<UniqueID>$text" before the
// list; posting the form with a new text there (typing and leaving the box posts back) raises
// ItemsRequested with that Text and NumberOfItems 0, after the list is cleared. Posting the same
// text together with "<UniqueID>$more" (the "More" button, shown until EndOfItems) asks for the
// next items, with NumberOfItems the count already in the list. Choosing an item posts its value
// under "<UniqueID>" and raises SelectedIndexChanged. Items persist in view state.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);
    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        public RadComboBoxItemsRequestedEventArgs(string text, int numberOfItems)
        {
            Text = text;
            NumberOfItems = numberOfItems;
        }

        public string Text { get; private set; }

        public int NumberOfItems { get; private set; }

        public bool EndOfItems { get; set; }
    }

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>An item of the combo: a view of one ListItem of the list.</summary>
    public class RadComboBoxItem
    {
        private readonly ListItem _item;

        public RadComboBoxItem() : this(new ListItem())
        {
        }

        public RadComboBoxItem(string text, string value) : this(new ListItem(text, value))
        {
        }

        internal RadComboBoxItem(ListItem item)
        {
            _item = item;
        }

        public string Text
        {
            get { return _item.Text; }
            set { _item.Text = value; }
        }

        public string Value
        {
            get { return _item.Value; }
            set { _item.Value = value; }
        }

        public bool Selected
        {
            get { return _item.Selected; }
            set { _item.Selected = value; }
        }

        public AttributeCollection Attributes
        {
            get { return _item.Attributes; }
        }

        public static implicit operator ListItem(RadComboBoxItem item)
        {
            return item == null ? null : item._item;
        }
    }

    /// <summary>
    /// Derives from DropDownList and renders a select element, whereas Telerik's RadComboBox is a
    /// control of its own with a client-side drop-down, so Items here holds ListItem objects, not
    /// RadComboBoxItem objects.
    /// </summary>
    public class RadComboBox : DropDownList
    {
        private bool _itemsRequestPending;
        private bool _itemsRequestMore;
        private string _itemsRequestText;
        private bool _selectionChanged;

        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;
        public new event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

        public bool EnableLoadOnDemand
        {
            get { object o = ViewState["EnableLoadOnDemand"]; return o != null && (bool)o; }
            set { ViewState["EnableLoadOnDemand"] = value; }
        }

        private string RequestedText
        {
            get { return (string)ViewState["RequestedText"] ?? ""; }
            set { ViewState["RequestedText"] = value; }
        }

        private bool EndOfItems
        {
            get { object o = ViewState["EndOfItems"]; return o == null || (bool)o; }
            set { ViewState["EndOfItems"] = value; }
        }

        public RadComboBoxItem FindItemByValue(string value)
        {
            ListItem item = Items.FindByValue(value);
            // Each call wraps the found ListItem in a new RadComboBoxItem, so two finds of one
            // value give different objects that share the same ListItem; Telerik returns the item
            // stored in its collection.
            return item == null ? null : new RadComboBoxItem(item);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && EnableLoadOnDemand)
            {
                Page.RegisterRequiresPostBack(this);
            }
        }

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (!EnableLoadOnDemand)
            {
                return base.LoadPostData(postDataKey, postCollection);
            }
            string text = postCollection[UniqueID + "$text"];
            bool more = postCollection[UniqueID + "$more"] != null;
            if (text != null && (text != RequestedText || more))
            {
                _itemsRequestPending = true;
                _itemsRequestMore = more && text == RequestedText;
                _itemsRequestText = text;
            }
            // Only a value of the list chosen by the user changes the selection; the leading empty
            // option (nothing chosen yet) does not.
            string value = postCollection[postDataKey];
            if (!string.IsNullOrEmpty(value))
            {
                ListItem posted = Items.FindByValue(value);
                if (posted != null && !posted.Selected)
                {
                    ClearSelection();
                    posted.Selected = true;
                    _selectionChanged = true;
                }
            }
            return _itemsRequestPending || _selectionChanged;
        }

        protected override void RaisePostDataChangedEvent()
        {
            if (!EnableLoadOnDemand)
            {
                base.RaisePostDataChangedEvent();
                return;
            }
            if (_selectionChanged)
            {
                base.RaisePostDataChangedEvent();
            }
            if (_itemsRequestPending)
            {
                if (!_itemsRequestMore)
                {
                    Items.Clear();
                }
                RadComboBoxItemsRequestedEventArgs args = new RadComboBoxItemsRequestedEventArgs(_itemsRequestText, Items.Count);
                RequestedText = _itemsRequestText;
                if (ItemsRequested != null)
                {
                    ItemsRequested(this, args);
                }
                EndOfItems = args.EndOfItems;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndexChanged != null)
            {
                ListItem item = SelectedItem;
                SelectedIndexChanged(this, new RadComboBoxSelectedIndexChangedEventArgs(item == null ? "" : item.Text, item == null ? "" : item.Value));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (EnableLoadOnDemand)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$text");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, RequestedText);
                writer.AddAttribute("placeholder", "Type to search");
                if (Page != null)
                {
                    writer.AddAttribute("onchange", Page.ClientScript.GetPostBackEventReference(this, ""));
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            base.Render(writer);
            if (EnableLoadOnDemand && !EndOfItems)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$more");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, "More");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // This blank option exists only in this stub: a select with no selected option shows
            // and posts its first item, so without it the first loaded item would look chosen.
            if (EnableLoadOnDemand && Items.FindByValue("") == null && !HasSelection())
            {
                writer.Write("<option value=\"\"></option>");
            }
            base.RenderContents(writer);
        }

        private bool HasSelection()
        {
            foreach (ListItem item in Items)
            {
                if (item.Selected)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
