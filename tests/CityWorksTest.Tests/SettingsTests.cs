/*
 * Checks that closing the main window stores the URL, user name, password, token and expiry, and
 * that a later window restores them. Clearing the static `defaultInstance` field of `Settings`
 * through reflection makes the next window load the values again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CityWorksTest.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ClosingSavesTheConnectionAndTheNextStartRestoresIt()
        {
            // The expiry has a seconds part, so the equality check below tests the stored time to
            // the second.
            var expiry = new DateTime(2031, 5, 6, 7, 8, 9);
            Ui.Run(() =>
            {
                var first = new Window();
                first.Text("txtURL", "http://127.0.0.1:9/saved/");
                first.Text("txtUserName", "someone");
                first.Text("txtPassword", "p@ss");
                first.Text("txtToken", "0123abcd");
                first.Get<DateTimePicker>("dtpExpiry").Value = expiry;
                first.Close();

                // A new start reads the settings file again.
                typeof(Settings).GetField("defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // This window is created after the cached instance was cleared, so it must read
                // what the first window saved.
                var next = new Window();
                Assert.Equal("http://127.0.0.1:9/saved/", next.Get<TextBox>("txtURL").Text);
                Assert.Equal("someone", next.Get<TextBox>("txtUserName").Text);
                Assert.Equal("p@ss", next.Get<TextBox>("txtPassword").Text);
                Assert.Equal("0123abcd", next.Get<TextBox>("txtToken").Text);
                Assert.Equal(expiry, next.Get<DateTimePicker>("dtpExpiry").Value);
                next.Close();
            });
        }
    }
}
