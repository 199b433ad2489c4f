using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary> Controlador que representa um objeto Panel. </summary>
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.Panel))]
	[ToolboxData("<{0}:PanelNemo runat=server></{0}:PanelNemo>")]
	public class PanelNemo : System.Web.UI.WebControls.Panel
	{
		/// <summary> Construtor do objeto Panel </summary>
		public PanelNemo()
		{
		}
	}
}
