/*
 * Adds a caller-supplied instance ID to the shutDownList collection.
 */
namespace ScanForm.QuickPDFDLL0816
{
    partial class DLL
    {
        public void RegisterForShutdown(int instanceID)
        {
            shutDownList.Add(instanceID);
        }
    }
}
