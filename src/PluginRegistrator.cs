/*
 * When the plugin is constructed, it registers one InventorRetriever instance with the service
 * registry as its IDocumentRetreiver.
 */
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;

namespace Plugins.AutoDeskInventor
{
    [Plugin]
    public class PluginRegistrator
    {
        public PluginRegistrator(IServiceRegistry serviceRegistry)
        {
            serviceRegistry.RegisterInstance<IDocumentRetreiver>(new InventorRetriever());
        }
    }
}
