using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de TextBox.
	/// </summary>
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.TextBox))]
	[ToolboxData("<{0}:TextBoxNemo runat=server></{0}:TextBoxNemo>")]
	public class TextBoxNemo : System.Web.UI.WebControls.TextBox
	{
		/// <summary>
		/// Construtor do objeto TextBox.
		/// </summary>
		public TextBoxNemo()
		{
		}
	}
}
