/*
 * A toggle-styled button that opens and closes an attached ContextMenu just below itself, either
 * from a click or from a change to IsChecked. OnClick subscribes to the menu's Opened and Closed
 * events. Those handlers keep the MenuClosed flag in step with the menu, so the next click knows
 * whether to open or close it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Panel
{
    /// <summary>
    /// Special button that behaves very unlike a button.
    /// </summary>
    public sealed class DropDownMenuButton : ToggleButton
    {
        /// <summary>
        /// Backing dependency property for DropDownContextMenu. Its default is null, and every
        /// handler below returns early while it is null.
        /// </summary>
        public static readonly DependencyProperty DropDownContextMenuProperty =
        DependencyProperty.Register("DropDownContextMenu",
                typeof(ContextMenu),
                typeof(DropDownMenuButton), new UIPropertyMetadata(null));

        public DropDownMenuButton()
        {
        }

        public ContextMenu DropDownContextMenu
        {
            get
            {
                return this.GetValue(DropDownContextMenuProperty) as ContextMenu;
            }
            set
            {
                this.SetValue(DropDownContextMenuProperty, value);
            }
        }

        /// <summary>
        /// True until the menu raises Opened, and set back to true on Closed; OnClick reads it to
        /// choose between opening and closing.
        /// </summary>
        private bool MenuClosed = true;
        /// <summary>
        /// base.OnClick is not called, so ToggleButton's own click handling (toggling IsChecked and
        /// raising Click) does not run here; OnChecked and OnUnchecked fire only when other code
        /// changes IsChecked.
        /// </summary>
        protected override void OnClick()
        {
            if (DropDownContextMenu == null)
                return;

            DropDownContextMenu.PlacementTarget = this;
            DropDownContextMenu.Placement = PlacementMode.Bottom;
            // Removing each handler before adding it stops repeated clicks from attaching the same
            // handler more than once.
            DropDownContextMenu.Opened -= new RoutedEventHandler(DropDownContextMenu_Opened);
            DropDownContextMenu.Opened += new RoutedEventHandler(DropDownContextMenu_Opened);
            DropDownContextMenu.Closed -= new RoutedEventHandler(DropDownContextMenu_Closed);
            DropDownContextMenu.Closed += new RoutedEventHandler(DropDownContextMenu_Closed);
            if (!MenuClosed)
                DropDownContextMenu.IsOpen = false;
            else
                DropDownContextMenu.IsOpen = true;


        }

        private void DropDownContextMenu_Opened(object sender, RoutedEventArgs e) {
            MenuClosed = false;
        }

        protected override void OnChecked(RoutedEventArgs e) {
            if(DropDownContextMenu == null)
                return;

            DropDownContextMenu.PlacementTarget = this;
            DropDownContextMenu.Placement = PlacementMode.Bottom;
            // Flips IsOpen rather than setting it, so checking while the menu is already open
            // closes it.
            DropDownContextMenu.IsOpen = !DropDownContextMenu.IsOpen;
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            if (DropDownContextMenu == null)
                return;

            DropDownContextMenu.PlacementTarget = this;
            DropDownContextMenu.Placement = PlacementMode.Bottom;
            DropDownContextMenu.IsOpen = false;
            
        }

        private void DropDownContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            if(!MenuClosed)
                MenuClosed = true;
        }


    }
}
