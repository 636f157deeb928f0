/*
 * Stand-in for the automation host's WPF presentation (assembly BelveNex.Plugins.UI): the property
 * pane an activity editor derives from and the host's input controls, plain WPF underneath, with
 * only the members the editors use. It compiles here; WPF doesn't run on this machine.
 */
using System;
using System.Windows;
using System.Windows.Controls;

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
