/*
 * The test class implements IDisplayMessage and passes itself to FormValidation. Each shown error
 * is recorded in _shown as "caption|message" instead of opening a message box, and the list starts
 * empty for each test.
 */
using System;
using System.Collections.Generic;
using Sifon.Abstractions.Messages;
using Sifon.Shared.Validation;
using Xunit;

namespace Sifon.Tests
{
    // Records what FormValidation shows instead of showing it.
    public class FormValidationTests : IDisplayMessage
    {
        private readonly List<string> _shown = new List<string>();

        void IDisplayMessage.ShowError(string caption, string message) => _shown.Add(caption + "|" + message);

        [Fact]
        public void ShowsAllErrorsInOneMessage()
        {
            Assert.False(new FormValidation(this).ShowValidationError(new[] { "Name is empty", "Port is not a number" }));
            var nl = Environment.NewLine;
            // The header ends in "\n\n", and each error is followed by Environment.NewLine, so two
            // errors give exactly one entry.
            Assert.Equal(new[] { $"Validation error|The following error(s) occur:\n\nName is empty{nl}Port is not a number{nl}" }, _shown);
        }

        [Fact]
        public void EmptyListIsValidAndShowsNothing()
        {
            Assert.True(new FormValidation(this).ShowValidationError(new string[0]));
            Assert.Empty(_shown);
        }
    }
}
