/*
 * Reports the file open in a running Inventor application as a tracked document. CheckForProcess
 * picks the process by its module path, then GetActiveDocument reaches the application through
 * COM, reads the active document's full file name and builds a DocumentInfo from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Finkit.ManicTime.Common.Win32.COM;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking;

namespace Plugins.AutoDeskInventor
{
    [DocumentRetreiver(DocumentCacheOption = DocumentCacheOption.Cache)]
    public class InventorRetriever : DocumentRetreiverBase
    {
        private readonly Dictionary<string, DocumentInfo> documents = new Dictionary<string, DocumentInfo>();
        const uint RPC_E_SERVERCALL_RETRYLATER = 0x8001010A;

        protected override bool CheckForProcess(ApplicationInfo application)
        {
            // Case-insensitive substring match, so any module path containing Inventor.exe
            // qualifies, wherever it is installed.
            return application.GetModulePath().Contains("Inventor.exe", StringComparison.OrdinalIgnoreCase);
        }

        protected override DocumentInfo GetActiveDocument()
        {
            dynamic inventor = null;
            dynamic inventorDoc = null;

            try
            {
                inventor = GetObject("Inventor.Application");

                inventorDoc = ReflectionDynamicWrapperExtension.AsDynamic(inventor).ActiveDocument;
                dynamic inventorDocFile = ReflectionDynamicWrapperExtension.AsDynamic(inventorDoc).FullFileName;

                // A null or empty file name yields null instead of a DocumentInfo.
                if (string.IsNullOrEmpty(inventorDocFile))
                {
                    return null;
                }

                DocumentInfo documentInfo = new DocumentInfo();
                // Path keeps only the file name, so C:\Parts\Bracket.ipt gives Bracket.ipt, while
                // Details keeps the full path.
                documentInfo.Path = Path.GetFileName(inventorDocFile);
                documentInfo.Details = inventorDocFile;
                documentInfo.DocumentType = "Inventor";

                return documentInfo;
            }
            finally
            {
                // Runs on every exit, including the early null return and exceptions, releasing
                // whichever COM references were obtained.
                if (inventorDoc != null)
                {
                    Marshal.FinalReleaseComObject(inventorDoc);
                }
                if (inventor != null)
                {
                    Marshal.FinalReleaseComObject(inventor);
                }
            }
        }
    }
}
