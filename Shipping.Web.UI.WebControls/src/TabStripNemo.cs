using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto TabStrip da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:TabStripNemo runat=server></{0}:TabStripNemo>")]
	public class TabStripNemo : Syncfusion.Web.UI.WebControls.Tools.TabStrip
	{
		/// <summary>
		/// Construtor de um objeto TabStrip
		/// </summary>
		public TabStripNemo()
		{
		}
	}
}
