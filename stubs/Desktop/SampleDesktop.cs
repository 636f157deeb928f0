/*
 * Stand-in for the Windows desktop: a desktop to try the engine on, as the example and the tests
 * open it: an order form with a few ordinary controls, a hidden worker window, an MDI frame with
 * one document, and a Java window with Swing-like controls.
 */
using System;

namespace BelveNex.Stubs.Desktop
{
	public static class SampleDesktop
	{
		public static DesktopWindow OrderForm, Hidden, Frame, Document, JavaWindow;

		public static void Open()
		{
			Desktop.Reset();

			OrderForm = Desktop.AddWindow("OrderForm", "Order Entry", 100, 100, 600, 400);
			OrderForm.Add(Element.RoleStaticText, "Customer:", 10, 10, 80, 20);
			OrderForm.Add(Element.RoleText, "Customer", 100, 10, 200, 20, "Contoso");
			OrderForm.Add(Element.RoleText, "Order number", 100, 40, 200, 20, "1001", Element.StateReadOnly);
			OrderForm.Add(Element.RolePushButton, "Submit", 10, 340, 80, 25);
			OrderForm.Add(Element.RoleCheckButton, "Express", 10, 70, 100, 20);
			OrderForm.Add(Element.RoleRadioButton, "Ground", 10, 100, 100, 20, null, Element.StateChecked);
			OrderForm.Add(Element.RoleRadioButton, "Air", 120, 100, 100, 20);
			Element country = OrderForm.Add(Element.RoleComboBox, "Country", 10, 130, 150, 20);
			Element countries = country.Add(Element.RoleList, "Country", 110, 250, 150, 60, null, Element.StateInvisible);
			foreach (string name in new[] { "France", "Spain", "Italy" })
				countries.Add(Element.RoleListItem, name, 110, 250, 150, 20, null, name == "Spain" ? Element.StateSelected : 0);
			Element items = OrderForm.Add(Element.RoleList, "Items", 300, 70, 250, 100);
			items.Add(Element.RoleListItem, "Paper", 400, 190, 250, 20);
			items.Add(Element.RoleListItem, "Ink", 400, 210, 250, 20);
			Element catalog = OrderForm.Add(Element.RoleOutline, "Catalog", 300, 200, 250, 120);
			Element office = catalog.Add(Element.RoleOutlineItem, "Office", 400, 320, 250, 20, "0", Element.StateCollapsed);
			office.Add(Element.RoleOutlineItem, "Paper", 410, 340, 240, 20, "1");
			office.Add(Element.RoleOutlineItem, "Pens", 410, 360, 240, 20, "1");
			catalog.Add(Element.RoleOutlineItem, "Garden", 400, 380, 250, 20, "0");

			Hidden = Desktop.AddWindow("Worker", "Background Sync", 0, 0, 10, 10, visible: false);

			Frame = Desktop.AddWindow("MDIFrame", "Documents", 50, 600, 500, 300);
			DesktopWindow client = Desktop.AddWindow("MDIClient", null, 50, 620, 500, 280, Frame);
			Document = Desktop.AddWindow("MDIDoc", "Report 1", 60, 630, 300, 200, client);
			Document.ExStyle = 0x40;
			Document.Add(Element.RoleStaticText, "Total: 42", 10, 10, 100, 20);

			JavaWindow = Desktop.AddJavaWindow("Java Console", 800, 100, 400, 400);
			JavaElement panel = JavaWindow.Java.Add("panel", null, 0, 20, 400, 380);
			panel.Add("push button", "Run", 10, 10, 80, 25);
			panel.Add("check box", "Verbose", 10, 40, 100, 20);
			panel.Add("radio button", "Fast", 10, 70, 100, 20);
			panel.Add("radio button", "Safe", 120, 70, 100, 20, "checked");
			panel.Add("text", "Command", 10, 100, 200, 20, "editable").Text = "status";
			panel.Add("label", "Output", 10, 130, 200, 20);
			JavaElement history = panel.Add("list", "History", 10, 160, 200, 60);
			history.Add("list item", null, 0, 0, 200, 20).Add("label", "first", 0, 0, 200, 20);
			history.Add("list item", null, 0, 20, 200, 20).Add("label", "second", 0, 0, 200, 20);
			JavaElement mode = panel.Add("combo box", "Mode", 10, 230, 150, 20);
			JavaElement modes = mode.Add("list", null, 0, 20, 150, 40);
			modes.Add("list item", "Auto", 0, 0, 150, 20, "selected");
			modes.Add("list item", "Manual", 0, 20, 150, 20);
			JavaElement files = panel.Add("tree", "Files", 220, 10, 170, 200);
			JavaElement src = files.Add("label", "src", 0, 0, 170, 20, "expandable", "collapsed");
			src.Add("label", "Main.java", 10, 20, 160, 20);
			files.Add("label", "README", 0, 60, 170, 20);
		}
	}
}
