/*
 * Joins validation error strings under one header, shows them in an error box when there is at
 * least one, and reports whether validation passed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sifon.Abstractions.Messages;
using Sifon.Abstractions.Validation;

namespace Sifon.Shared.Validation
{
    // Default validation form, shows a msgbox with all the errors
    public class FormValidation : IFormValidation
    {
        private readonly IDisplayMessage _displayMessage;

        public FormValidation(IDisplayMessage displayMessage)
        {
            _displayMessage = displayMessage;
        }

        public bool ShowValidationError(IEnumerable<string> errorList)
        {
			var error = new StringBuilder("The following error(s) occur:\n\n");
            foreach (var errorStr in errorList)
            {
                error.AppendLine(errorStr);
            }

			// If errorList is empty, nothing is shown and the method returns true. For two errors,
			// one box shows the header and both lines, and the method returns false.
			if (errorList.Any())
			{
				_displayMessage.ShowError("Validation error", error.ToString());
			}
		    return !errorList.Any();
        }
    }
}
