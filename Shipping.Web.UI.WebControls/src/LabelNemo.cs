using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de Label.
	/// </summary>
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.Label))]
	[ToolboxData("<{0}:LabelNemo runat=server></{0}:LabelNemo>")]
	public class LabelNemo : System.Web.UI.WebControls.Label
	{
		/// <summary>
		/// Construtor do objeto Label.
		/// </summary>
		public LabelNemo()
		{
		}
	}
}
