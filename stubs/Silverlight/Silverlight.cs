// Stands in for the Silverlight plug-in: the classes the app uses, with no layout or drawing.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private UIElement rootVisual;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual
        {
            get { return this.rootVisual; }
            set { this.rootVisual = value; value.Load(); }
        }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void OnStartup() => this.Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => this.Exit?.Invoke(this, EventArgs.Empty);

        internal bool OnUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(';');
            var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1].Substring("component/".Length));
            Fill(component, XDocument.Load(stream).Root, component);
        }

        /// <summary>
        /// Only Name attributes, event attributes and attributes for string or enum properties are
        /// applied here, and an attribute that matches no member is skipped. Silverlight's XAML
        /// parser also converts other property types and rejects unknown attributes.
        /// </summary>
        private static object Fill(object target, XElement element, object component)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes())
            {
                var member = type.GetMember(attribute.Name.LocalName).FirstOrDefault();
                if (attribute.Name.LocalName == "Name")
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, target);
                else if (member is EventInfo handler)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (member is PropertyInfo property)
                    property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, attribute.Value) : attribute.Value);
            }
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName.Split('.');
                if (name.Length == 1)
                    Add(target, type.GetProperty("Children") ?? type.GetProperty("Child") ?? type.GetProperty("Content"), Create(child, component));
                else if (type.GetProperty(name[1]) is PropertyInfo property)
                    foreach (var item in child.Elements()) Add(target, property, Create(item, component));
            }
            return target;
        }

        private static object Create(XElement element, object component)
        {
            var space = element.Name.NamespaceName.Split(':', ';');
            var type = space[0] == "clr-namespace"
                ? component.GetType().Assembly.GetType(space[1] + "." + element.Name.LocalName)
                : typeof(Application).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName);
            return Fill(Activator.CreateInstance(type), element, component);
        }

        private static void Add(object target, PropertyInfo property, object value)
        {
            if (property.CanWrite) property.SetValue(target, value);
            else ((IList)property.GetValue(target)).Add(value);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public abstract class UIElement
    {
        internal UIElement Parent;
        internal readonly List<UIElement> Visuals = new List<UIElement>();

        public Visibility Visibility { get; set; }

        internal void Adopt(UIElement child)
        {
            this.Visuals.Add(child);
            child.Parent = this;
            var root = this;
            while (root.Parent != null) root = root.Parent;
            if (root == Application.Current?.RootVisual) child.Load();
        }

        internal void SetChild(UIElement child)
        {
            this.Visuals.ForEach(old => old.Parent = null);
            this.Visuals.Clear();
            if (child != null) this.Adopt(child);
        }

        internal virtual void Load() => this.Visuals.ForEach(child => child.Load());
    }

    public abstract class FrameworkElement : UIElement
    {
        /// <summary>
        /// Resources is a plain list in this stub, unlike Silverlight, where it is a
        /// ResourceDictionary keyed by x:Key.
        /// </summary>
        public List<object> Resources { get; } = new List<object>();
        public event EventHandler<RoutedEventArgs> Loaded;

        internal override void Load()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => this.Loaded?.Invoke(this, new RoutedEventArgs()));
            base.Load();
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Queued actions run only when Run is called, not from a message loop as in Silverlight.
        /// </summary>
        public void BeginInvoke(Action action) => this.queue.Enqueue(action);

        internal void Run()
        {
            while (this.queue.Count > 0)
            {
                try
                {
                    this.queue.Dequeue()();
                }
                catch (Exception exception) when (Application.Current.OnUnhandledException(exception))
                {
                }
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content
        {
            get { return this.Visuals.FirstOrDefault(); }
            set { this.SetChild(value); }
        }
    }

    public class Border : FrameworkElement
    {
        public UIElement Child
        {
            get { return this.Visuals.FirstOrDefault(); }
            set { this.SetChild(value); }
        }
    }

    public abstract class Panel : FrameworkElement
    {
        protected Panel()
        {
            this.Children.CollectionChanged += (se, ev) => this.Adopt((UIElement)ev.NewItems[0]);
        }

        public ObservableCollection<UIElement> Children { get; } = new ObservableCollection<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => this.Click?.Invoke(this, new RoutedEventArgs());
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }

    public abstract class Transform
    {
    }

    public static class VisualTreeHelper
    {
        public static UIElement GetParent(UIElement reference) => reference.Parent;
        public static int GetChildrenCount(UIElement reference) => reference.Visuals.Count;
        public static UIElement GetChild(UIElement reference, int childIndex) => reference.Visuals[childIndex];
    }
}

namespace System.Windows.Media.Imaging
{
    public class WriteableBitmap : ImageSource
    {
        /// <summary>
        /// Nothing is rendered here: both arguments are ignored and Invalidate does nothing,
        /// whereas Silverlight draws the element into the bitmap's pixels.
        /// </summary>
        public WriteableBitmap(UIElement element, Transform transform)
        {
        }

        public void Invalidate()
        {
        }
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
        public event EventHandler Completed;

        /// <summary>
        /// No animation plays: Completed is queued at once, whereas Silverlight raises it after the
        /// storyboard's duration has passed.
        /// </summary>
        public void Begin() => Deployment.Current.Dispatcher.BeginInvoke(() => this.Completed?.Invoke(this, EventArgs.Empty));
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// The script is written to standard error instead of being run as JavaScript in the host
        /// page.
        /// </summary>
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}

namespace System.Windows.Ink
{
    internal class Stroke
    {
    }
}
