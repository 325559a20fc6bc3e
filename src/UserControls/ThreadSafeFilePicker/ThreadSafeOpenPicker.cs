/*
 * Shows a single-file open dialog on its own STA thread and blocks the caller until the user
 * closes it. Settings come from the picker's properties inside that thread, and on OK the chosen
 * path is written back to FilePath.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Sifon.Shared.UserControls.ThreadSafeFilePicker
{
    public class ThreadSafeOpenPicker : ThreadSafeBasePicker
    {
        public override DialogResult ShowDialog()
        {
            // The worker thread alone assigns this captured local, so it stays Cancel if the
            // thread fails before the dialog returns.
            var dlgRes = DialogResult.Cancel;
            var th = new Thread(() =>
            {
                var openFileDlg = new OpenFileDialog
                {
                    Multiselect = false,
                    RestoreDirectory = true
                };
                // Each setting is copied only when non-empty, which leaves the dialog's own
                // default in place for null or empty values.
                if (!string.IsNullOrEmpty(FilePath))
                    openFileDlg.FileName = FilePath;
                if (!string.IsNullOrEmpty(Filter))
                    openFileDlg.Filter = Filter;
                if (!string.IsNullOrEmpty(DefaultExt))
                    openFileDlg.DefaultExt = DefaultExt;
                if (!string.IsNullOrEmpty(Title))
                    openFileDlg.Title = Title;
                if (!string.IsNullOrEmpty(InitialDirectory))
                    openFileDlg.InitialDirectory = InitialDirectory;
                var pForm = new Form();

                pForm.StartPosition = FormStartPosition.CenterParent;
                pForm.Location = StartupLocation;
                pForm.DesktopLocation = StartupLocation;
                pForm.Width = 0;
                pForm.Height = 0;
                dlgRes = openFileDlg.ShowDialog(pForm);
                if (dlgRes == DialogResult.OK)
					FilePath = openFileDlg.FileName;
                openFileDlg.Dispose();
                pForm.Dispose();
            });
            try
            {
                // Common file dialogs need a single-threaded apartment, and this has to be set
                // before Start.
                th.TrySetApartmentState(ApartmentState.STA);
                th.Start();
                while (!th.IsAlive) Thread.Sleep(1);
                Thread.Sleep(1);
                // Join blocks until the dialog closes, so afterwards dlgRes and FilePath hold the
                // worker thread's results.
                th.Join();
                DialogSuccess = true;
            }
            catch (Exception)
            {
                DialogSuccess = false;
            }
            return dlgRes;
        }
    }
}
