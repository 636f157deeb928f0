/*
 * Stand-in for ActiproSoftware's themed data grid (assembly ActiproSoftware.DataGrid.Contrib.Wpf351),
 * which no registry serves: WPF 4's own data grid, without the theme, and the parts its templates name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.DataGrid
{
	public class ThemedDataGrid : System.Windows.Controls.DataGrid
	{
		public static readonly DependencyProperty AlternationStartProperty = DependencyProperty.Register("AlternationStart", typeof(int), typeof(ThemedDataGrid));
		public static readonly DependencyProperty SelectedItemBackgroundProperty = DependencyProperty.Register("SelectedItemBackground", typeof(Brush), typeof(ThemedDataGrid));

		public int AlternationStart
		{
			get { return (int)GetValue(AlternationStartProperty); }
			set { SetValue(AlternationStartProperty, value); }
		}

		public Brush SelectedItemBackground
		{
			get { return (Brush)GetValue(SelectedItemBackgroundProperty); }
			set { SetValue(SelectedItemBackgroundProperty, value); }
		}
	}

	/// <summary>The grid's add and delete buttons.</summary>
	public class DataGridButtonsPresenter : Control
	{
	}

	/// <summary>Where a cell shows its validation error.</summary>
	public class ValidationAdorner : Control
	{
	}

	public static class ValidationAdornerSite
	{
		public static readonly DependencyProperty ErrorTemplateProperty = DependencyProperty.RegisterAttached("ErrorTemplate", typeof(DataTemplate), typeof(ValidationAdornerSite));
		public static readonly DependencyProperty AdornedElementProperty = DependencyProperty.RegisterAttached("AdornedElement", typeof(FrameworkElement), typeof(ValidationAdornerSite));

		public static DataTemplate GetErrorTemplate(DependencyObject element) { return (DataTemplate)element.GetValue(ErrorTemplateProperty); }
		public static void SetErrorTemplate(DependencyObject element, DataTemplate value) { element.SetValue(ErrorTemplateProperty, value); }
		public static FrameworkElement GetAdornedElement(DependencyObject element) { return (FrameworkElement)element.GetValue(AdornedElementProperty); }
		public static void SetAdornedElement(DependencyObject element, FrameworkElement value) { element.SetValue(AdornedElementProperty, value); }
	}
}
