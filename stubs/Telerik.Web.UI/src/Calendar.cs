// Namespace Telerik.Web.UI.Calendar of the Telerik.Web.UI stand-in: page 014 names it in a using
// directive only, so it holds just this event-args type of the date pickers' namespace.
using System;

namespace Telerik.Web.UI.Calendar
{
    public class SelectedDateChangedEventArgs : EventArgs
    {
    }
}
