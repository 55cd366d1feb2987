// Stand-in for Xamarin.Forms, which no package registry here serves: only the members that
// ComponentLibrary uses. It loads the views' XAML and binds them; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Xamarin.Forms
{
    public struct Color
    {
        readonly string hex;

        Color(string pHex)
        {
            hex = pHex;
        }

        public static Color Black { get; } = new Color("#000000");
        public static Color Red { get; } = new Color("#FF0000");
        public static Color LightCoral { get; } = new Color("#F08080");

        /// <summary>
        /// Gives the stored hex text, such as #FF0000 for Red, whereas Xamarin.Forms prints a
        /// bracketed list of the colour's components.
        /// </summary>
        public override string ToString()
        {
            return hex;
        }
    }

    public class Element
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        readonly Dictionary<string, string> bindings = new Dictionary<string, string>();
        object bindingContext;

        public object BindingContext
        {
            get { return bindingContext; }
            set
            {
                if (bindingContext is INotifyPropertyChanged ancien)
                    ancien.PropertyChanged -= SourceChanged;
                bindingContext = value;
                if (value is INotifyPropertyChanged nouveau)
                    nouveau.PropertyChanged += SourceChanged;
                foreach (var binding in bindings)
                    Apply(binding.Key, binding.Value);
                // Children get the parent's context by plain assignment here, while Xamarin.Forms
                // inherits it and lets a child keep a context set on itself.
                if (this is Layout layout)
                    foreach (var child in layout.Children)
                        child.BindingContext = value;
            }
        }

        /// <summary>
        /// A name the XAML does not declare throws KeyNotFoundException here, while the
        /// Xamarin.Forms FindByName gives null.
        /// </summary>
        public T FindByName<T>(string pName)
        {
            return (T)names[pName];
        }

        protected void InitializeComponent()
        {
            using (var stream = GetType().Assembly.GetManifestResourceStream(GetType().FullName + ".xaml"))
                Load(this, XElement.Load(stream));
        }

        // Writes a two-way property back to its source.
        protected void Push(string pProperty)
        {
            if (bindingContext != null && bindings.TryGetValue(pProperty, out var path))
                bindingContext.GetType().GetProperty(path).SetValue(bindingContext, GetType().GetProperty(pProperty).GetValue(this));
        }

        void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (var binding in bindings.Where(b => b.Value == e.PropertyName).ToList())
                Apply(binding.Key, binding.Value);
        }

        void Apply(string pProperty, string pPath)
        {
            var source = bindingContext?.GetType().GetProperty(pPath);
            if (source != null)
                GetType().GetProperty(pProperty).SetValue(this, source.GetValue(bindingContext));
        }

        void Load(object pTarget, XElement pXml)
        {
            var type = pTarget.GetType();
            foreach (var attribute in pXml.Attributes())
            {
                var name = attribute.Name.LocalName;
                var value = attribute.Value;
                var evenement = type.GetEvent(name);
                if (attribute.Name == XNamespace.Get("http://schemas.microsoft.com/winfx/2009/xaml") + "Name")
                    names[value] = pTarget;
                else if (attribute.Name.Namespace != XNamespace.None || attribute.IsNamespaceDeclaration)
                    continue;
                else if (evenement != null)
                    evenement.AddEventHandler(pTarget, Delegate.CreateDelegate(evenement.EventHandlerType, this, value));
                else if (value.StartsWith("{Binding "))
                {
                    var element = (Element)pTarget;
                    element.bindings[name] = value.Substring(9).TrimEnd('}').Trim();
                    element.Apply(name, element.bindings[name]);
                }
                else
                    type.GetProperty(name)?.SetValue(pTarget, Convert.ChangeType(value, type.GetProperty(name).PropertyType));
            }
            foreach (var child in pXml.Elements())
            {
                var parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                    type.GetProperty(parts[1])?.SetValue(pTarget, Create(child.Elements().Single()));
                else
                {
                    var view = (View)Create(child);
                    ((Layout)pTarget).Children.Add(view);
                    view.BindingContext = ((Element)pTarget).BindingContext;
                }
            }
        }

        object Create(XElement pXml)
        {
            var ns = pXml.Name.NamespaceName;
            var type = ns.StartsWith("clr-namespace:")
                ? GetType().Assembly.GetType(ns.Substring(14).Split(';')[0] + "." + pXml.Name.LocalName)
                : typeof(Element).Assembly.GetType("Xamarin.Forms." + pXml.Name.LocalName);
            if (type == typeof(DataTemplate))
                return new DataTemplate(() => Create(pXml.Elements().Single()));
            var created = Activator.CreateInstance(type);
            Load(created, pXml);
            return created;
        }
    }

    public class View : Element
    {
    }

    public class Layout : View
    {
        public IList<View> Children { get; } = new List<View>();
    }

    public class Grid : Layout
    {
    }

    public class StackLayout : Layout
    {
    }

    public class BoxView : View
    {
    }

    public class Label : View
    {
        public string Text { get; set; }
        public Color TextColor { get; set; }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
    }

    public class CheckBox : View
    {
        bool isChecked;

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Push(nameof(IsChecked));
                CheckedChanged?.Invoke(this, new CheckedChangedEventArgs());
            }
        }
    }

    public class CollectionView : View
    {
        public IEnumerable ItemsSource { get; set; }
        public object EmptyView { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    public class DataTemplate
    {
        readonly Func<object> factory;

        public DataTemplate(Func<object> pFactory)
        {
            factory = pFactory;
        }

        public object CreateContent()
        {
            return factory();
        }
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions
    {
        Compile
    }

    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// The option is dropped; the Xamarin.Forms attribute keeps it in its
        /// XamlCompilationOptions property.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions pOptions)
        {
        }
    }
}
