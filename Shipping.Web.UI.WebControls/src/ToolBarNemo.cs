using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de ToolBar da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:ToolBarNemo runat=server></{0}:ToolBarNemo>")]
	public class ToolBarNemo : Syncfusion.Web.UI.WebControls.Tools.ToolBar
	{
		/// <summary>
		/// Construtor do objeto ToolBar.
		/// </summary>
		public ToolBarNemo()
		{
		}
	}
}
