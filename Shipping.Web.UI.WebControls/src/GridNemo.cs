using System;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Shipping.ComponentModel;

namespace Shipping.Web.UI.WebControls
{
	/// <summary>
	/// Controlador que representa um objeto de Grid da Syncfusion.
	/// </summary>
	[ToolboxData("<{0}:GridNemo runat=server></{0}:GridNemo>")]
	public class GridNemo : Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl
	{
		/// <summary>
		/// Associa a lista de ligação de dados como fonte de dados do Grid.
		/// </summary>
		/// <param name="bindingListNemo">Lista de ligação de dados.</param>
		public void Bind<T>(IBindingListNemo<T> bindingListNemo)
		{
			// Only the data source is set here; this method does not call DataBind. A null list is
			// passed through as is, and replaces any source set before.
			this.DataSource = bindingListNemo;
		}

		/// <summary>
		/// Construtor do objeto Grid.
		/// </summary>
		public GridNemo()
		{
		}
	}
}
