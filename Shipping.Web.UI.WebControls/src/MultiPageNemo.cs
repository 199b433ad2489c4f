using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary> Controlador que representa um objeto MultiPage da Syncfusion. </summary>
	[ToolboxData("<{0}:MultiPageNemo runat=server></{0}:MultiPageNemo>")]
	public class MultiPageNemo : Syncfusion.Web.UI.WebControls.Tools.MultiPage
	{
		/// <summary> Construtor de um objeto MultiPage </summary>
		public MultiPageNemo()
		{
		}
	}
}
