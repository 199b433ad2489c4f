using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de Callback da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:CallbackPanelNemo runat=server></{0}:CallbackPanelNemo>")]
	public class CallbackPanelNemo : Syncfusion.Web.UI.WebControls.Tools.CallbackPanel
	{
		/// <summary>
		/// Construtor do objeto CallbackPanel
		/// </summary>
		public CallbackPanelNemo()
		{
		}
	}
}
