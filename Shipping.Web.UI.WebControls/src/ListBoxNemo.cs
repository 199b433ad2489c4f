using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto ListBox.
	/// </summary>
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.ListBox))]
	[ToolboxData("<{0}:ListBoxNemo runat=server></{0}:ListBoxNemo>")]
	public class ListBoxNemo : System.Web.UI.WebControls.ListBox
	{
		/// <summary>
		/// Construtor do objeto ListBox.
		/// </summary>
		public ListBoxNemo()
		{
		}
	}
}
