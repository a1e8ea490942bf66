// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock, .Layout, .Layout.Serialization; not served): just
// the members the program uses. It does not dock or float: DockingManager shows the layout's visible
// panels side by side (a LayoutPanel as a row or column, each panel in a GroupBox), and XmlLayoutSerializer
// writes and reads which panels (by ContentId) are visible, as XML.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock
{
    [ContentProperty("Layout")]
    public class DockingManager : Control
    {
        private readonly DockPanel anzeige = new DockPanel();
        private readonly Dictionary<ILayoutElement, UIElement> anzeigen = new Dictionary<ILayoutElement, UIElement>();
        private LayoutRoot layout;

        public DockingManager()
        {
            AddVisualChild(anzeige);
        }

        public LayoutRoot Layout
        {
            get { return layout; }
            set
            {
                layout = value;
                if (IsInitialized) Aufbauen();
            }
        }

        // The layout declared in XAML is complete once the manager is initialized.
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            Aufbauen();
        }

        // Shows the layout once: a LayoutPanel as a row or column of its children, a pane as a column of
        // its panels, each panel as a GroupBox with its Title and Content. Hidden parts are collapsed.
        private void Aufbauen()
        {
            anzeige.Children.Clear();
            anzeigen.Clear();
            if (layout == null || layout.RootPanel == null) return;
            anzeige.Children.Add(Element(layout.RootPanel));
            Aktualisieren();
        }

        private UIElement Element(ILayoutElement element)
        {
            UIElement e;
            if (element is LayoutAnchorable anchorable)
            {
                e = new GroupBox { Content = anchorable.Content };
                anchorable.Geaendert += Aktualisieren;
            }
            else
            {
                LayoutPanel panel = element as LayoutPanel;
                UniformGrid grid = panel != null && panel.Orientation == Orientation.Horizontal ? new UniformGrid { Rows = 1 } : new UniformGrid { Columns = 1 };
                IEnumerable<ILayoutElement> kinder = panel != null ? panel.Children : (IEnumerable<ILayoutElement>)((LayoutAnchorablePane)element).Children;
                foreach (ILayoutElement kind in kinder) grid.Children.Add(Element(kind));
                e = grid;
            }
            anzeigen[element] = e;
            return e;
        }

        // Follows a panel's visibility or title (UniformGrid leaves collapsed children out).
        private void Aktualisieren()
        {
            foreach (KeyValuePair<ILayoutElement, UIElement> paar in anzeigen)
            {
                LayoutAnchorable anchorable = paar.Key as LayoutAnchorable;
                bool sichtbar = anchorable != null ? anchorable.IsVisible : ((ILayoutPanelElement)paar.Key).IsVisible;
                paar.Value.Visibility = sichtbar ? Visibility.Visible : Visibility.Collapsed;
                if (anchorable != null) ((GroupBox)paar.Value).Header = anchorable.Title;
            }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return anzeige;
        }
    }
}

namespace Xceed.Wpf.AvalonDock.Layout
{
    public interface ILayoutElement
    {
    }

    // What a LayoutPanel holds: further LayoutPanels or LayoutAnchorablePanes.
    public interface ILayoutPanelElement : ILayoutElement
    {
        bool IsVisible { get; }
    }

    [ContentProperty("RootPanel")]
    public class LayoutRoot : ILayoutElement
    {
        public LayoutPanel RootPanel { get; set; }
    }

    [ContentProperty("Children")]
    public class LayoutPanel : ILayoutPanelElement
    {
        public Orientation Orientation { get; set; }
        public ObservableCollection<ILayoutPanelElement> Children { get; } = new ObservableCollection<ILayoutPanelElement>();

        public bool IsVisible
        {
            get { return Children.Any(c => c.IsVisible); }
        }
    }

    [ContentProperty("Children")]
    public class LayoutAnchorablePane : ILayoutPanelElement
    {
        public ObservableCollection<LayoutAnchorable> Children { get; } = new ObservableCollection<LayoutAnchorable>();

        public bool IsVisible
        {
            get { return Children.Any(c => c.IsVisible); }
        }
    }

    [ContentProperty("Content")]
    public abstract class LayoutContent : ILayoutElement
    {
        private string title;

        public string ContentId { get; set; }
        public object Content { get; set; }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                Aendern();
            }
        }

        internal event Action Geaendert;

        protected void Aendern()
        {
            Geaendert?.Invoke();
        }
    }

    public class LayoutAnchorable : LayoutContent
    {
        private bool isVisible = true;

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                Aendern();
            }
        }
    }

    public static class Extensions
    {
        // Every element below the given one, depth first.
        public static IEnumerable<ILayoutElement> Descendents(this ILayoutElement element)
        {
            IEnumerable<ILayoutElement> kinder;
            if (element is LayoutRoot root) kinder = root.RootPanel == null ? new ILayoutElement[0] : new ILayoutElement[] { root.RootPanel };
            else if (element is LayoutPanel panel) kinder = panel.Children;
            else if (element is LayoutAnchorablePane pane) kinder = pane.Children;
            else kinder = new ILayoutElement[0];
            foreach (ILayoutElement kind in kinder)
            {
                yield return kind;
                foreach (ILayoutElement enkel in kind.Descendents()) yield return enkel;
            }
        }
    }
}

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    // The layout file: <LayoutRoot> with the panels as in the DockingManager, each LayoutAnchorable with
    // ContentId, Title and IsVisible. Deserialize reads only this first element (text written after it,
    // as the callers' <AdditionalSettings>, is left alone) and sets the visibility of the manager's
    // panels by ContentId; panels the file does not name stay as they are.
    public class XmlLayoutSerializer
    {
        private readonly DockingManager manager;

        public XmlLayoutSerializer(DockingManager manager)
        {
            this.manager = manager;
        }

        // Leaves the writer open, so the caller can write on after the layout.
        public void Serialize(TextWriter writer)
        {
            XElement root = new XElement("LayoutRoot");
            if (manager.Layout.RootPanel != null) root.Add(Element(manager.Layout.RootPanel));
            using (XmlWriter xml = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true }))
            {
                root.WriteTo(xml);
            }
        }

        public void Deserialize(TextReader reader)
        {
            using (XmlReader xml = XmlReader.Create(reader))
            {
                Lesen(xml);
            }
        }

        private static XElement Element(ILayoutPanelElement element)
        {
            if (element is LayoutAnchorablePane pane)
                return new XElement("LayoutAnchorablePane", pane.Children.Select(a => new XElement("LayoutAnchorable",
                    new XAttribute("ContentId", a.ContentId ?? ""), new XAttribute("Title", a.Title ?? ""), new XAttribute("IsVisible", a.IsVisible))));
            LayoutPanel panel = (LayoutPanel)element;
            return new XElement("LayoutPanel", new XAttribute("Orientation", panel.Orientation), panel.Children.Select(Element));
        }

        private void Lesen(XmlReader xml)
        {
            xml.MoveToContent();
            XElement root = (XElement)XNode.ReadFrom(xml);
            List<LayoutAnchorable> panels = manager.Layout.Descendents().OfType<LayoutAnchorable>().ToList();
            foreach (XElement gelesen in root.Descendants("LayoutAnchorable"))
            {
                LayoutAnchorable anchorable = panels.FirstOrDefault(a => a.ContentId == (string)gelesen.Attribute("ContentId"));
                if (anchorable != null) anchorable.IsVisible = (bool)gelesen.Attribute("IsVisible");
            }
        }
    }
}
