using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de Button.
	/// </summary>
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.Button))]
	[ToolboxData("<{0}:ButtonNemo runat=server></{0}:ButtonNemo>")]
	public class ButtonNemo : System.Web.UI.WebControls.Button
	{
		/// <summary>
		/// Construtor do objeto Button.
		/// </summary>
		public ButtonNemo()
		{
		}
	}
}
