/*
 * Turns a left mouse press or an Enter key on the attached ListView into a run of the bound
 * Command. The parameter is the data context of the element the event came from. Handlers are
 * hooked on attach and unhooked on detach, and both routes lead to SelectItem.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Daltevia.Behaviors
{
    public class ListViewItemSelectionBehavior : Behavior<ListView>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(System.Windows.Input.ICommand), typeof(ListViewItemSelectionBehavior), new PropertyMetadata(null));

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // The preview event is raised before the ListView processes the click and is never
            // marked handled here, so normal selection still follows.
            AssociatedObject.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            AssociatedObject.KeyDown += OnKeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            AssociatedObject.KeyDown -= OnKeyDown;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SelectItem(e);
        }

        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                SelectItem(e);
                // Marking Enter handled stops the key event from bubbling on to parent elements.
                e.Handled = true;
            }
        }

        private void SelectItem(RoutedEventArgs args)
        {
            try
            {
                if (Command != null)
                {
                    var originalSource = args.OriginalSource as FrameworkElement;
                    // OriginalSource is the innermost element hit, so inside an item template its
                    // inherited DataContext is the row's item.
                    if (originalSource != null && Command.CanExecute(originalSource.DataContext))
                    {
                        Command.Execute(originalSource.DataContext);
                    }
                }
            }
            catch(Exception)
            {
            }
        }
    }
}
