/*
 * Pairs a menu item type with its display text. Both are set once in the constructor and have
 * private setters, so outside code cannot change them afterwards.
 */
using System;
using DorriBex.Mobile.Application.User.Common.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Models {
    public class MenuItem {
        public MenuItemEnum Type {
            get;
            private set;
        }

        public string Text {
            get;
            private set;
        }

        public MenuItem(MenuItemEnum type, string text) {
            this.Type = type;
            this.Text = text;
        }
    }
}
