using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de ProgressBar da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:ProgressBarNemo runat=server></{0}:ProgressBarNemo>")]
	public class ProgressBarNemo : Syncfusion.Web.UI.WebControls.Tools.ProgressBar
	{
		/// <summary>
		/// Construtor do objeto ProgressBar.
		/// </summary>
		public ProgressBarNemo()
		{
		}
	}
}
