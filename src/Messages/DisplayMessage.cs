using System.Windows.Forms;
using Sifon.Abstractions.Messages;

namespace Sifon.Shared.Messages
{
    // Shows messages in a Windows Forms message box.
    public class DisplayMessage : IDisplayMessage
    {
        public void ShowError(string caption, string message)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
