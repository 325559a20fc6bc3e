/*
 * Contract for showing an error message under a caption.
 */
namespace Sifon.Abstractions.Messages
{
    public interface IDisplayMessage
    {
        void ShowError(string caption, string message);
    }
}
