// Stand-in for the time tracker's libraries: only what the plug-in and its start call.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;

namespace Finkit.ManicTime.Shared.Plugins
{
    public class PluginAttribute : Attribute { }

    public interface IServiceRegistry
    {
        void RegisterInstance<T>(T instance);
    }

    public class ServiceRegistry : IServiceRegistry
    {
        private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        public void RegisterInstance<T>(T instance) => instances[typeof(T)] = instance;
        public T Get<T>() => (T)instances[typeof(T)];
    }
}

namespace ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking
{
    public interface IDocumentRetreiver
    {
        DocumentInfo GetDocument(ApplicationInfo application);
    }

    public class ApplicationInfo(string modulePath)
    {
        public string GetModulePath() => modulePath;
    }

    public class DocumentInfo
    {
        public string Path, Details, DocumentType;
    }
}

namespace ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking
{
    public enum DocumentCacheOption { Cache }

    public class DocumentRetreiverAttribute : Attribute
    {
        public DocumentCacheOption DocumentCacheOption;
    }

    public abstract class DocumentRetreiverBase : IDocumentRetreiver
    {
        // The running programs' automation objects by ProgID.
        public static readonly Dictionary<string, object> Running = new Dictionary<string, object>();

        public DocumentInfo GetDocument(ApplicationInfo application) => CheckForProcess(application) ? GetActiveDocument() : null;
        protected abstract bool CheckForProcess(ApplicationInfo application);
        protected abstract DocumentInfo GetActiveDocument();

        /// <summary>
        /// In this stub a program counts as running only if its ProgID was put into Running, as
        /// Example.cs does with a second argument; an absent ProgID throws COMException instead of
        /// giving null.
        /// </summary>
        protected static object GetObject(string progId) =>
            Running.TryGetValue(progId, out var running) ? running : throw new COMException(progId + " is not running");
    }
}

namespace Finkit.ManicTime.Common.Win32.COM
{
    public static class ReflectionDynamicWrapperExtension
    {
        public static dynamic AsDynamic(object target) => target;
    }
}
