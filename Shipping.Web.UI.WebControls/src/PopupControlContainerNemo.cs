using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto PopupControlContainer da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:PopupControlContainerNemo runat=server></{0}:PopupControlContainerNemo>")]
	public class PopupControlContainerNemo : Syncfusion.Web.UI.WebControls.Tools.PopupControlContainer
	{
		/// <summary>
		/// Construtor do objeto PopupControlContainer.
		/// </summary>
		public PopupControlContainerNemo()
		{
		}
	}
}
