#:project src/Plugins.AutoDeskInventor.csproj
// Does the tracker's part. Arguments: the active program's module path, then a running Inventor's document, if any.
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking;
using Plugins.AutoDeskInventor;

var registry = new ServiceRegistry();
new PluginRegistrator(registry);
if (args.Length > 1)
    DocumentRetreiverBase.Running["Inventor.Application"] = new Inventor.Application { ActiveDocument = new Inventor.Document { FullFileName = args[1] } };
var document = registry.Get<IDocumentRetreiver>().GetDocument(new ApplicationInfo(args[0]));
Console.WriteLine(document == null ? "no document" : $"{document.DocumentType} {document.Path} {document.Details}");
