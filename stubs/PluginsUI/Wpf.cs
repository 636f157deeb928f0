/*
 * Stand-in for the automation host's WPF presentation (assembly BelveNex.Plugins.UI): the property
 * pane an activity editor derives from and the host's input controls, plain WPF underneath, with
 * only the members the editors use. It compiles here; WPF doesn't run on this machine.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelveNex.Plugins.UI
{
	/// <summary>The host's commands that plug-in controls bind.</summary>
	public static class Commands
	{
		public static readonly RoutedUICommand Delete = new RoutedUICommand("Delete", "Delete", typeof(Commands));
	}
}

namespace BelveNex.Plugins.UI.WPF
{
	/// <summary>Marks a presentation as WPF.</summary>
	public class WpfUi
	{
	}

	/// <summary>
	/// The pane that edits one step: the host raises ActivityChanged with the step's parameters
	/// when it opens, ActivityValidating before it saves, and ActivityChanging to save; no host
	/// here shows a pane, so nothing raises them.
	/// </summary>
	public class ActivityPropertyPane : UserControl
	{
		public event ActivityChangedEventHandler ActivityChanged;

		public event ActivityChangingEventHandler ActivityChanging;

		public event ActivityValidateEventHandler ActivityValidating;

		/// <summary>The action whose step the pane edits.</summary>
		public ActionInfo Action { get; set; }

		/// <summary>The host's action editor window that shows the pane, owner of the pane's dialogs.</summary>
		public Window ActionWindow { get; set; }

		public string Encrypt(string text)
		{
			return Action.Encrypt(text);
		}

		public string Decrypt(string text)
		{
			return Action.Decrypt(text);
		}

		/// <summary>Shows the message at the control when the check failed, and returns the check.</summary>
		public bool Validate(FrameworkElement control, bool isValid, string message)
		{
			if (!isValid)
			{
				control.ToolTip = message;
				control.Focus();
			}
			return isValid;
		}

		/// <summary>The host opens its expression builder for the text box; the stand-in has none.</summary>
		public void LaunchExpressionBuilder(object sender)
		{
		}

	}
}

namespace BelveNex.Plugins.UI.WPF.Controls
{
	/// <summary>A text box whose button opens the expression builder.</summary>
	public class TextBox : System.Windows.Controls.TextBox
	{
		public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent(
			"ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBox));

		public event RoutedEventHandler ButtonClick
		{
			add { AddHandler(ButtonClickEvent, value); }
			remove { RemoveHandler(ButtonClickEvent, value); }
		}

		public bool IsExpressionBuilderEnabled { get; set; } = true;

		public static readonly RoutedEvent FileBrowserButtonClickedEvent = EventManager.RegisterRoutedEvent(
			"FileBrowserButtonClicked", RoutingStrategy.Bubble, typeof(FileBrowserButtonClickedEventHandler), typeof(TextBox));

		/// <summary>Raised by the box's browse button, for the editor to open its browser.</summary>
		public event FileBrowserButtonClickedEventHandler FileBrowserButtonClicked
		{
			add { AddHandler(FileBrowserButtonClickedEvent, value); }
			remove { RemoveHandler(FileBrowserButtonClickedEvent, value); }
		}
	}

	public class FileBrowserButtonClickedEventArgs : RoutedEventArgs
	{
	}

	public delegate void FileBrowserButtonClickedEventHandler(object sender, FileBrowserButtonClickedEventArgs args);

	/// <summary>The hint a text box shows while empty.</summary>
	public static class TextBoxService
	{
		public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached(
			"Placeholder", typeof(string), typeof(TextBoxService));

		public static string GetPlaceholder(DependencyObject box) { return (string)box.GetValue(PlaceholderProperty); }

		public static void SetPlaceholder(DependencyObject box, string value) { box.SetValue(PlaceholderProperty, value); }
	}

	/// <summary>The hint a combo box shows while empty.</summary>
	public static class ComboBoxService
	{
		public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached(
			"Placeholder", typeof(string), typeof(ComboBoxService));

		public static string GetPlaceholder(DependencyObject box) { return (string)box.GetValue(PlaceholderProperty); }

		public static void SetPlaceholder(DependencyObject box, string value) { box.SetValue(PlaceholderProperty, value); }
	}

	/// <summary>A password box (WPF's own is sealed).</summary>
	public class PasswordBox : ContentControl
	{
		readonly System.Windows.Controls.PasswordBox box = new System.Windows.Controls.PasswordBox();

		public PasswordBox()
		{
			Content = box;
		}

		public string Password
		{
			get { return box.Password; }
			set { box.Password = value; }
		}
	}

	public class ComboBox : System.Windows.Controls.ComboBox
	{
		public bool IsExpressionBuilderEnabled { get; set; } = true;

		/// <summary>The selection's change as the old and the new item.</summary>
		public new event RoutedPropertyChangedEventHandler<object> SelectionChanged;

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			SelectionChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null, SelectedItem));
		}
	}

	/// <summary>A date and time given as an expression.</summary>
	public class ExpressionDateTime : System.Windows.Controls.TextBox
	{
		public string Expression
		{
			get { return Text; }
			set { Text = value; }
		}

		public void Reset()
		{
			Text = string.Empty;
		}
	}
}
