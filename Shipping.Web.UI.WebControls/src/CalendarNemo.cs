using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de calendario.
	/// </summary>
	[ToolboxData("<{0}:CalendarNemo runat=server></{0}:CalendarNemo>")]
	public class CalendarNemo : Syncfusion.Web.UI.WebControls.Tools.DropDownCalendarControl
	{
		/// <summary>
		/// Construtor do objeto Calendar.
		/// </summary>
		public CalendarNemo()
		{
		}
	}
}
