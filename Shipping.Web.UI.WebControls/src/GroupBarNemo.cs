using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de GroupBar da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:GroupBarNemo runat=server></{0}:GroupBarNemo>")]
	public class GroupBarNemo : Syncfusion.Web.UI.WebControls.Tools.GroupBar
	{
		/// <summary>
		/// Construtor do objeto GroupBar.
		/// </summary>
		public GroupBarNemo()
		{
		}
	}
}
