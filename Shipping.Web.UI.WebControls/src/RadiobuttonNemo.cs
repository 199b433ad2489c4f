using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de exibi艫柧 de lista de botoes de opza
	/// </summary>
	[ToolboxData("<{0}:RadiobuttonNemo runat=server></{0}:RadiobuttonNemo>")]
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.RadioButtonList))]
	public class RadiobuttonNemo : System.Web.UI.WebControls.RadioButtonList
	{
		/// <summary>
		/// Construtor do objeto RadioButtonList
		/// </summary>
		public RadiobuttonNemo()
		{
		}
	}
}
