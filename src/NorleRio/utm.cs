using System;

namespace NorleRio
{
    /// <summary>
    /// WGS84 latitude/longitude to Universal Transverse Mercator (series of Snyder, USGS PP 1395).
    /// </summary>
    public static class utm
    {
        private const double a = 6378137.0;
        private const double f = 1 / 298.257223563;
        private const double k0 = 0.9996;

        /// <summary>
        /// Gives metres north and east in the point's zone, and the zone as number and latitude
        /// band, e.g. "17T". Southern points get the false northing of 10,000,000 m.
        /// </summary>
        public static void FromLatLong(double latitude, double longitude, out double northing, out double easting, out string zone)
        {
            int zoneNumber = (int)Math.Floor((longitude + 180) / 6) + 1;
            if (zoneNumber > 60)
                zoneNumber = 60;
            // Southern Norway and Svalbard have zones of their own widths.
            if (latitude >= 56 && latitude < 64 && longitude >= 3 && longitude < 12)
                zoneNumber = 32;
            if (latitude >= 72 && latitude < 84 && longitude >= 0 && longitude < 42)
                zoneNumber = longitude < 9 ? 31 : longitude < 21 ? 33 : longitude < 33 ? 35 : 37;

            double e2 = f * (2 - f);
            double ep2 = e2 / (1 - e2);
            double phi = latitude * Math.PI / 180;
            double lambda0 = ((zoneNumber - 1) * 6 - 180 + 3) * Math.PI / 180;

            double sinPhi = Math.Sin(phi), cosPhi = Math.Cos(phi), tanPhi = Math.Tan(phi);
            double N = a / Math.Sqrt(1 - e2 * sinPhi * sinPhi);
            double T = tanPhi * tanPhi;
            double C = ep2 * cosPhi * cosPhi;
            double A = cosPhi * (longitude * Math.PI / 180 - lambda0);
            double M = a * ((1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256) * phi
                - (3 * e2 / 8 + 3 * e2 * e2 / 32 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(2 * phi)
                + (15 * e2 * e2 / 256 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(4 * phi)
                - (35 * e2 * e2 * e2 / 3072) * Math.Sin(6 * phi));

            easting = k0 * N * (A + (1 - T + C) * Math.Pow(A, 3) / 6
                + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * Math.Pow(A, 5) / 120) + 500000;
            northing = k0 * (M + N * tanPhi * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * Math.Pow(A, 4) / 24
                + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * Math.Pow(A, 6) / 720));
            if (latitude < 0)
                northing += 10000000;

            string bands = "CDEFGHJKLMNPQRSTUVWXX";
            int band = (int)Math.Floor((latitude + 80) / 8);
            zone = zoneNumber.ToString() + (band >= 0 && band < bands.Length ? bands[band].ToString() : "");
        }
    }
}
