<%@ Page Language="C#" %>
<%@ Import Namespace="Shipping.ComponentModel" %>
<%@ Import Namespace="Shipping.Data" %>
<script runat="server">
	public class Ship
	{
		public Ship(int shipId, string shipName, int currentPortId)
		{
			ShipId = shipId;
			ShipName = shipName;
			CurrentPortId = currentPortId;
		}

		public int ShipId { get; private set; }
		public string ShipName { get; private set; }
		public int CurrentPortId { get; private set; }
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		BindingListNemo<Ship> ships = new BindingListNemo<Ship>();
		ships.Add(new Ship(123, "Tamar", 89));
		ships.Add(new Ship(456, "Tamara", 12));
		ships.Add(new Ship(789, "Junkies", 89));
		// Only the ships at port 89 reach the grid.
		Grid.Bind(ships.Select(Filter.EqualTo("CurrentPortId", 89)));
		Grid.DataBind();
	}
</script>
<html>
<head runat="server"><title>Shipping controls</title></head>
<body>
<form id="MainForm" runat="server">
	<h1>Ships at port 89</h1>
	<nemo:GridNemo id="Grid" runat="server" />

	<h2>Controls</h2>
	<nemo:LabelNemo runat="server" Text="LabelNemo" />
	<nemo:TextBoxNemo runat="server" Text="TextBoxNemo" />
	<nemo:ButtonNemo runat="server" Text="ButtonNemo" />
	<nemo:CheckBoxNemo runat="server"><asp:ListItem>CheckBoxNemo</asp:ListItem></nemo:CheckBoxNemo>
	<nemo:RadiobuttonNemo runat="server"><asp:ListItem>RadiobuttonNemo</asp:ListItem></nemo:RadiobuttonNemo>
	<nemo:DropDownComboNemo runat="server"><asp:ListItem>DropDownComboNemo</asp:ListItem></nemo:DropDownComboNemo>
	<nemo:ListBoxNemo runat="server"><asp:ListItem>ListBoxNemo</asp:ListItem></nemo:ListBoxNemo>
	<nemo:PanelNemo runat="server">PanelNemo</nemo:PanelNemo>
	<nemo:AutoCompleteTextBoxNemo runat="server" Text="AutoCompleteTextBoxNemo" />
	<nemo:NumericTextBoxNemo runat="server" Text="42" />
	<nemo:CalendarNemo runat="server" />
	<nemo:CallbackMultiplexerNemo runat="server">CallbackMultiplexerNemo</nemo:CallbackMultiplexerNemo>
	<nemo:CallbackPanelNemo runat="server">CallbackPanelNemo</nemo:CallbackPanelNemo>
	<nemo:GroupBarNemo runat="server">GroupBarNemo</nemo:GroupBarNemo>
	<nemo:PopupControlContainerNemo runat="server">PopupControlContainerNemo</nemo:PopupControlContainerNemo>
	<nemo:ProgressBarNemo runat="server">ProgressBarNemo</nemo:ProgressBarNemo>
	<nemo:SnapNemo runat="server">SnapNemo</nemo:SnapNemo>
	<nemo:UploadProgressNemo runat="server">UploadProgressNemo</nemo:UploadProgressNemo>
	<nemo:WaitingPopupNemo runat="server">WaitingPopupNemo</nemo:WaitingPopupNemo>
	<nemo:MultiColumnDropDownComboNemo runat="server"><asp:ListItem>MultiColumnDropDownComboNemo</asp:ListItem></nemo:MultiColumnDropDownComboNemo>
	<nemo:MultiPageNemo runat="server" ActiveViewIndex="0"><asp:View runat="server">MultiPageNemo</asp:View></nemo:MultiPageNemo>
	<nemo:MenuNemo runat="server"><Items><asp:MenuItem Text="MenuNemo" /></Items></nemo:MenuNemo>
	<nemo:TabStripNemo runat="server" Orientation="Horizontal"><Items><asp:MenuItem Text="TabStripNemo" /></Items></nemo:TabStripNemo>
	<nemo:ToolBarNemo runat="server" Orientation="Horizontal"><Items><asp:MenuItem Text="ToolBarNemo" /></Items></nemo:ToolBarNemo>
	<nemo:TreeViewNemo runat="server"><Nodes><asp:TreeNode Text="TreeViewNemo" /></Nodes></nemo:TreeViewNemo>
	<nemo:UploadBoxNemo runat="server" />
</form>
</body>
</html>
