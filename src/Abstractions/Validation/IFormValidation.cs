/*
 * Contract that reports a list of errors and returns a success flag.
 */
using System.Collections.Generic;

namespace Sifon.Abstractions.Validation
{
    public interface IFormValidation
    {
        bool ShowValidationError(IEnumerable<string> errorList);
    }
}
