using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto CheckBoxList.
	/// </summary>
	[ToolboxBitmap(typeof(System.Web.UI.WebControls.CheckBoxList))]
	[ToolboxData("<{0}:CheckBoxNemo runat=server></{0}:CheckBoxNemo>")]
	public class CheckBoxNemo : System.Web.UI.WebControls.CheckBoxList
	{
		/// <summary>
		/// Construtor do objeto CheckBoxList.
		/// </summary>
		public CheckBoxNemo()
		{
		}
	}
}
