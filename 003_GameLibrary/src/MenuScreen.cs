using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    /// <summary>
    /// A screen of menu entries. Up and left select the previous entry, down and right the next,
    /// wrapping at both ends; Ok raises the selected entry's Selected event. Subclasses draw their
    /// own entries.
    /// </summary>
    internal class MenuScreen : UIScreen
    {
        private List<MenuEntry> menuEntries = new List<MenuEntry>();

        protected int selectedEntry = 0;

        /// <summary>
        /// Added to every entry's position when it is drawn.
        /// </summary>
        public Vector2 offset = Vector2.Zero;

        public List<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        public override void HandleInput()
        {
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorUp) || UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorLeft))
            {
                selectedEntry--;
                if (selectedEntry < 0)
                    selectedEntry = MenuEntries.Count - 1;

                OnSelectMove(selectedEntry);
            }

            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorDown) || UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorRight))
            {
                selectedEntry++;
                if (selectedEntry >= MenuEntries.Count)
                    selectedEntry = 0;

                OnSelectMove(selectedEntry);
            }

            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.Ok))
            {
                OnSelectEntry(selectedEntry);
            }
        }

        protected virtual void OnSelectEntry(int entryIndex)
        {
            MenuEntries[entryIndex].OnSelectEntry();
        }

        /// <summary>
        /// Called after the selection moved to entryIndex.
        /// </summary>
        protected virtual void OnSelectMove(int entryIndex)
        {
        }
    }
}
