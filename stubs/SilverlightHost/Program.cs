// Stands in for the page that hosts the Silverlight plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SilverlightHost;

public static class Program
{
    public static void Main()
    {
        Start();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!line.StartsWith("click ")) continue;
            var label = line.Substring("click ".Length);
            if (Click(label)) Print();
            else Console.WriteLine("no button: " + label);
        }
        Application.Current.OnExit();
    }

    public static void Start()
    {
        new RCNavController.App().OnStartup();
        Run();
    }

    public static void Run() => Deployment.Current.Dispatcher.Run();

    public static bool Click(string label)
    {
        var button = Shown(Application.Current.RootVisual, "").Select(s => s.Element).OfType<Button>().FirstOrDefault(b => label.Equals(b.Content));
        if (button == null) return false;
        // The click goes through the dispatcher queue and Run, in place of mouse input, so the
        // handler and any work it queues finish before Click returns.
        Deployment.Current.Dispatcher.BeginInvoke(button.OnClick);
        Run();
        return true;
    }

    private static void Print()
    {
        foreach (var s in Shown(Application.Current.RootVisual, ""))
            Console.WriteLine(s.Indent + s.Element.GetType().Name + (s.Element is Button b ? " " + b.Content : ""));
    }

    private static IEnumerable<(UIElement Element, string Indent)> Shown(UIElement element, string indent)
    {
        if (element.Visibility != Visibility.Visible) yield break;
        yield return (element, indent);
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
        {
            foreach (var s in Shown(VisualTreeHelper.GetChild(element, i), indent + "  ")) yield return s;
        }
    }
}
