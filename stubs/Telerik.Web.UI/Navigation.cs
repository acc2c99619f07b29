// Stand-in for the commercial Telerik.Web.UI library, which no registry serves: the members that the preferences
// page calls, rendered with System.Web. Properties that only shape the real library's look or client-side behaviour
// are plain properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum AnimationType { None, OutQuint }

    public class AnimationSettings
    {
        public AnimationType Type { get; set; }
        public int Duration { get; set; }
    }

    public class RadMultiPage : WebControl
    {
        public RadMultiPage() : base(HtmlTextWriterTag.Div) { }

        public int SelectedIndex
        {
            get { return (int?)ViewState["SelectedIndex"] ?? 0; }
            set { ViewState["SelectedIndex"] = value; }
        }

        public List<RadPageView> PageViews
        {
            get { return Controls.OfType<RadPageView>().ToList(); }
        }
    }

    // Every page view is rendered; all but the multi-page's selected one are hidden.
    public class RadPageView : WebControl
    {
        public RadPageView() : base(HtmlTextWriterTag.Div) { }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            RadMultiPage multiPage = (RadMultiPage)Parent;
            if (multiPage.PageViews.IndexOf(this) != multiPage.SelectedIndex)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
        }
    }

    public class RadTab
    {
        public RadTab(string text) { Text = text; }

        public string Text { get; set; }
    }

    // Each tab posts back and selects its page view of the multi-page named by MultiPageID.
    public class RadTabStrip : WebControl, IPostBackEventHandler
    {
        public RadTabStrip() : base(HtmlTextWriterTag.Div) { }

        public string MultiPageID { get; set; }
        public List<RadTab> Tabs { get; } = new List<RadTab>();

        private RadMultiPage MultiPage
        {
            get { return (RadMultiPage)NamingContainer.FindControl(MultiPageID); }
        }

        /// <summary>
        /// Every tab is a postback link, so each tab click is a round trip. Telerik's strip
        /// switches the linked page view in the browser unless AutoPostBack is set. The highlighted
        /// tab follows the multi-page's SelectedIndex rather than a selection of the strip's own.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int index = 0; index < Tabs.Count; index++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString()));
                if (index == MultiPage.SelectedIndex)
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtsSelected");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(Tabs[index].Text);
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// The argument is the tab index written by RenderContents. It is parsed with no range
        /// check against the multi-page's views.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            MultiPage.SelectedIndex = int.Parse(eventArgument);
        }
    }

    public class RadMenuItemGroupSettings
    {
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
    }

    public class RadMenuItem : WebControl
    {
        public RadMenuItem() : base(HtmlTextWriterTag.Li) { }

        public List<RadMenuItem> Items { get; } = new List<RadMenuItem>();
        public RadMenuItemGroupSettings GroupSettings { get; } = new RadMenuItemGroupSettings();
        public bool PostBack { get; set; } = true;
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public string HoveredImageUrl { get; set; }
        public string ExpandedImageUrl { get; set; }
        public string FocusedCssClass { get; set; }
    }

    public class RadMenuEventArgs : EventArgs
    {
        public RadMenuEventArgs(RadMenuItem item) { Item = item; }

        public RadMenuItem Item { get; }
    }

    public delegate void RadMenuEventHandler(object sender, RadMenuEventArgs e);

    // Renders its items as nested lists, each with its image and text; an item whose PostBack is true posts back
    // with its index path and raises ItemClick.
    public class RadMenu : WebControl, IPostBackEventHandler
    {
        public RadMenu() : base(HtmlTextWriterTag.Ul) { }

        public List<RadMenuItem> Items { get; } = new List<RadMenuItem>();
        public string Skin { get; set; }
        public string OnClientItemClicking { get; set; }
        public bool ClickToOpen { get; set; }
        public AnimationSettings ExpandAnimation { get; } = new AnimationSettings();
        public AnimationSettings CollapseAnimation { get; } = new AnimationSettings();

        public event RadMenuEventHandler ItemClick;

        // The menu's colours would only frame its skin's item styles, which this stand-in has none of: they are not rendered.
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            Attributes.AddAttributes(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer, Items, "");
        }

        /// <summary>
        /// Builds each item's postback argument as its index path joined by colons. For example,
        /// the first child of the first top-level item is "0:0". The items are rendered directly
        /// and are never added to the control tree.
        /// </summary>
        private void RenderItems(HtmlTextWriter writer, List<RadMenuItem> items, string path)
        {
            for (int index = 0; index < items.Count; index++)
            {
                RadMenuItem item = items[index];
                item.RenderBeginTag(writer);
                if (item.PostBack)
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, path + index));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                if (!string.IsNullOrEmpty(item.ImageUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(item.ImageUrl));
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                }
                writer.WriteEncodedText(item.Text ?? "");
                writer.RenderEndTag();
                if (item.Items.Count > 0)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                    RenderItems(writer, item.Items, path + index + ":");
                    writer.RenderEndTag();
                }
                item.RenderEndTag(writer);
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            List<RadMenuItem> items = Items;
            RadMenuItem item = null;
            foreach (string index in eventArgument.Split(':'))
            {
                item = items[int.Parse(index)];
                items = item.Items;
            }
            if (item.PostBack && ItemClick != null)
                ItemClick(this, new RadMenuEventArgs(item));
        }
    }

    public class RadComboBoxItem
    {
        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Telerik's item has no such conversion. Here it lets a RadComboBoxItem be added to the
        /// DropDownList's ListItem collection. Only Text and Value are copied, so later changes to
        /// the RadComboBoxItem do not reach the list.
        /// </summary>
        public static implicit operator ListItem(RadComboBoxItem item)
        {
            return new ListItem(item.Text, item.Value);
        }
    }

    // A select list that keeps its items in view state.
    public class RadComboBox : DropDownList
    {
    }
}
