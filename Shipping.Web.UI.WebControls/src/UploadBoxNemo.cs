using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary> Controlador que representa um objeto UploadBox da Syncfusion. </summary>
	[ToolboxData("<{0}:UploadBoxNemo runat=server></{0}:UploadBoxNemo>")]
	public class UploadBoxNemo : Syncfusion.Web.UI.WebControls.Tools.UploadBox
	{
		/// <summary> Construtor de um objeto UploadBox </summary>
		public UploadBoxNemo()
		{
		}
	}
}
