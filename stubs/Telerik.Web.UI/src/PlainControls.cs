// Stand-ins for Telerik.Web.UI controls the pages only declare or click: RadButton (a Button:
// <telerik:RadButton ID=".." runat="server" Text=".." OnClick=".." /> posts back and raises Click),
// RadScriptManager (ASP.NET's ScriptManager), RadScriptBlock (renders its content), and
// RadAjaxManager, RadAjaxLoadingPanel, RadProgressManager, RadProgressArea, which render nothing:
// here every postback is a full page postback.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadButton : Button
    {
    }

    public class RadScriptManager : ScriptManager
    {
    }

    public class RadScriptBlock : Control
    {
    }

    public class RadAjaxManager : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class RadAjaxLoadingPanel : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class RadProgressManager : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class RadProgressArea : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
