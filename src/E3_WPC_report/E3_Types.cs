/*
 * Provides shared attribute names and default connection-type lists, and loads one
 * application-wide Setting from an encrypted configuration file in the current working directory.
 * LoadSetting must be called before E3Types.AppSetting is read, because AppSetting stays null
 * until then and GetCoreData reads its StrippingLengthAttr.
 */
using E3.ExTool.Common;
using System;
using System.Collections.Generic;
using System.IO;

namespace E3_WPC_report
{
    public static class E3Types
    {
        public const string WPC_MARKER_ATTR = "WPC_WM_MarkerArticleNumber";
        public const string INSULATION_ATTR = "Insulation";
        public static Setting AppSetting { get; set; }
        public static readonly List<int> LIST_CRIMP_CON_TYPES = new List<int>() { 1, 4, 13, 17 };
        public static readonly List<int> LIST_STRIP_CON_TYPES = new List<int>() { -32, -31, -10, 2, 5 };
        /// <summary>
        /// Cross-sections accepted by the exact-equality check in E3sConnection.
        /// </summary>
        public static readonly List<double> LIST_CROSS_SECTION_VALUES = new List<double>() { 0.5, 0.75, 1.0, 1.5, 2.5 };
        public static void LoadSetting()
        {
            AppSetting = importSetting();
        }

        /// <summary>
        /// Falls back to the default Setting when the file is missing, holds fewer than seven
        /// ';'-separated fields, or has a field that fails to parse. In that case a partly filled
        /// setting is discarded, and fields past the seventh are ignored.
        /// </summary>
        private static Setting importSetting()
        {
            var filePath = Path.Combine(Directory.GetCurrentDirectory(), Constants.CONFIG_FILE);
            Setting setting = new Setting();
            if (File.Exists(filePath))
            {
                try
                {
                    var fileBuffer = File.ReadAllBytes(filePath);
                    string str = CommonUtil.Decrypt(fileBuffer);
                    var tokens = str.Split(';');
                    if (tokens.Length < 7)
                    {
                        return new Setting();
                    }
                    setting.StrippingLengthAttr = tokens[0];
                    setting.CrimpConnectionTypes = new List<int>();
                    // Fields two and three are comma-separated integers; for example "1, 4,13"
                    // yields 1, 4 and 13. An empty field makes int.Parse throw, which drops the
                    // whole file.
                    var crimpTypes = tokens[1].Split(',');
                    foreach (var crimpType in crimpTypes)
                    {
                        setting.CrimpConnectionTypes.Add(int.Parse(crimpType.Trim()));
                    }
                    setting.StripConnectionTypes = new List<int>();
                    var stripTypes = tokens[2].Split(',');
                    foreach (var stripType in stripTypes)
                    {
                        setting.StripConnectionTypes.Add(int.Parse(stripType.Trim()));
                    }
                    setting.CrimpTypeExport = tokens[3];
                    setting.StripTypeExport = tokens[4];
                    setting.OtherTypeExport = tokens[5];
                    setting.UnknownTypeExport = tokens[6];
                }
                catch
                {
                    setting = new Setting();
                }
            }
            return setting;
        }
    }

    public class Setting
    {
        public string StrippingLengthAttr { get; set; }
        public List<int> CrimpConnectionTypes { get; set; }
        public List<int> StripConnectionTypes { get; set; }
        public string CrimpTypeExport { get; set; }
        public string StripTypeExport { get; set; }
        public string OtherTypeExport { get; set; }
        public string UnknownTypeExport { get; set; }
        /// <summary>
        /// The defaults share the static E3Types lists by reference, so adding to a default
        /// setting's lists changes E3Types' lists too; other and unknown types both default to
        /// CUT_EXPORT.
        /// </summary>
        public Setting()
        {
            StrippingLengthAttr = E3Types.INSULATION_ATTR;
            CrimpConnectionTypes = E3Types.LIST_CRIMP_CON_TYPES;
            StripConnectionTypes = E3Types.LIST_STRIP_CON_TYPES;
            CrimpTypeExport = Constants.CRIMP_EXPORT;
            StripTypeExport = Constants.STRIP_EXPORT;
            OtherTypeExport = Constants.CUT_EXPORT;
            UnknownTypeExport = Constants.CUT_EXPORT;
        }
    }
}
