/*
 * Gathers the string constants shared across the program: window and message text, export codes,
 * the config file name, composite format templates for per-connection warnings, and values that
 * items are compared against to skip or classify them.
 */
namespace E3_WPC_report
{
    public class Constants
    {
        public const string APP_TITLE = "E3 WPC Report";
        public const string PROG_ID = "CT.Application";

        public const string MESSAGE_EXPORT_DONE = "Exporting Csv is done";
        public const string MESSAGE_EXPORT_ERROR = "Exporting Csv has error";

        /// <summary>
        /// Export kinds are coded as digit strings rather than numbers, so compare them with string
        /// equality.
        /// </summary>
        public const string CRIMP_EXPORT = "1";
        public const string STRIP_EXPORT = "2";
        public const string CUT_EXPORT = "0";

        public const string CONFIG_FILE = "app.cfg";

        /// <summary>
        /// These are composite format strings: the verbatim @ prefix changes nothing here since
        /// none holds a backslash, and each {n} needs a matching argument or string.Format throws
        /// FormatException.
        /// </summary>
        public const string MESSAGE_LENGTH_ZERO = @"Connection has length 0 mm: {0}";
        public const string MESSAGE_NO_LENGTH = @"Connection has no length: {0}";
        public const string MESSAGE_NOT_VALID_COLOR = @"Not a valid color code: {0}";
        public const string MESSAGE_NOT_VALID_CROSS_SECTION = @"Not a valid Cross-Section: {0}";
        public const string MESSAGE_MORE_THAN_ONE_MARKER = @"Has more than one marker is defined: {0}";
        public const string MESSAGE_DIFFERENT_MARKERS = @"Different markers are defined: {0}";
        public const string MESSAGE_NO_CORE = @"Has no core, can't get core data: {0}";
        public const string MESSAGE_CONNECTION_INVALID = @"Connection is invalid: {0}";
        /// <summary>
        /// Takes two arguments when formatted, while the next template needs three.
        /// </summary>
        public const string MESSAGE_DIFFERENT_INSULATIONS = @"Different {0}-Entries are defined: {1}";
        public const string MESSAGE_INSULATION_ONLY_DEFINED_ONE = @"{0} is only defined at {1}: {2}";
        public const string MESSAGE_EXPORT_CSV_DONE = @"{0} wires exported to {1}";
        public const string MESSAGE_WARNING_IGNORED_HOSES_PIPES = @"Hose/Tube is ignored {0}";

        public const string VAL_IGNORE_FLUID_CONN_HOSES = "Hoses";
        public const string VAL_IGNORE_FLUID_CONN_PIPES = "Tubes";

        public const string VAL_IGNORE_CABLE_TYPE = "OFX-110-CY-4X0.5";
        public const string VAL_JUMPER_FOR_TERMINAL = "Jumper for terminal";
        public const string VAL_INTERNAL_DEVICE_DESIGNATION = "Internal device designation";
    }
}
