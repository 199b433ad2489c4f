using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de Snap da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:SnapNemo runat=server></{0}:SnapNemo>")]
	public class SnapNemo : Syncfusion.Web.UI.WebControls.Tools.Snap
	{
		/// <summary>
		/// Construtor do objeto Snap.
		/// </summary>
		public SnapNemo()
		{
		}
	}
}
