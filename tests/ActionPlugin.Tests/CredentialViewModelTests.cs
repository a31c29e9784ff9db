using AutoMate.ActionPlugin;
using AutoMate.Resources.Plugins;
using Xunit;

namespace AutoMate.ActionPlugin.Tests
{
    /// <summary>
    /// Tests of <see cref="CredentialViewModel.DisplayText"/>.
    /// </summary>
    public class CredentialViewModelTests
    {
        /// <summary>
        /// The name, the connection name of a flagged duplicate, then the disabled marker; {0} in
        /// the expected text stands for the marker.
        /// </summary>
        [Theory]
        [InlineData("Db", "Prod", false, true, "Db")]
        [InlineData("Db", "Prod", true, true, "Db (Prod)")]
        [InlineData("Db", " ", true, true, "Db")]
        [InlineData("Db", "Prod", true, false, "Db (Prod) {0}")]
        public void DisplayText_BuildsFromNameConnectionAndState(string name, string connection, bool duplicate, bool enabled, string expected)
        {
            var credential = new CredentialViewModel
            {
                Name = name,
                CredConnName = connection,
                IsDuplicateName = duplicate,
                IsEnabled = enabled
            };

            Assert.Equal(string.Format(expected, R.CredentialDisabled), credential.DisplayText);
        }
    }
}
