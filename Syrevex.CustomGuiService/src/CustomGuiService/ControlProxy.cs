using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Infragistics.Windows.Ribbon;
using IGuiRibbonLogger = Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiRibbonLogger;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Adapts a WPF Control to the GUI service interfaces. Every member reads or writes the wrapped
    /// control directly, so the Control must be set before any other member is used.
    /// </summary>
    public class ControlProxy : IGuiControl, IParentable, IGuiControlInternal
    {
        #region Member Variables

        Control _control;
        IGuiControl _parent;

        #endregion

        #region Subclassed Properties (IGuiControl)

        /// <summary>
        /// Gets or sets an identifier for an individual GUI element.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _control.Name;
            }
            set
            {
                _control.Name = value;
            }
        }
 
        /// <summary>
        /// Gets or sets a value that indicates the visibility of this control.
        /// </summary>
        public virtual bool IsVisible 
        {
            get 
            {
                // Both Hidden and Collapsed read as not visible, so only Visibility.Visible
                // returns true.
                return _control.Visibility == Visibility.Visible;
            }
            set 
            {
                // Collapsed is used instead of Hidden so that a hidden control also gives up its
                // layout space in the ribbon.
                _control.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Takes an object and a path and binds that path to the control's visibility property
        /// </summary>
        public void BindVisibility( object source, string path ) {
            // The source property is a bool, but VisibilityProperty expects a Visibility value, so
            // the converter translates between the two.
            IValueConverter converter = new VisibilityTypeConverter( );
            SetBinding( source, path, typeof( bool ), Control.VisibilityProperty, converter, "Control.BindVisibility" );
        }

        /// <summary>
        /// Gets or sets whether the control responds to User Actions
        /// </summary>
        public bool IsEnabled { get { return _control.IsEnabled; } set { _control.IsEnabled = value; } }

        /// <summary>
        /// Takes an object and a path and binds that path to the control's Enabled property
        /// </summary>
        public void BindEnabled( object source, string path ) {
            // No converter is passed because IsEnabledProperty is itself a bool and matches the
            // source type.
            SetBinding(source, path, typeof(bool), Control.IsEnabledProperty, "Control.BindEnabled" );
        }

        /// <summary>
        /// Gets or sets the WPF Control associated with this control.
        /// </summary>
        public Control Control
        {
            get
            {
                return _control;
            }
            protected set
            {
                _control = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent of the GUI element.
        /// </summary>
        public IGuiControl Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Convenience overload for bindings where the source type already matches the dependency
        /// property type.
        /// </summary>
        protected void SetBinding( object source, string path, System.Type pathType, DependencyProperty property, string method )
        {
            SetBinding( source, path, pathType, property, null, method );
        }

        /// <summary>
        /// Takes the source, the path to bind to, the type of the information pointed at on that
        /// path, the property be set, and the method for error output
        /// 
        /// Outputs any error messages that are generated to the output, but not to the UI
        /// </summary>
        protected void SetBinding(object source, string path, System.Type pathType, DependencyProperty property, IValueConverter converter, string method )
        {
            // A null source or path is silently ignored, so the control keeps its current value
            // and nothing is thrown.
            if ( null == source || null == path )
            {
                return;
            }

            // The path is looked up as a single public property name on the source's runtime type.
            // A dotted path such as "A.B" is not found here and throws.
            System.Reflection.PropertyInfo prop = source.GetType().GetProperty( path );
            if ( null == prop )
            {
                string error = string.Format( "{0}: Property {1} does not exist on object {2}", 
                    method,
                    path,
                    source.GetType( ).ToString( ) );

                throw new System.Exception( error );
            }

            // The type must match exactly. A bool? or a derived type is rejected even though WPF
            // itself could bind it.
            if( prop.PropertyType != pathType )
            {
                string error = string.Format("{0}: Incorrect type for Property {1} on object {2} -- must be of type {3}",
                    method,
                    path,
                    source.GetType( ).ToString( ),
                    pathType);

                throw new System.Exception( error );
            }

            Binding myBinding = new Binding( );
            myBinding.Source = source;
            myBinding.Path = new PropertyPath(path);
            // TwoWay means changes made through the control are written back to the source
            // property.
            myBinding.Mode = BindingMode.TwoWay;    // always emable

            if( null != converter )
            {
                myBinding.Converter = converter;
            }

            // Any binding or local value already set on this property is replaced.
            _control.SetBinding( property, myBinding ); 
        }

        /// <summary>
        /// Gets or sets the ribbon size for the tool this control belongs to
        /// </summary>
        public ControlSize Size
        {
            get
            {
                // Any maximum size other than ImageAndTextLarge reads back as half height. A value
                // set as ControlNoText therefore reads back as Control2PartHalfHeight, not
                // ControlNoText.
                RibbonToolSizingMode prevSize = RibbonGroup.GetMaximumSize( _control );
                if ( prevSize != RibbonToolSizingMode.ImageAndTextLarge )
                {
                    return ControlSize.Control2PartHalfHeight;
                }
                else
                {
                    return ControlSize.ControlFullHeight;
                }
            }
            set
            {
                // Every ControlSize value not listed in the switch falls back to
                // ImageAndTextNormal.
                RibbonToolSizingMode newSize = RibbonToolSizingMode.ImageAndTextNormal;
                switch ( value )
                {
                    case ControlSize.ControlFullHeight:
                        newSize = RibbonToolSizingMode.ImageAndTextLarge;
                        break;
                    case ControlSize.ControlNoText:
                        newSize = RibbonToolSizingMode.ImageOnly;
                        break;
                }
                RibbonGroup.SetMaximumSize( _control, newSize );
            }
        }

        /// <summary>
        /// Creates a copy of this IGuiControl object.
        /// </summary>
        /// <returns> A copy of this IGuiControl object. </returns>
        public virtual IGuiControl Clone( )
        {
            return null;
        }

        /// <summary>
        /// Gets the control object as an OBJECT.  This allows access to the raw WPF component.
        /// </summary>
        public object ControlObject
        {
            get
            {
                return _control;
            }
        }

        /// <summary>
        /// The logger is looked up in the registry on every access. The "as" cast yields null if no
        /// matching service is registered.
        /// </summary>
        protected IGuiRibbonLogger Logger
        {
            get { return ComponentManagerAccess.ComponentManager.ServicesRegistry.GetServiceFor( typeof( IGuiRibbonLogger ) ) as IGuiRibbonLogger; }
        }

        #endregion
    }

}
