namespace NorleRio
{
    /// <summary>
    /// Conversions that fall back to a given value instead of throwing.
    /// </summary>
    public static class myConvert
    {
        public static int ToInt(string value, int fallback)
        {
            int retval;
            return int.TryParse(value, out retval) ? retval : fallback;
        }
    }
}
