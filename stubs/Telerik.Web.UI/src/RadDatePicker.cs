// Stand-ins for Telerik.Web.UI's RadDatePicker and RadTimePicker: text boxes whose text is the
// selected date ("yyyy-MM-dd") or time ("HH:mm"), so SelectedDate round-trips through the posted
// form. Markup: <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />. An empty or unreadable
// text gives a null SelectedDate.
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadDatePicker : TextBox
    {
        internal virtual string DateFormat
        {
            get { return "yyyy-MM-dd"; }
        }

        public DateTime? SelectedDate
        {
            get
            {
                string text = (Text ?? "").Trim();
                DateTime value;
                if (DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                    || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                Text = value.HasValue ? value.Value.ToString(DateFormat, CultureInfo.InvariantCulture) : "";
            }
        }
    }

    public class RadTimePicker : RadDatePicker
    {
        internal override string DateFormat
        {
            get { return "HH:mm"; }
        }
    }
}
