/*
 * Each test starts a shell helper that waits for a window title and sends keystrokes. The test
 * thread then makes the blocking call that opens the window, so the helper must start first.
 * Pickers open in a fresh random temporary directory, so a typed bare file name resolves inside
 * that directory.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Sifon.Shared.Messages;
using Sifon.Shared.UserControls.ThreadSafeFilePicker;
using Sifon.Shared.Validation;
using Xunit;

namespace Sifon.Tests
{
    // Drives the real dialogs under Xvfb with xdotool, as a user would.
    public class DialogTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own empty directory.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        // Once a window with this title shows, focuses it and runs each xdotool command in keys;
        // a search that fails as other windows come and go is tried again.
        private static Process User(string title, params string[] keys)
        {
            // The title and keys go into the shell text unchanged, so they must not contain
            // quotes. For example, keys "type a.txt" and "key Return" become "xdotool type a.txt;
            // xdotool key Return".
            return Process.Start("sh", $"-c \"until xdotool search --sync --name '{title}' windowfocus --sync; do sleep 0.1; done; xdotool {string.Join("; xdotool ", keys)}\"");
        }

        [Fact]
        public void OpenPickerGivesTheTypedFileOnOk()
        {
            var file = Path.Combine(_dir, "a.txt");
            File.WriteAllText(file, "");
            var picker = new ThreadSafeOpenPicker { Title = "Open test", InitialDirectory = _dir };
            // Started before ShowDialog, because ShowDialog blocks until the dialog closes.
            User(picker.Title, "type a.txt", "key Return");
            Assert.Equal(DialogResult.OK, picker.ShowDialog());
            // The typed relative name comes back as the full path under InitialDirectory.
            Assert.Equal(file, picker.FilePath);
            Assert.True(picker.DialogSuccess);
        }

        [Fact]
        public void OpenPickerKeepsFilePathOnCancel()
        {
            var picker = new ThreadSafeOpenPicker { Title = "Cancel test", FilePath = "prior.txt", InitialDirectory = _dir };
            // Escape closes the dialog as Cancel.
            User(picker.Title, "key Escape");
            Assert.Equal(DialogResult.Cancel, picker.ShowDialog());
            Assert.Equal("prior.txt", picker.FilePath);
        }

        [Fact]
        public void SavePickerAddsDefaultExt()
        {
            var picker = new ThreadSafeSavePicker { Title = "Save test", DefaultExt = "txt", InitialDirectory = _dir };
            User(picker.Title, "type new", "key Return");
            Assert.Equal(DialogResult.OK, picker.ShowDialog());
            // Typing "new" with DefaultExt "txt" is expected to give "new.txt".
            Assert.Equal(Path.Combine(_dir, "new.txt"), picker.FilePath);
        }

        [Fact]
        public void ValidationShowsTheErrorsInAMessageBox()
        {
            // Return dismisses the message box so that ShowValidationError can return.
            var user = User("Validation error", "key Return");
            Assert.False(new FormValidation(new DisplayMessage()).ShowValidationError(new[] { "a", "b" }));
            // A helper that exits within ten seconds shows that a box with this caption appeared.
            Assert.True(user.WaitForExit(10000));
        }
    }
}
