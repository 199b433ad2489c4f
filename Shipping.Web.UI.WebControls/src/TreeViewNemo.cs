using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de TreeView da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:TreeViewNemo runat=server></{0}:TreeViewNemo>")]
	public class TreeViewNemo : Syncfusion.Web.UI.WebControls.Tools.TreeView
	{
		/// <summary>
		/// Construtor do objeto TreeView.
		/// </summary>
		public TreeViewNemo()
		{
		}
	}
}
