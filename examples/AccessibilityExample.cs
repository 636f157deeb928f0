// 001: the accessibility engine on the stand-in desktop (an order form, a hidden window, an MDI
// document and a Java window), called as the host product calls it.
using System;
using System.Linq;
using BelveNex.Accessibility;
using BelveNex.Accessibility.UI.Bindings;
using BelveNex.Stubs.Desktop;

namespace Examples
{
	static class AccessibilityExample
	{
		public static int Run(string[] args)
		{
			SampleDesktop.Open();
			Engine.Initialize();

			IntPtr atPoint = Engine.WindowHandleAtPoint(150, 200);
			Console.WriteLine("window at (150, 200): {0}", Engine.FromWindowHandle(atPoint).Title);
			foreach (IntPtr handle in Engine.FindWindows("*", null, null, true))
				Console.WriteLine("window {0}: \"{1}\"", handle, Engine.FromWindowHandle(handle).Title);
			Console.WriteLine("windows titled \"Invoice*\": {0}", Engine.FindWindows("Invoice*", null, null).Count);

			IWindow form = Engine.FromWindowHandle(Engine.FindWindows("Order*", "OrderForm", null).Single());
			var submit = (IPressable)form.Find(new[] { new PropertyMatchRule("Name", "Submit") }, null).Single();
			Console.WriteLine("{0}: {1}", submit.Description, string.Join(", ", submit.Properties.Select(p => p.Name + "=" + p.Value)));
			submit.Press();
			Console.WriteLine("Submit pressed {0} time(s)", SampleDesktop.OrderForm.Client.Children.Single(c => c.Name == "Submit").Presses);
			Console.WriteLine("node at (120, 135): {0}", form.GetAtScreenCoords(120, 135).Description);

			var customer = (IEditableText)form.Find(new[] { new PropertyMatchRule("Name", "Cust*"), new PropertyMatchRule("Type", "SelectableText") }, null).Single();
			customer.Text = "Fabrikam";
			Console.WriteLine("customer: {0}", customer.Text);
			var express = (ICheckable)form.Find(new[] { new PropertyMatchRule("Name", "Express") }, null).Single();
			express.IsChecked = true;
			var air = (ICheckable)form.Find(new[] { new PropertyMatchRule("Name", "Air") }, null).Single();
			air.IsChecked = true;
			Console.WriteLine("express: {0}, air: {1}", express.IsChecked, air.IsChecked);
			var country = (IComboBox)form.Find(new[] { new PropertyMatchRule("Type", "ComboBox") }, null).Single();
			country.SelectedItem = country.Items.Single(i => i.Text == "Italy");
			Console.WriteLine("country: {0} of {1}", country.SelectedItem.Text, string.Join("/", country.Items.Select(i => i.Text)));
			var list = (IListView)form.Find(new[] { new PropertyMatchRule("Name", "Items"), new PropertyMatchRule("Type", "List") }, null).Single();
			list.SelectedItem = (IListItem)list.Items.Last();
			Console.WriteLine("list: {0} selected", list.SelectedItem.Text);
			var tree = (ITreeView)form.Find(new[] { new PropertyMatchRule("Type", "TreeStructure") }, null).Single();
			var office = (ITreeItem)tree.Items.First();
			office.IsExpanded = true;
			((ITreeItem)office.Items.Last()).IsSelected = true;
			Console.WriteLine("tree: {0} expanded {1}, {2} selected at level {3}", office.Text, office.IsExpanded, tree.SelectedItem.Text, tree.SelectedItem.IndentLevel);

			IWindow java = Engine.FromWindowHandle(SampleDesktop.JavaWindow.Handle);
			var run = (IPressable)java.Find(new[] { new PropertyMatchRule("Name", "Run") }, null).Single();
			run.Press();
			var command = (IEditableText)java.Find(new[] { new PropertyMatchRule("Type", "text") }, null).Single();
			command.Text = "restart";
			var history = (IListView)java.Find(new[] { new PropertyMatchRule("Type", "list"), new PropertyMatchRule("Name", "History") }, null).Single();
			history.SelectedItem = (IListItem)history.Items.Last();
			Console.WriteLine("java: Run clicked {0} time(s), command \"{1}\", history \"{2}\" selected", 
				SampleDesktop.JavaWindow.Java.Children[0].Children[0].Clicks, command.Text, history.SelectedItem.Text);

			var root = new LiveNodeBinding(java);
			Load(root);
			Console.WriteLine("node browser: {0} nodes below \"{1}\"", Count(root) - 1, java.Title);

			Console.WriteLine("a rule on an unknown property: {0} matches", form.Find(new[] { new PropertyMatchRule("Colour", "red") }, null).Count());
			return 0;
		}

		static void Load(LiveNodeBinding binding)
		{
			foreach (INode child in binding.Node.Children)
			{
				var childBinding = new LiveNodeBinding(child);
				binding.Children.Add(childBinding);
				Load(childBinding);
			}
		}

		static int Count(LiveNodeBinding binding)
		{
			return 1 + binding.Children.Sum(Count);
		}
	}
}
