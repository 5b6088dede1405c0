/*
 * Tests each CityWorks service job by driving the main window: they type into named controls,
 * click buttons, then check the grid rows and shown messages that `Window` exposes. Most tests
 * start from `Window.LoggedIn()`; the token tests instead fill in the URL and credentials
 * themselves. Some tests chain jobs, so that rows selected in one grid result feed the next
 * button. Each test runs inside `Ui.Run` and closes its window at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CityWorksTest.Tests
{
    /// <summary>
    /// Jobs of the CityWorks service, through the main window's buttons against its stand-in.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public void GetTokenFillsTokenAndExpiry()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                w.Text("txtURL", Window.ServiceUrl);
                w.Text("txtUserName", "fielduser");
                // The test expects this password, with its `&`, `+` and `#`, to be accepted as
                // typed, since it asserts no message afterwards.
                w.Text("txtPassword", "R&D+7#a");
                w.Text("txtToken", "");
                w.Click("btnGetToken");
                Assert.Empty(w.Messages);
                // The token must be exactly 32 lowercase hex characters.
                Assert.Matches("^[0-9a-f]{32}$", w.Get<TextBox>("txtToken").Text);
                Assert.True(w.Get<DateTimePicker>("dtpExpiry").Value > DateTime.Now);
                w.Close();
            });
        }

        [Fact]
        public void GetTokenWithAWrongPasswordShowsTheServiceStatusAndMessage()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                w.Text("txtURL", Window.ServiceUrl);
                w.Text("txtUserName", "testuser");
                w.Text("txtPassword", "wrong");
                w.Text("txtToken", "");
                w.Click("btnGetToken");
                // A failed login yields exactly one message joining the service status code and
                // text, and leaves the token box empty.
                Assert.Equal(new[] { "Status: 1 Message: Invalid login name or password" }, w.Messages);
                Assert.Equal("", w.Get<TextBox>("txtToken").Text);
                w.Close();
            });
        }

        [Fact]
        public void GetWOStatusesListsCodes()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                w.Click("btnGetWOStatuses");
                // Each row is flattened to "code|type" so that the whole grid, in order, is
                // compared at once.
                Assert.Equal(new[] { "OPEN|WOSTATUS", "HOLD|WOSTATUS", "CLOSED|WOSTATUS" }, w.Rows().Select(r => string.Join("|", r)));
                w.Close();
            });
        }

        [Fact]
        public void SearchWOsListsOpenTemplate1945AndGetWOShowsTheSelected()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                w.Click("btnOpenWO");
                Assert.Equal(new[] { "24001", "24002" }, w.Rows().Select(r => r[0]));

                // The predicate matches every row, so both work orders are selected for the next
                // call.
                w.Select(r => true);
                w.Click("btnGetWO");
                var rows = w.Rows();
                Assert.Equal(new[] { "24001", "24002" }, rows.Select(r => r[0]));
                // The first eight cells of the first row are compared in order; cells 13 and 14
                // are checked separately below.
                Assert.Equal(new[] { "24001", "1", "ROADS", "1945", "Street", "STREET", "4410", "Pothole repair" }, rows[0].Take(8));
                Assert.Equal("Central", rows[0][13]);
                Assert.Equal("2026-11-05", rows[0][14]);
                // `Single` also proves the detail call produced exactly one message.
                Assert.StartsWith("Json: ", w.Messages.Single());
                w.Close();
            });
        }

        [Fact]
        public void GetWOWithNoSelectionAsksForOne()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                w.Click("btnGetWO");
                Assert.Equal(new[] { "Please select a WO below" }, w.Messages);
                w.Close();
            });
        }

        [Fact]
        public void SRStatusesThenSRSearchThenGetSRListsTheRequestsOfTheSelectedStatuses()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                w.Click("btnGetServiceStatuses");
                Assert.Equal(new[] { "OPEN|REQSTATUS|True", "ASSIGNED|REQSTATUS|True", "CANCEL|REQSTATUS|False" },
                    w.Rows().Select(r => string.Join("|", r)));

                // Only rows whose first cell is ASSIGNED or CANCEL are selected, so the search
                // returns the requests of those two statuses, 50102 and 50103.
                w.Select(r => r[0] == "ASSIGNED" || r[0] == "CANCEL");
                w.Click("btnSRSearch");
                Assert.Equal(new[] { "50102", "50103" }, w.Rows().Select(r => r[0]));

                w.Select(r => true);
                w.Click("btnGetSR");
                var rows = w.Rows();
                Assert.Equal(new[] { "50102", "50103" }, rows.Select(r => r[0]));
                Assert.Equal(new[] { "50102", "1", "SIDEWALK", "Heaved slab", "ROADS", "Sidewalk defect" }, rows[0].Take(6));
                w.Close();
            });
        }

        [Fact]
        public void GetSRByTypedIdShowsThatRequest()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                // With nothing selected in the grid, the typed id is what the request uses.
                w.Text("txtProblemSID", "50101");
                w.Click("btnGetSR");
                var row = w.Rows().Single();
                Assert.Equal(new[] { "50101", "1", "POTHOLE", "Deep hole in right lane", "ROADS", "Pothole" }, row.Take(6));
                // `Skip(8)` compared against three values means the row has exactly 11 cells.
                Assert.Equal(new[] { "Central", "24001", "True" }, row.Skip(8));

                w.Text("txtProblemSID", "99999");
                w.Click("btnGetSR");
                // `Messages` holds only this entry, so the earlier successful lookup showed no
                // message.
                Assert.Equal(new[] { "Unknown request id: 99999" }, w.Messages);
                w.Close();
            });
        }

        [Fact]
        public void NewSRShowsTheNewRequestOfThatProblem()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                w.Text("txtProblemSID", "102");
                w.Click("btnNewSR");
                var row = w.Rows().Single();
                // The new request id is expected to be above 50104.
                Assert.True(int.Parse(row[0]) > 50104);
                // Cells 2 to 5; the description cell of a new request is empty.
                Assert.Equal(new[] { "SIDEWALK", "", "ROADS", "Sidewalk defect" }, row.Skip(2).Take(4));

                w.Text("txtProblemSID", "999");
                w.Click("btnNewSR");
                // `Last` is used because only the newest message matters here.
                Assert.Equal("Unknown problem SID: 999", w.Messages.Last());
                w.Close();
            });
        }

        [Fact]
        public void NewSRWithoutAProblemSidAsksForOneAndCallsNothing()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                // The URL points away from the service, so the single expected message can only
                // come from the input check made before any request.
                w.Text("txtURL", "http://127.0.0.1:9/");
                w.Text("txtProblemSID", "");
                w.Click("btnNewSR");
                Assert.Equal(new[] { "Please enter a numeric problem SID in the text box" }, w.Messages);
                w.Close();
            });
        }

        [Fact]
        public void UpdateSRShowsTheChangedDetails()
        {
            Ui.Run(() =>
            {
                var w = Window.LoggedIn();
                w.Text("txtProblemSID", "50104");
                // Quotes, `&`, `+` and `#` must come back unchanged in the description cell below.
                w.Text("txtTempId", "Hole \"30 cm\" wide & 5+ cm deep #2");
                w.Text("textBox1", "Front St W at York St");
                w.Click("btnUpdateSR");
                var row = w.Rows().Single();
                Assert.Equal(new[] { "50104", "1", "POTHOLE", "Hole \"30 cm\" wide & 5+ cm deep #2" }, row.Take(4));

                // An empty description is refused with a prompt.
                w.Text("txtTempId", "");
                w.Click("btnUpdateSR");
                Assert.Equal(new[] { "Please enter a description in the tempId text box" }, w.Messages);
                w.Close();
            });
        }
    }
}
