using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto NumericTextBox da Syncfussion.
	/// </summary>
	[ToolboxData("<{0}:NumericTextBoxNemo runat=server></{0}:NumericTextBoxNemo>")]
	public class NumericTextBoxNemo : Syncfusion.Web.UI.WebControls.Tools.NumericTextBox
	{
		/// <summary>
		/// Construtor do objeto NumericTextBox.
		/// </summary>
		public NumericTextBoxNemo()
		{
		}
	}
}
