using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Classe que representa um controle de progresso de upload
	/// </summary>
	[ToolboxData("<{0}:UploadProgressNemo runat=server></{0}:UploadProgressNemo>")]
	public class UploadProgressNemo : Syncfusion.Web.UI.WebControls.Tools.UploadProgress
	{
		/// <summary>
		/// Construtor do objeto
		/// </summary>
		public UploadProgressNemo()
		{
		}
	}
}
