using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto AutoCompleteTextBox da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:AutoCompleteTextBoxNemo runat=server></{0}:AutoCompleteTextBoxNemo>")]
	public class AutoCompleteTextBoxNemo : Syncfusion.Web.UI.WebControls.Tools.AutoCompleteTextBox
	{
		/// <summary>
		/// Construtor do objeto AutoCompleteTextBox.
		/// </summary>
		public AutoCompleteTextBoxNemo()
		{
		}
	}
}
