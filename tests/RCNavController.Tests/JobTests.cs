/*
 * Tests drive the app through the host harness. Each one starts the app, presses buttons by their
 * label, and then checks two things: which control the root NavController's ContentContainer
 * holds, and whether its three overlays are visible. Loaded events and storyboard completions are
 * queued on the dispatcher and only run inside Program.Run or Program.Click. That lets a test look
 * at the state in between.
 */
using System;
using System.IO;
using System.Windows;
using RCNavController.Controls;
using SilverlightHost;
using Xunit;

namespace RCNavController.Tests;

public class JobTests
{
    /// <summary>
    /// Application.Current is replaced on every Program.Start, so each test reads the root of the
    /// app it just started.
    /// </summary>
    private static NavController Root => (NavController)Application.Current.RootVisual;

    private static void AssertShows(NavController nav, Type control, Visibility overlays = Visibility.Collapsed)
    {
        Assert.IsType(control, nav.ContentContainer.Child);
        Assert.All(new UIElement[] { nav.ImageOverlay, nav.GrayOverlay, nav.Loader }, o => Assert.Equal(overlays, o.Visibility));
    }

    [Fact]
    public void StartShowsLogin()
    {
        Program.Start();
        AssertShows(Root, typeof(Login));
    }

    [Fact]
    public void LoginShowsMainPageAndLogoutShowsLogin()
    {
        Program.Start();
        Program.Click("Login");
        AssertShows(Root, typeof(MainPage));
        Program.Click("Logout");
        AssertShows(Root, typeof(Login));
    }

    [Fact]
    public void SectionsShowInMainPagesNavController()
    {
        Program.Start();
        Program.Click("Login");
        // MainPage holds its own navController, so clicking a section changes that inner
        // controller while the root keeps showing MainPage.
        var mainPage = (MainPage)Root.ContentContainer.Child;
        foreach (var section in new[] { typeof(Videos), typeof(Files), typeof(Options) })
        {
            Program.Click(section.Name);
            AssertShows(mainPage.navController, section);
            AssertShows(Root, typeof(MainPage));
        }
    }

    [Fact]
    public void UnhandledErrorIsReportedToThePage()
    {
        Program.Start();
        var page = new StringWriter();
        Console.SetError(page);
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("broken"));
        Program.Run();
        // HtmlPage.Window.Eval writes its script to standard error in this harness, so the page
        // text captured here is what the app tried to run in the browser.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application broken", page.ToString());
    }

    [Fact]
    public void OverlaysCoverOldContentUntilNewControlLoads()
    {
        Program.Start();
        // NavigateToControl is called outside Run, so its queued work has not run yet: the old
        // Login stays, with all overlays visible, until Program.Run drains the queue.
        Root.NavigateToControl(new MainPage());
        AssertShows(Root, typeof(Login), Visibility.Visible);
        Program.Run();
        AssertShows(Root, typeof(MainPage));
    }
}
