// Repeats of declarations from MainForm.Web.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

        /// <summary>
        /// Joins a fresh GUID string with GetDateTimeSQL_UtcNow() and passes the result to
        /// ar_generate_salt, so the input differs on every call even within one timestamp.
        /// </summary>
        private string GetUniqueBase64hash()
        {
            return ar_generate_salt(Guid.NewGuid().ToString() + GetDateTimeSQL_UtcNow());
        }

        /// <summary>
        /// Each threshold is 999 of the next smaller unit, so a value moves up a unit once it
        /// exceeds 999 of the current one. For example, 1000 bytes fails the first test and becomes
        /// 1000/1024 ≈ 0.98, passed to ThreeNonZeroDigits with the KB label. Unit labels come from
        /// Instance.GS.
        /// </summary>
        public static String ConvertDoubleToKbMbGbFormat(double bytes) {
            // Zero, negative values and values up to 999 are printed with the default ToString
            // rather than ThreeNonZeroDigits.
            if (bytes <= 999)
                return bytes.ToString() + " " + Instance.GS("sizevalue_bytes");

            if (bytes <= 999 * 1024.0)
                return ThreeNonZeroDigits((double)bytes / 1024.0) + " " + Instance.GS("sizevalue_KB");

            if (bytes <= 999 * 1048576.0)
                return ThreeNonZeroDigits((double)bytes / 1048576.0) + " " + Instance.GS("sizevalue_MB");

            if (bytes <= 999 * 1073741824.0)
                return ThreeNonZeroDigits((double)bytes / 1073741824.0) + " " + Instance.GS("sizevalue_GB");

            if (bytes <= 999 * 1099511627776.0)
                return ThreeNonZeroDigits((double)bytes / 1099511627776.0) + " " + Instance.GS("sizevalue_TB");

            if (bytes <= 999 * 1125899906842624.0)
                return ThreeNonZeroDigits((double)bytes / 1125899906842624.0) + " " + Instance.GS("sizevalue_PB");

            if (bytes <= 999 * 1152921504606847000.0)
                return ThreeNonZeroDigits((double)bytes / 1152921504606847000.0) + " " + Instance.GS("sizevalue_EB");

            if (bytes <= 999 * 1180591620717411300000.0)
                return ThreeNonZeroDigits((double)bytes / 1180591620717411300000.0) + " " + Instance.GS("sizevalue_ZB");

            // Anything above the ZB threshold is shown in YB, with no upper limit.
            return ThreeNonZeroDigits((double)bytes / 1208925819614629174706176.0) + " " + Instance.GS("sizevalue_YB");
        }
}
}
