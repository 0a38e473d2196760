/*
 * Builds the items of a views sub-menu: three fixed entries for defining and removing views, then
 * one entry for each user-defined view held by WpfUserDefinedViews. Each entry is a
 * UserDefinedViewMenuItem holding a label, a command reference, a help id, a cached flag and an
 * optional parameter.
 */
using System;
using System.Collections.Generic;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Plain holder: every property reads and writes its backing field without checks.
    /// </summary>
    public class UserDefinedViewMenuItem
    {

        private string _text;
        private string _ref;
        private string _helpId;
        private bool _cached;
        /// <summary>
        /// Null for the fixed entries; view entries carry the view's own parameter.
        /// </summary>
        private int? _parameter;

        public UserDefinedViewMenuItem(string text, string cmdRef, string helpId, bool cached, int? parameter)
        {
            _text = text;
            _ref = cmdRef;
            _helpId = helpId;
            _cached = cached;
            _parameter = parameter;
        }
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public string Ref
        {
            get
            {
                return _ref;
            }
            set
            {
                _ref = value;
            }
        }

        public string HelpId
        {
            get
            {
                return _helpId;
            }
            set
            {
                _helpId = value;
            }
        }

        public bool Cached
        {
            get
            {
                return _cached;
            }
            set
            {
                _cached = value;
            }
        }

        public int? Parameter
        {
            get
            {
                return _parameter;
            }
            set
            {
                _parameter = value;
            }
        }
    }

    /// <summary>
    /// A user defined views menu is just a constructed sub-menu (items) of the current user defined views.
    /// </summary>
    public class UserDefinedViewsMenu
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public UserDefinedViewsMenu()
        {

        }

        /// <summary>
        /// Each read builds a new list of new items, so it shows the views at that moment, and
        /// lists returned earlier are not updated.
        /// </summary>
        public List<object> Items
        {
            get
            {
                List<UserDefinedView> viewList = WpfUserDefinedViews.Views;
                List<Object> items = new List<object>();
                //First add the more user defined view menu items
                items.Add(new UserDefinedViewMenuItem(I18n.Value("Define View"), "GenDefineViewCmd", "GenDefineViewCmd", true, null));
                items.Add(new UserDefinedViewMenuItem(I18n.Value("Remove"), "Remove View", "Remove View", true, null));
                items.Add(new UserDefinedViewMenuItem(I18n.Value("Remove All"), "Remove All Views", "Remove All Views", true, null));
                //Then add all the current user defined views
                foreach (UserDefinedView view in viewList)
                {
                    // Every view shares the UserDefinedViews reference and differs only by its
                    // parameter; view names are not translated, have no help id, and are not
                    // cached.
                    items.Add(new UserDefinedViewMenuItem(view.Name, "UserDefinedViews", null, false, view.Parameter));
                }

                return items;
            }
        }
    }
}
