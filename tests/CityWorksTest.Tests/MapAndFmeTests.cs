/*
 * Window tests of the geolocation button and the two work-order buttons, run against the external
 * services the main window calls. One geolocation test checks that a "latitude,longitude" pair
 * yields one address row and one message. The other checks that input without a comma yields a
 * message and no row. The work-order pair fetches XML into textBox1 and a file, then parses it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CityWorksTest.Tests
{
    /// <summary>
    /// GEO Location against the reverse geocoder, IxsaTra Test and Parse against the FME server.
    /// </summary>
    public class MapAndFmeTests
    {
        [Fact]
        public void GeoLocationShowsTheNearestAddress()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                // A point a few metres from the CN Tower, whose UTM position is the geocoder's.
                w.Text("txtTempId", "43.642566,-79.387057");
                w.Click("btnGeoLocation");
                Assert.Equal(new[] { "290 Bremner Blvd", "M5V 3L9" }, w.Rows().Single());
                // The message carries the raw reply and is checked only for its PostalCode key.
                Assert.Contains("\"PostalCode\"", w.Messages.Single());
                w.Close();
            });
        }

        [Fact]
        public void GeoLocationWithoutACommaShowsAMessageAndNoRow()
        {
            Ui.Run(() =>
            {
                var w = new Window();
                w.Text("txtTempId", "43.642566");
                w.Click("btnGeoLocation");
                Assert.Empty(w.Rows());
                Assert.Single(w.Messages);
                w.Close();
            });
        }

        [Fact]
        public void IxsaTraTestFetchesTheWorkOrdersAndParseReportsTheCompleteOnes()
        {
            Ui.Run(() =>
            {
                // The file is deleted first, so the comparison below proves this click wrote it.
                File.Delete("c:\\temp\\roada_wo2.xml");
                var w = new Window();
                w.Click("btnIxsaTraTest");
                Assert.Empty(w.Messages);
                var xml = w.Get<TextBox>("textBox1").Text;
                Assert.Contains("<WONUM>WO10001</WONUM>", xml);
                // The box text and the saved file must match, apart from surrounding whitespace.
                Assert.Equal(xml.Trim(), File.ReadAllText("c:\\temp\\roada_wo2.xml").Trim());

                w.Click("btnIxsaTraParse");
                // Parse reads the fetched work orders and reports one message per complete one,
                // expected in exactly this order.
                Assert.Equal(new[] { "Req 50101 WO WO10001", "Req 50104 WO WO10002", "Req 50106 WO WO10005" }, w.Messages);
                w.Close();
            });
        }
    }
}
