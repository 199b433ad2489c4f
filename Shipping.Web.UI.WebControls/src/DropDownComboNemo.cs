using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa uma combo.
	/// </summary>
	[ToolboxData("<{0}:DropDownComboNemo runat=server></{0}:DropDownComboNemo>")]
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.DropDownList))]
	public class DropDownComboNemo : System.Web.UI.WebControls.DropDownList
	{
		/// <summary>
		/// Construtor do objeto DropDownList.
		/// </summary>
		public DropDownComboNemo()
		{
		}
	}
}
