// Stand-in for Syncfusion's ASP.NET web controls, which are not served here: each base class that
// Shipping.Web.UI.WebControls derives from, as the nearest System.Web control, so that the
// controls render as plain ASP.NET.
namespace Syncfusion.Web.UI.WebControls.Tools
{
	public class AutoCompleteTextBox : System.Web.UI.WebControls.TextBox { }
	public class CallbackMultiplexer : System.Web.UI.WebControls.Panel { }
	public class CallbackPanel : System.Web.UI.WebControls.Panel { }
	public class DropDownCalendarControl : System.Web.UI.WebControls.Calendar { }
	public class GroupBar : System.Web.UI.WebControls.Panel { }
	public class Menu : System.Web.UI.WebControls.Menu { }
	public class MultiColumnDropDownCombo : System.Web.UI.WebControls.DropDownList { }
	public class MultiPage : System.Web.UI.WebControls.MultiView { }
	public class NumericTextBox : System.Web.UI.WebControls.TextBox { }
	public class PopupControlContainer : System.Web.UI.WebControls.Panel { }
	public class ProgressBar : System.Web.UI.WebControls.Panel { }
	public class Snap : System.Web.UI.WebControls.Panel { }
	public class TabStrip : System.Web.UI.WebControls.Menu { }
	public class ToolBar : System.Web.UI.WebControls.Menu { }
	public class TreeView : System.Web.UI.WebControls.TreeView { }
	public class UploadBox : System.Web.UI.WebControls.FileUpload { }
	public class UploadProgress : System.Web.UI.WebControls.Panel { }
	public class WaitingPopup : System.Web.UI.WebControls.Panel { }
}

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public class GridGroupingControl : System.Web.UI.WebControls.GridView { }
}
