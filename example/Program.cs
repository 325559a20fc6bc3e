/*
 * Runs the open picker and then the save picker with the same settings, printing each dialog
 * result, the chosen path and the success flag. It then passes the command-line arguments as an
 * error list to FormValidation, which shows them in a message box, and prints the returned flag.
 */
using System;
using System.Drawing;
using Sifon.Shared.Messages;
using Sifon.Shared.UserControls.ThreadSafeFilePicker;
using Sifon.Shared.Validation;

namespace Sifon.Example
{
    // Shows the open and the save picker, then validates the errors given on the command line.
    public static class Program
    {
        public static void Main(string[] args)
        {
            Show(new ThreadSafeOpenPicker(), "Open a file");
            Show(new ThreadSafeSavePicker(), "Save a file");
            // With no arguments the list is empty; the tests expect True and no message box in
            // that case.
            Console.WriteLine("Validation: " + new FormValidation(new DisplayMessage()).ShowValidationError(args));
        }

        private static void Show(ThreadSafeBasePicker picker, string title)
        {
            picker.Title = title;
            // Each filter entry is a "description|pattern" pair, so this gives two entries.
            picker.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            picker.InitialDirectory = Environment.CurrentDirectory;
            picker.DefaultExt = "txt";
            // Sets the starting path; the cancel test expects it to stay unchanged when the dialog
            // is cancelled.
            picker.FilePath = "notes.txt";
            picker.StartupLocation = new Point(100, 100);
            var result = picker.ShowDialog();
            Console.WriteLine($"{title}: {result}, FilePath: {picker.FilePath}, DialogSuccess: {picker.DialogSuccess}");
        }
    }
}
