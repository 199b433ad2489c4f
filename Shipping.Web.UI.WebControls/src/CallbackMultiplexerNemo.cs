using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de CallbackMultiplexer da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:CallbackMultiplexerNemo runat=server></{0}:CallbackMultiplexerNemo>")]
	public class CallbackMultiplexerNemo : Syncfusion.Web.UI.WebControls.Tools.CallbackMultiplexer
	{
		/// <summary>
		/// Construtor do objeto CallbackMultiplexer
		/// </summary>
		public CallbackMultiplexerNemo()
		{
		}
	}
}
