using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de Menu da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:MenuNemo runat=server></{0}:MenuNemo>")]
	public class MenuNemo : Syncfusion.Web.UI.WebControls.Tools.Menu
	{
		/// <summary>
		/// Construtor do objeto Menu.
		/// </summary>
		public MenuNemo()
		{
		}
	}
}
