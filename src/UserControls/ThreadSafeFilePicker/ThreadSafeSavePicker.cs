/*
 * Runs a save dialog on a separate STA thread, waits for it to close, and returns its result. The
 * dialog is owned by a hidden zero-size form, and an OK result writes the chosen name back to
 * FilePath.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Sifon.Shared.UserControls.ThreadSafeFilePicker
{
    public class ThreadSafeSavePicker : ThreadSafeBasePicker
    {
        public override DialogResult ShowDialog()
        {
            // Only the thread's lambda writes this, so any failure before that assignment leaves
            // Cancel as the answer.
            var dlgRes = DialogResult.Cancel;
            var th = new Thread(() =>
            {
                var saveFileDlg = new SaveFileDialog
                {
                    RestoreDirectory = true
                };
                if (!string.IsNullOrEmpty(FilePath))
                    saveFileDlg.FileName = FilePath;
                if (!string.IsNullOrEmpty(Filter))
                    saveFileDlg.Filter = Filter;
                if (!string.IsNullOrEmpty(DefaultExt))
                    saveFileDlg.DefaultExt = DefaultExt;
                if (!string.IsNullOrEmpty(Title))
                    saveFileDlg.Title = Title;
                if (!string.IsNullOrEmpty(InitialDirectory))
                    saveFileDlg.InitialDirectory = InitialDirectory;
                var pForm = new Form();

                // With Manual positioning, the owner form is placed directly at StartupLocation.
                pForm.StartPosition = FormStartPosition.Manual;
                pForm.Location = StartupLocation;
                pForm.DesktopLocation = StartupLocation;
                pForm.Width = 0;
                pForm.Height = 0;
                dlgRes = saveFileDlg.ShowDialog(pForm);
                if (dlgRes == DialogResult.OK)
					FilePath = saveFileDlg.FileName;
                saveFileDlg.Dispose();
                pForm.Dispose();
            });
            try
            {
                // The apartment state must be STA before Start for the dialog to run on this
                // thread.
                th.TrySetApartmentState(ApartmentState.STA);
                th.Start();
                while (!th.IsAlive) Thread.Sleep(1);
                Thread.Sleep(1);
                th.Join();
                // This is reached only if starting and joining threw nothing, and any exception
                // sets it false instead.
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
