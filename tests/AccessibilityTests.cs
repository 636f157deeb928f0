using System;
using System.Linq;
using BelveNex.Accessibility;
using BelveNex.Accessibility.UI.Bindings;
using BelveNex.Stubs.Desktop;
using Xunit;

namespace Tests
{
	/// <summary>The accessibility engine's jobs on the stand-in desktop.</summary>
	public class AccessibilityTests
	{
		readonly IWindow form, java;

		public AccessibilityTests()
		{
			SampleDesktop.Open();
			Engine.Initialize();
			form = Engine.FromWindowHandle(SampleDesktop.OrderForm.Handle);
			java = Engine.FromWindowHandle(SampleDesktop.JavaWindow.Handle);
		}

		static PropertyMatchRule[] Rules(params string[] nameValues)
		{
			return Enumerable.Range(0, nameValues.Length / 2).Select(i => new PropertyMatchRule(nameValues[2 * i], nameValues[2 * i + 1])).ToArray();
		}

		static T One<T>(IWindow window, params string[] nameValues)
		{
			return (T)window.Find(Rules(nameValues), null).Single();
		}

		static string Titles(System.Collections.Generic.IEnumerable<IntPtr> handles)
		{
			return string.Join(",", handles.Select(h => WinApi.WinAPI.GetWindowText(h)).OrderBy(t => t));
		}

		[Fact]
		public void WindowsAreFoundByTitleClassAndHandle()
		{
			Assert.Equal("Documents,Java Console,Order Entry,Report 1", Titles(Engine.FindWindows("*", null, null)));
			Assert.Equal("Background Sync,Documents,Java Console,Order Entry,Report 1", Titles(Engine.FindWindows("*", null, null, true)));
			Assert.Equal("Order Entry", Titles(Engine.FindWindows("order ?ntry", null, null)));
			Assert.Equal("Report 1", Titles(Engine.FindWindows(null, "MDIDoc", null)));
			Assert.Equal("Java Console", Titles(Engine.FindWindows(null, null, SampleDesktop.JavaWindow.Handle.ToString())));
			Assert.Empty(Engine.FindWindows("Invoice*", null, null));
			Assert.Equal("Documents,Java Console,Order Entry,Report 1", Titles(Engine.FindWindows(null, null, null)));
		}

		[Fact]
		public void WindowsAreFoundAtPointsAndWrappedByTheirToolkit()
		{
			Assert.Equal(SampleDesktop.OrderForm.Handle, Engine.WindowHandleAtPoint(150, 200));
			Assert.Equal(SampleDesktop.Document.Handle, Engine.WindowHandleAtPoint(100, 700));
			Assert.Equal(IntPtr.Zero, Engine.WindowHandleAtPoint(5000, 5000));
			Assert.Equal("Order Entry", form.Title);
			Assert.Equal("OrderForm", form.Class);
			Assert.Equal("Java Console", java.Title);
			Assert.Equal("Toolkit=Java", java.Properties.First().ToString());
			Assert.Equal("Toolkit=WindowsAccessibility", Engine.FromWindowHandle(AccessibilityEngine.Active, SampleDesktop.JavaWindow.Handle).Properties.First().ToString());
			Assert.Null(Engine.FromWindowHandle(AccessibilityEngine.None, SampleDesktop.OrderForm.Handle));
		}

		[Fact]
		public void NodesMatchEveryRuleAndTellTheirProperties()
		{
			var submit = One<INode>(form, "Name", "sub*", "Type", "PushButton");
			Assert.Equal("Class=OrderForm,Name=Submit,X=10,Y=340", string.Join(",", submit.Properties.Where(p => p.Name == "Class" || p.Name == "Name" || p.Name == "X" || p.Name == "Y")));
			Assert.Equal(2, form.Find(Rules("Type", "RadioButton"), null).Count());
			Assert.Empty(form.Find(Rules("Name", "Submit", "Colour", "red"), null));
			Assert.Empty(form.Find(Rules(), null));
			Assert.Single(form.Find(Rules("Name", "Country", "Type", "ComboBox"), null));
			Assert.Single(form.Find(Rules("Name", "Spain"), null));
			Assert.Empty(form.Find(Rules("Name", "Spain"), null, false));
			Assert.Equal("Submit", ((IReadOnlyText)form.Find(Rules("Type", "*Button"), node => !(node is ICheckable)).Single()).Text);
			Assert.Equal(2, java.Find(Rules("Toolkit", "Java", "Type", "radio button"), null).Count());
			Assert.Empty(java.Find(Rules("Type", "radio button", "Text", "x"), null));
		}

		[Fact]
		public void NodesAreFoundAtScreenCoordinates()
		{
			Assert.Equal("Submit", ((IReadOnlyText)form.GetAtScreenCoords(120, 470)).Text);
			Assert.Equal("Verbose", java.GetAtScreenCoords(815, 165).Properties.Single(p => p.Name == "Name").Value);
		}

		[Fact]
		public void ButtonsArePressed()
		{
			One<IPressable>(form, "Name", "Submit").Press();
			Assert.Equal(1, SampleDesktop.OrderForm.Client.Children.Single(c => c.Name == "Submit").Presses);
			Assert.Equal(SampleDesktop.OrderForm, Desktop.Foreground);
			Assert.Equal("Run", One<IReadOnlyText>(java, "Name", "Run").Text);
			One<IPressable>(java, "Name", "Run").Press();
			Assert.Equal(1, SampleDesktop.JavaWindow.Java.Children[0].Children[0].Clicks);
		}

		[Fact]
		public void TextIsReadAndSet()
		{
			var customer = One<IEditableText>(form, "Name", "Customer");
			customer.Text = "Fabrikam";
			Assert.Equal("Fabrikam", customer.Text);
			Assert.Throws<System.Runtime.InteropServices.COMException>(() => One<IEditableText>(form, "Name", "Order number").Text = "2");
			Assert.Equal("Customer:", One<IReadOnlyText>(form, "Type", "ReadOnlyText").Text);
			var command = One<IEditableText>(java, "Type", "text");
			Assert.Equal("status", command.Text);
			command.Text = "Restart. Then stop\nthe queue.";
			Assert.Equal("Restart. Then stop\nthe queue.", command.Text);
			SampleDesktop.JavaWindow.Java.Children[0].Children.Single(c => c.Role == "text").States.Remove("editable");
			Assert.Throws<AccessibilityException>(() => command.Text = "stop");
		}

		[Fact]
		public void CheckBoxesAndRadioButtonsAreChecked()
		{
			var express = One<ICheckable>(form, "Name", "Express");
			express.IsChecked = true;
			express.IsChecked = true;
			Assert.True(express.IsChecked);
			express.IsChecked = false;
			Assert.False(express.IsChecked);
			var ground = One<ICheckable>(form, "Name", "Ground");
			One<ICheckable>(form, "Name", "Air").IsChecked = true;
			Assert.False(ground.IsChecked);
			ground.IsChecked = false;
			Assert.False(ground.IsChecked);
			var verbose = One<ICheckable>(java, "Name", "Verbose");
			verbose.IsChecked = true;
			Assert.True(verbose.IsChecked);
			One<ICheckable>(java, "Name", "Fast").IsChecked = true;
			Assert.False(One<ICheckable>(java, "Name", "Safe").IsChecked);
		}

		[Fact]
		public void ComboBoxAndListItemsAreSelected()
		{
			var country = One<IComboBox>(form, "Type", "ComboBox");
			Assert.Equal("Spain", country.SelectedItem.Text);
			country.SelectedItem = country.Items.Single(i => i.Text == "Italy");
			Assert.Equal("Italy", country.SelectedItem.Text);
			Assert.Equal("Italy", SampleDesktop.OrderForm.Client.Children.Single(c => c.Name == "Country").get_accValue(0));
			var mode = One<IComboBox>(java, "Type", "combo box");
			Assert.Equal("Auto", mode.SelectedItem.Text);
			mode.Items.Last().IsSelected = true;
			Assert.Equal("Manual", mode.SelectedItem.Text);

			var items = One<IListView>(form, "Name", "Items", "Type", "List");
			Assert.Null(items.SelectedItem);
			items.SelectedItem = (IListItem)items.Items.First();
			Assert.Equal("Paper", items.SelectedItem.Text);
			Assert.Same(items.GetType(), items.SelectedItem.ListView.GetType());
			items.SelectedItem.IsSelected = false;
			Assert.Null(items.SelectedItem);
			var history = One<IListView>(java, "Type", "list", "Name", "History");
			history.SelectedItem = (IListItem)history.Items.Last();
			Assert.Equal("second", history.SelectedItem.Text);
			Assert.Equal(new[] { "Label" }, history.ColumnHeaders);
		}

		[Fact]
		public void TreeItemsAreExpandedAndSelected()
		{
			var catalog = One<ITreeView>(form, "Type", "TreeStructure");
			var office = (ITreeItem)catalog.Items.First();
			Assert.False(office.IsExpanded);
			office.IsExpanded = true;
			Assert.True(office.IsExpanded);
			var pens = (ITreeItem)office.Items.Last();
			pens.IsSelected = true;
			Assert.Equal("Pens", catalog.SelectedItem.Text);
			Assert.Equal(1, pens.IndentLevel);
			Assert.Equal("Office", pens.ParentItem.Text);
			Assert.Equal(1, pens.Index);
			((ITreeItem)catalog.Items.Last()).IsSelected = true;
			Assert.Equal("Garden", catalog.SelectedItem.Text);

			var files = One<ITreeView>(java, "Type", "tree");
			var src = (ITreeItem)files.Items.First();
			src.IsExpanded = true;
			Assert.True(src.IsExpanded);
			files.SelectedItem = src;
			files.SelectedItem = (ITreeItem)src.Items.Single();
			Assert.Equal("Main.java", files.SelectedItem.Text);
		}

		[Fact]
		public void NodeBrowserLoadsTheLiveTree()
		{
			var root = new LiveNodeBinding(form);
			foreach (INode child in form.Children)
				root.Children.Add(new LiveNodeBinding(child));
			Assert.Equal(new[] { "Title bar", "Element" }, root.Children.Select(c => c.Node.Description));
			SampleDesktop.OrderForm.Client.Children[0].Name = "Client:";
			Assert.Equal("Client:", new LiveNodeBinding(form.Children.Last().Children.First()).Properties.Single(p => p.Name == "Name").Value);
		}
	}
}
