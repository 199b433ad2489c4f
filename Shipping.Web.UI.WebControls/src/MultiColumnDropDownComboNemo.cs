using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto MultiColumnDropDownCombo da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:MultiColumnDropDownComboNemo runat=server></{0}:MultiColumnDropDownComboNemo>")]
	public class MultiColumnDropDownComboNemo : Syncfusion.Web.UI.WebControls.Tools.MultiColumnDropDownCombo 
	{
		/// <summary>
		/// Construtor do objeto MultiColumnDropDownCombo.
		/// </summary>
		public MultiColumnDropDownComboNemo()
		{
		}
	}
}
