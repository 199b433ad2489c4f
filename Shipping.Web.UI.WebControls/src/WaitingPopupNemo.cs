using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de WaitingPopup da Syncfusion
	/// </summary>
	[ToolboxData("<{0}:WaitingPopupNemo runat=server></{0}:WaitingPopupNemo>")]
	public class WaitingPopupNemo : Syncfusion.Web.UI.WebControls.Tools.WaitingPopup
	{
		/// <summary>
		/// Construtor do objeto WaitingPopup
		/// </summary>
		public WaitingPopupNemo()
		{
		}
	}
}
