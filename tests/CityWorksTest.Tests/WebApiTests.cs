/*
 * Tests the Web API dialog. A helper opens it from the main window, fills the request id, comment
 * and file path, presses one dialog button and returns the lines of its result list. The tests
 * cover an upload, an added comment, and an unknown request id.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CityWorksTest.Tests
{
    /// <summary>
    /// The "Web API" dialog, opened from the main window, against the service stand-in.
    /// </summary>
    public class WebApiTests
    {
        /// <summary>
        /// `button` names the dialog button to press, such as "btnUpload" or "btnAddComment". The
        /// callback given to `Click` is where the dialog's controls are reached.
        /// </summary>
        static string[] InDialog(Window w, string requestId, string comment, string file, string button)
        {
            // Stays null if the dialog callback never runs.
            string[] result = null;
            w.Click("btnWebAPI", dialog =>
            {
                dialog.Controls.Find("txtRequestId", true).Single().Text = requestId;
                dialog.Controls.Find("txtComment", true).Single().Text = comment;
                dialog.Controls.Find("txtFile", true).Single().Text = file;
                w.Press((Button)dialog.Controls.Find(button, true).Single());
                // The result list is copied to an array inside the callback, while the dialog is
                // still reachable.
                result = ((ListBox)dialog.Controls.Find("lstResult", true).Single()).Items.Cast<string>().ToArray();
            });
            return result;
        }

        [Fact]
        public void UploadAnswersTheStoredAttachment()
        {
            // The file name contains a space, and the result line shows only the name, not the
            // temp folder path.
            var file = Path.Combine(Path.GetTempPath(), "crack photo.txt");
            File.WriteAllText(file, "picture of a crack");
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                var result = InDialog(w, "50101", "Seen from the curb", file, "btnUpload");
                // An upload answers exactly three lines: a positive id, the file name and an
                // attach time.
                Assert.Equal(3, result.Length);
                Assert.Matches("^Id: [1-9][0-9]*$", result[0]);
                Assert.Equal("Attachment: crack photo.txt", result[1]);
                Assert.StartsWith("DateTimeAttached: ", result[2]);
                w.Close();
            });
        }

        [Fact]
        public void AddCommentAnswersTheStoredComment()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                // No file is given, since adding a comment uses only the request id and text.
                var result = InDialog(w, "50102", "Crew on site & working", "", "btnAddComment");
                Assert.Equal(new[] { "RequestId: 50102", "Comments: Crew on site & working" }, result);
                w.Close();
            });
        }

        [Fact]
        public void AnUnknownRequestShowsTheServiceMessage()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                var result = InDialog(w, "99999", "x", "", "btnAddComment");
                // The error reaches the result list in the same "Status: … Message: …" form that
                // the main window uses.
                Assert.Equal(new[] { "Status: 1 Message: Unknown request id: 99999" }, result);
                w.Close();
            });
        }
    }
}
