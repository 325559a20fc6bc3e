/*
 * Holds the settings and results shared by file pickers. Callers set the properties and then call
 * ShowDialog, which each subclass implements. Only subclasses can set DialogSuccess.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sifon.Shared.UserControls.ThreadSafeFilePicker
{
    public abstract class ThreadSafeBasePicker
    {
        public string FilePath { get; set; }
        public string Filter { get; set; }
        public string DefaultExt { get; set; }
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public Point StartupLocation { get; set; }
        public bool DialogSuccess { get; protected set; }

        public abstract DialogResult ShowDialog();
    }
}
