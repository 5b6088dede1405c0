/*
 * xUnit tests that drive the main window's database buttons on the shared UI thread. They check
 * the rows the window lists and the message boxes it raises. They also call customForms.GetDetails
 * and SqlStmt directly. Each window test builds a fresh frmMain, clicks one button and closes it;
 * the expected values depend on the fixed contents of the configured database and layout file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataAPI.Models;
using NorleRio;
using Xunit;

namespace CityWorksTest.Tests
{
    /// <summary>
    /// Jobs that read the database stand-in, and the rules of SqlStmt and customForms they rest on.
    /// </summary>
    public class DatabaseTests
    {
        [Fact]
        public void Button1RefreshesAndListsTheAttachmentsOfItsIdRange()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                w.Click("button1");
                var rows = w.Rows();
                // Rows are compared as first|third column, sorted by the third column as text, so
                // their order on screen does not matter.
                Assert.Equal(new[] { "50101|155617", "50102|155618", "50104|155620", "50104|155623" },
                    rows.Select(r => r[0] + "|" + r[2]).OrderBy(s => s.Split('|')[1]));
                // The second column is stamped at refresh, so each parsed value must be within two
                // minutes of now.
                foreach (var row in rows)
                    Assert.True(Math.Abs((DateTime.Parse(row[1]) - DateTime.Now).TotalMinutes) < 2, row[1]);
                Assert.Empty(w.Messages);
                w.Close();
            });
        }

        [Fact]
        public void Button2ListsOpenRequestsOfTheLayoutsProblemSidsWithinTheDays()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                // textBox2 sets the day limit the test name refers to; the three expected ids lie
                // within 15 days.
                w.Text("textBox2", "15");
                w.Click("button2");
                Assert.Equal(new[] { "50101", "50102", "50106" }, w.Rows().Select(r => r[0]).OrderBy(s => s));
                // Order matters here: first the problem ids taken from the layout, then the count.
                Assert.Equal(new[] { "List 101,102", "Count is 3" }, w.Messages);
                w.Close();
            });
        }

        [Fact]
        public void Button4ListsTheCommentsOldestFirst()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                w.Click("button4");
                // Rows are not sorted before comparing, so they must come oldest first. Every
                // column is joined, so each row must have exactly two.
                Assert.Equal(new[] { "50101|Reported by caller", "50101|Inspected, hole 7 cm deep", "50102|Crew assigned" },
                    w.Rows().Select(r => string.Join("|", r)));
                w.Close();
            });
        }

        static string Details(int id, int deficiencyId, bool noCr, out customForms.form form)
        {
            // DefForm is static, so each call reloads the layout and leaves it set for whatever
            // runs next.
            customForms.DefForm = customForms.GetJsonLayoutFile("formsLayout.pjson");
            var row = new SqlStmt("MainConn");
            // If the query fails, the assertion message carries LastError.
            Assert.True(row.DoSQL("SELECT * FROM cwdata.formanswer WHERE id = " + id), row.LastError);
            string text;
            form = customForms.GetDetails(row, deficiencyId, false, out text, noCr);
            // The row stays open while GetDetails reads it and is closed only afterwards.
            row.Close();
            return text;
        }

        [Fact]
        public void GetDetailsRendersAStoredRowAsTheLayoutSays()
        {
            customForms.form form;
            // Dropdown item 2, a number, digit 1 of opt (31) in a listbox, yesno of 1, a note.
            Assert.Equal("Size:  Medium\r\nDepth (cm):  7\r\nLane:  Left\r\nTraffic hazard  YES\r\nNotes:\r\nNear curb\r\n",
                Details(1, 1, false, out form));
            Assert.Equal("Pothole", form.name);
            // These lookups use the DefForm that the Details call above loaded.
            Assert.Equal("Sidewalk", customForms.FindFormByProblemSID(102).name);
            Assert.Null(customForms.FindFormByProblemSID(999));
        }

        [Fact]
        public void GetDetailsBranches()
        {
            customForms.form form;
            // Bit mask 5 picks items 0 and 2; yesno on digit 2 of opt (20) is 2, so not printed;
            // a readonlybox is left out; noCr ends each entry in "|".
            Assert.Equal("Surface:  Cracked; Spalled.|Length (m):  12|", Details(2, 2, true, out form));
            // An unknown deficiency gives an empty form and text.
            Assert.Equal("", Details(1, 42, false, out form));
            // Even for an unknown deficiency the form is not null; only its item list is empty.
            Assert.Empty(form.form_items);
        }

        [Fact]
        public void SqlStmtFailureSetsLastErrorLogsItAndDoesNotThrow()
        {
            var log = Path.GetTempFileName();
            var stmt = new SqlStmt("MainConn");
            stmt.Mess = new MessLog(log);
            // A missing table: DoSQL returns false without throwing, and the message naming the
            // table reaches both LastError and the log file.
            Assert.False(stmt.DoSQL("SELECT * FROM azteca.nowhere"));
            Assert.Contains("nowhere", stmt.LastError);
            Assert.Contains("nowhere", File.ReadAllText(log));

            // The same SqlStmt recovers: a good query clears LastError and stands on the first
            // row.
            Assert.True(stmt.DoSQL("SELECT requestid FROM azteca.request ORDER BY requestid"));
            Assert.Equal(String.Empty, stmt.LastError);
            Assert.Equal(50101, stmt.ifetch("RequestId"));
            // An empty result also returns false but leaves LastError empty, which tells it apart
            // from a failure.
            Assert.False(stmt.DoSQL("SELECT requestid FROM azteca.request WHERE requestid < 0"));
            Assert.Equal(String.Empty, stmt.LastError);
            stmt.Close();
        }
    }
}
