/*
 * Declares four parameterless callbacks an implementer provides for browse and export windows.
 */
namespace DradeZa
{
    public interface SubformCallback
    {
        void OpenBrowseWindow();
        void ExportDataWindow();
        void ExportGmailWindow();
        void ExportOffice365Window();
    }
}
