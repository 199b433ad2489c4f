/*
 * Renders Shipping web controls to HTML strings and searches the markup. One test binds GridNemo
 * to the result of filtering a BindingListNemo by port, and the other renders a text box nested
 * inside a callback panel.
 */
using System.IO;
using System.Web.UI;
using NUnit.Framework;
using Shipping.ComponentModel;
using Shipping.ComponentModel.Test;
using Shipping.Data;

namespace Shipping.Web.UI.WebControls.Test
{
	/// <summary>
	/// Tests that the controls render, and that GridNemo shows the rows of the list it is bound to.
	/// </summary>
	[TestFixture]
	public class WebControlsTest
	{
		private static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			// RenderControl writes the HTML into the StringWriter, so the result can be searched
			// as plain text.
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Test]
		public void GridNemo_RendersSelectedRows()
		{
			BindingListNemo<BindingListNemoTest.TestShip> ships = new BindingListNemo<BindingListNemoTest.TestShip>();
			ships.Add(new BindingListNemoTest.TestShip(123, "Tamar", 89, System.DateTime.Now));
			ships.Add(new BindingListNemoTest.TestShip(456, "Tamara", 12, System.DateTime.Now));
			ships.Add(new BindingListNemoTest.TestShip(789, "Junkies", 89, System.DateTime.Now));

			GridNemo grid = new GridNemo();
			// Only Tamar and Junkies are at port 89; Tamara, at port 12, is filtered out.
			grid.Bind(ships.Select(Filter.EqualTo("CurrentPortId", 89)));
			grid.DataBind();
			string html = Render(grid);

			// The name is matched between > and < so that "Tamar" is not found inside "Tamara".
			StringAssert.Contains(">Tamar<", html);
			StringAssert.Contains(">Junkies<", html);
			StringAssert.DoesNotContain(">Tamara<", html);
		}

		[Test]
		public void Wrappers_Render()
		{
			CallbackPanelNemo panel = new CallbackPanelNemo();
			TextBoxNemo textBox = new TextBoxNemo();
			textBox.Text = "Tamar";
			panel.Controls.Add(textBox);

			// The pattern requires a div, then an input inside it whose value attribute holds the
			// text.
			StringAssert.IsMatch("<div[^>]*>\\s*<input [^>]*value=\"Tamar\"", Render(panel));
		}
	}
}
