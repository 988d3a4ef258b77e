/*
 * Registers the plug-in into a fresh registry and checks the retriever it adds against a
 * non-Inventor module path and an Inventor one.
 */
using System.Runtime.InteropServices;
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using Plugins.AutoDeskInventor;
using Xunit;

public class PluginTests
{
    [Fact]
    public void RegisteredRetrieverLooksUpOnlyInventor()
    {
        var registry = new ServiceRegistry();
        new PluginRegistrator(registry);
        var retriever = registry.Get<IDocumentRetreiver>();

        Assert.Null(retriever.GetDocument(new ApplicationInfo("/usr/bin/gedit")));
        // Nothing here fills Running, so looking up Inventor's object throws COMException.
        Assert.Throws<COMException>(() => retriever.GetDocument(new ApplicationInfo("C:/Program Files/Autodesk/INVENTOR.EXE")));
    }
}
