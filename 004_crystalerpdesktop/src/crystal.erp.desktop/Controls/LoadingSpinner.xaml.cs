/*
 * A user control whose IsLoading dependency property, false by default, can be bound from outside.
 */
using System.Windows;
using System.Windows.Controls;

namespace crystal.erp.desktop.Controls
{
  // A turning three-quarter circle, shown while IsLoading is true.
  public partial class LoadingSpinner : UserControl
  {
    /// <summary>
    /// Registered as a dependency property so bindings and styles can set and watch it.
    /// </summary>
    public static readonly DependencyProperty IsLoadingProperty =
      DependencyProperty.Register(nameof(IsLoading), typeof(bool), typeof(LoadingSpinner), new PropertyMetadata(false));

    public LoadingSpinner()
    {
      InitializeComponent();
    }

    public bool IsLoading
    {
      get => (bool)GetValue(IsLoadingProperty);
      set => SetValue(IsLoadingProperty, value);
    }
  }
}
