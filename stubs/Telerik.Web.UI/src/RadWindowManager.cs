// Stand-ins for Telerik.Web.UI's RadWindowManager and RadWindow. RadAlert writes its alert into the
// page where the manager sits: <div class="rad-alert"> with the title (div.rad-alert-title), the
// optional image, the text (div.rad-alert-text, HTML-encoded) and an OK button whose script hides
// the alert and calls the client callback, if one is named. RadWindow is a plain container
// (<div class="rad-window">) that renders its child controls and, when NavigateUrl is set, a link
// to that page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadWindowManager : Control
    {
        private readonly List<string[]> _alerts = new List<string[]>();

        public void RadAlert(string text, int width, int height, string title, string clientCallBackFunction)
        {
            RadAlert(text, width, height, title, clientCallBackFunction, null);
        }

        public void RadAlert(string text, int width, int height, string title, string clientCallBackFunction, string imageUrl)
        {
            _alerts.Add(new[] { text ?? "", width.ToString(CultureInfo.InvariantCulture), height.ToString(CultureInfo.InvariantCulture), title ?? "", clientCallBackFunction ?? "", imageUrl ?? "" });
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            foreach (string[] alert in _alerts)
            {
                // Width and height become CSS sizes of a block written into the page, not of a
                // movable popup window as in Telerik.
                writer.Write("<div class=\"rad-alert\" role=\"alertdialog\" style=\"width:" + alert[1] + "px;min-height:" + alert[2] + "px\">");
                writer.Write("<div class=\"rad-alert-title\">" + HttpUtility.HtmlEncode(alert[3]) + "</div>");
                if (alert[5].Length > 0)
                {
                    writer.Write("<img class=\"rad-alert-image\" alt=\"\" src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(alert[5].Replace("//", "/"))) + "\" />");
                }
                writer.Write("<div class=\"rad-alert-text\">" + HttpUtility.HtmlEncode(alert[0]) + "</div>");
                string script = "this.parentNode.style.display='none';";
                if (alert[4].Length > 0)
                {
                    script += "if(typeof window['" + HttpUtility.JavaScriptStringEncode(alert[4]) + "']==='function'){window['" + HttpUtility.JavaScriptStringEncode(alert[4]) + "'](true);}";
                }
                writer.Write("<button type=\"button\" onclick=\"" + HttpUtility.HtmlAttributeEncode(script) + "\">OK</button></div>");
            }
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class RadWindow : WebControl
    {
        public string NavigateUrl
        {
            get { return (string)ViewState["NavigateUrl"] ?? ""; }
            set { ViewState["NavigateUrl"] = value; }
        }

        public string Title
        {
            get { return (string)ViewState["Title"] ?? ""; }
            set { ViewState["Title"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "rad-window" : "rad-window " + CssClass);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (NavigateUrl.Length > 0)
            {
                // Telerik's RadWindow loads NavigateUrl inside a popup frame; this stub only
                // writes a link, labelled with Title or else with the URL itself.
                writer.Write("<a class=\"rad-window-link\" href=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(NavigateUrl)) + "\">" + HttpUtility.HtmlEncode(Title.Length > 0 ? Title : NavigateUrl) + "</a>");
            }
            base.RenderContents(writer);
        }
    }
}
