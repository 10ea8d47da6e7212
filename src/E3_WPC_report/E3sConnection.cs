/*
 * Wraps one E3.series connection and, through GetCoreData, reads the first core of that connection
 * into a CoreData record: length, colour abbreviation, cross-section from the configuration
 * database, WPC marker, insulation attribute and the internal designations of the devices at both
 * ends. Failed checks send a host warning through PutWarning, and most of them also append a code
 * string to ErrMsgCodes. For cores whose device class marks a hose or pipe, the check warnings are
 * withheld but the codes are still added. The pin and device interface objects given to the
 * constructor are moved with SetId while reading, so afterwards they point at this connection's
 * core and end pins.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using e3;

namespace E3_WPC_report
{
    class E3sConnection
    {
        private e3.IApplicationInterface _e3_app;
        /// <summary>
        /// _pin is the cursor that GetCoreData moves onto the core; the constructor assigns the
        /// same pin object to _pin1 and _pin2 as well.
        /// </summary>
        private e3.IPinInterface _pin;
        private e3.IPinInterface _pin1;
        private e3.IPinInterface _pin2;
        private e3.IComponentInterface _comp;
        /// <summary>
        /// _dev is read as passed in, while GetCoreData repositions _dev1 and _dev2, first onto the
        /// core and then onto the end pins.
        /// </summary>
        private IDeviceInterface _dev;
        private IDeviceInterface _dev1;
        private IDeviceInterface _dev2;

        private Dictionary<int, string> _colorMap;
        private Dictionary<string, string> _crossSectionMap;
        private Dictionary<string, string> _errorCodes;
        public e3.IConnectionInterface IConnection;

        /// <summary>
        /// Constructor for class E3sConnection
        /// </summary>
        /// <param name="app"></param>
        /// <param name="conn"></param>
        /// <param name="pin"></param>
        /// <param name="comp"></param>
        public E3sConnection(e3.IApplicationInterface app, e3.IConnectionInterface conn, e3.IPinInterface pin, e3.IComponentInterface comp, e3.IDeviceInterface dev, e3.IDeviceInterface dev1, e3.IDeviceInterface dev2)
        {
            _e3_app = app;
            IConnection = conn;
            _pin = pin;
            _pin1 = pin;
            _pin2 = pin;
            _comp = comp;
            _dev = dev;
            _dev1 = dev1;
            _dev2 = dev2;
            _colorMap = GetColorMap();
            _crossSectionMap = GetCrossSectionMap();
            _errorCodes = GetErrorCode();
        }

        /// <summary>
        /// Function that checks if the specified cross-section is 
        /// defined in the cross-sections list
        /// </summary>
        /// <param name="crossSection"></param>
        private void CheckCrossSection(double crossSection)
        {
            // Comparison is exact on doubles: 1.5 passes, while 0 (left when the database lookup
            // found nothing) or 1.2 raises the warning. This check records nothing in ErrMsgCodes.
            if (!E3Types.LIST_CROSS_SECTION_VALUES.Contains(crossSection))
            {
                _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_NOT_VALID_CROSS_SECTION, IConnection.GetName()), IConnection.GetId());
            }
        }

        /// <summary>
        /// Defines a dictionary for the standard colors and their abbreviations
        /// </summary>
        /// <returns></returns>
        private static Dictionary<int, string> GetColorMap()
        {
            // Keys are colour numbers returned by the pin's GetColour; any number outside 1 to 16,
            // such as 0, counts as an invalid colour in GetCoreData.
            Dictionary<int, string> colorMap = new Dictionary<int, string>
            {
                { 1, "BK" },
                { 2, "WH" },
                { 3, "RD" },
                { 4, "GN" },
                { 5, "BN" },
                { 6, "BU" },
                { 7, "OG" },
                { 8, "YE" },
                { 9, "VT" },
                { 10, "GY" },
                { 11, "PK" },
                { 12, "GD" },
                { 13, "TQ" },
                { 14, "SR" },
                { 15, "GNYE" },
                { 16, "BU" }
            };
            return colorMap;
        }

        /// <summary>
        /// defines a dictionary for the cross-sections in the E3.series and its decimal values
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetCrossSectionMap()
        {
            Dictionary<string, string> crossSectionMap = new Dictionary<string, string>
            {
                { "AWG20", "0.5" },
                { "AWG18", "0.75" },
                { "AWG17", "1" },
                { "AWG16", "1.5" },
                { "AWG14", "2.5" }
            };
            return crossSectionMap;
        }

        /// <summary>
        /// defines a dictionary for the error codes
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetErrorCode()
        {
            // Keys are the unformatted message templates, so lookups in GetCoreData pass the
            // Constants value before string.Format is applied. Values are distinct powers of two
            // from 1 to 256, stored as strings.
            Dictionary<string, string> errorCodes = new Dictionary<string, string>
            {
                { Constants.MESSAGE_NOT_VALID_CROSS_SECTION, "1" },
                { Constants.MESSAGE_NOT_VALID_COLOR, "2" },
                { Constants.MESSAGE_MORE_THAN_ONE_MARKER, "4" },
                { Constants.MESSAGE_DIFFERENT_MARKERS, "8" },
                { Constants.MESSAGE_DIFFERENT_INSULATIONS, "16" },
                { Constants.MESSAGE_INSULATION_ONLY_DEFINED_ONE, "32" },
                { Constants.MESSAGE_LENGTH_ZERO, "64" },
                { Constants.MESSAGE_NO_LENGTH, "128" },
                { Constants.MESSAGE_NO_CORE, "256" },
            };
            return errorCodes;
        }

        /// <summary>
        /// Set ID for connection
        /// </summary>
        /// <param name="id"></param>
        public void SetId(int id)
        {
            // Repoints the wrapped connection so one instance can be reused for several
            // connections; GetCoreData reads whichever id was set last.
            IConnection.SetId(id);
        }

        /// <summary>
        /// Looks up Flags and numeric cross-section for a description in the configuration
        /// database. Returns an empty list when nothing matches or on any failure, which is then
        /// reported to the host as a warning; otherwise exactly two values.
        /// </summary>
        private List<double> getCSFlags(string input)
        {
            // Ends with zero entries, with two (Flags, then the numeric cross-section), or with
            // just Flags when double.Parse throws after the first Add.
            List<double> res = new List<double>();
            OleDbConnection con = null;
            OleDbDataReader dr = null;

            string connStr = _e3_app.GetConfigurationDatabase();

            try
            {
                con = new OleDbConnection(connStr);
                con.Open();

                string sqlStr = "Select Flags, CrossSection From CrossSections where Description = ?";
                OleDbCommand cmd = new OleDbCommand(sqlStr, con);
                // The description is passed as a positional OLE DB parameter, not spliced into the
                // SQL text; a null description queries for an empty string.
                cmd.Parameters.AddWithValue("?", input ?? string.Empty);
                dr = cmd.ExecuteReader();

                // Only the first matching row is used; later rows with the same description are
                // ignored.
                if (dr.Read())
                {
                    if (dr.FieldCount == 2)
                    {
                        // GetInt32 throws unless Flags reads as a 32-bit integer, and double.Parse
                        // throws on text it cannot read as a number. Either way the catch below
                        // reports it, and the method returns whatever res holds so far.
                        res.Add(dr.GetInt32(0));
                        res.Add(double.Parse(dr[1].ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures of the connection, the query or the parsing become host warnings
                // instead of propagating to GetCoreData.
                _e3_app.PutWarning(0, string.Format("Can't read the Cross-Section from the configuration database: {0}", ex.Message), IConnection.GetId());
            }
            finally
            {
                // The reader is closed before its connection, and both are closed even when Open
                // or the query threw.
                if (dr != null)
                    dr.Close();
                if (con != null)
                    con.Close();
            }
            return res;
        }

        /// <summary>
        /// Get core data for the current connection
        /// </summary>
        /// <returns></returns>
        public CoreData GetCoreData()
        {
            // Every field starts at its CoreData default, so values not found on the core stay 0,
            // empty or false in the result.
            CoreData coreData = new CoreData();
            //// get the cross section of each connection
            double connLength = 0.0;
            object ids = null;
            // When the connection has no core ids, the core branch is skipped and the result
            // carries codes 128 and 256 with Length 0.
            IConnection.GetCoreIds(ref ids);

            int coresCount = IConnection.GetCoreCount();

            bool foundValidCoreData = false;
            bool isCoreSet = false;
            bool isHoseOrTube = false;

            if (ids == null)
            {
                connLength = 0;
            }
            else
            {
                if (coresCount > 0)
                {
                    isCoreSet = true;
                    // Only the element at index 1 of the returned id array is read, so a
                    // connection with several cores is described by that one core alone.
                    int coreID = ((dynamic)ids)[1];
                    _pin.SetId(coreID);
                    // _dev1 is put on the core's id so that its component Class can be read. The
                    // order matters, because _dev1 is moved again to the end-1 pin further down.
                    _dev1.SetId(_pin.GetId());

                    //A device with Class "Hoses" or "Tubes" is a hose or tube
                    string dev1CompClass = _dev1.GetComponentAttributeValue("Class");

                    if (!string.IsNullOrEmpty(dev1CompClass))
                    {
                        coreData.DevCompClass = dev1CompClass;
                        // A hose or pipe class suppresses the check warnings below and replaces
                        // them with one ignored-hose warning, but the error codes are still
                        // collected.
                        if (!string.IsNullOrEmpty(coreData.DevCompClass) && (coreData.DevCompClass == Constants.VAL_IGNORE_FLUID_CONN_HOSES || coreData.DevCompClass == Constants.VAL_IGNORE_FLUID_CONN_PIPES))
                            isHoseOrTube = true;
                    }




                    connLength = _pin.GetLength();
                    // Reaching this point counts as valid core data even when the length is 0;
                    // that case adds code 64 instead of the no-length code.
                    foundValidCoreData = true;
                    if (connLength == 0)
                    {
                        if (!isHoseOrTube)
                            _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_LENGTH_ZERO, IConnection.GetName()), IConnection.GetId());

                        if (_errorCodes.Keys.Contains(Constants.MESSAGE_LENGTH_ZERO))
                            coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_LENGTH_ZERO]);
                    }

                    //get the crossSection#
                    string strCrossSection = _pin.GetCrossSectionDescription();
                    // An empty result leaves CrossSectionValue at 0 and AWG_Flag false, so
                    // CheckCrossSection then warns for a core that is not a hose or pipe.
                    List<double> cSflags = getCSFlags(strCrossSection);
                    if (cSflags.Count > 0)
                    {
                        // A Flags value of 3 marks an AWG description; any other value clears
                        // AWG_Flag.
                        if (cSflags.ElementAt(0) == 3)//AWG flag
                            coreData.AWG_Flag = true;
                        else
                            coreData.AWG_Flag = false;

                        // If only Flags came back, the value becomes NaN, which CheckCrossSection
                        // reports as not in the list.
                        coreData.CrossSectionValue = cSflags.Count == 2 ? cSflags.ElementAt(1) : double.NaN;
                    }


                    // The list check runs only for cores that are not hoses or pipes; those get
                    // the ignored warning in its place.
                    if (isHoseOrTube)
                        _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_WARNING_IGNORED_HOSES_PIPES, IConnection.GetName()), IConnection.GetId());
                    else
                        CheckCrossSection(coreData.CrossSectionValue);

                    //get the color from the core
                    int colour = _pin.GetColour();
                    // For example, colour 15 yields "GNYE"; an unmapped colour leaves Color empty
                    // and adds code 2.
                    if (_colorMap.Keys.Contains(colour))
                    {
                        coreData.Color = _colorMap[colour];
                    }
                    else
                    {
                        if (!isHoseOrTube)
                            _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_NOT_VALID_COLOR, IConnection.GetName()), IConnection.GetId());

                        if (_errorCodes.Keys.Contains(Constants.MESSAGE_NOT_VALID_COLOR))
                            coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_NOT_VALID_COLOR]);
                    }

                    //get the Marker
                    string markerL = _pin.GetEndAttributeValue(1, E3Types.WPC_MARKER_ATTR);
                    string markerR = _pin.GetEndAttributeValue(2, E3Types.WPC_MARKER_ATTR);
                    string markerCore = _pin.GetAttributeValue(E3Types.WPC_MARKER_ATTR);
                    // markerPlace counts how many of the two ends and the core carry a marker.
                    // Each non-empty value overwrites WpcMarker, so the core value wins, then end
                    // 2, then end 1.
                    int markerPlace = 0;
                    bool markersDiffer = false;

                    if (!string.IsNullOrEmpty(markerL))
                    {
                        markerPlace++;
                        coreData.WpcMarker = markerL;
                    }
                    if (!string.IsNullOrEmpty(markerR))
                    {
                        markerPlace++;
                        coreData.WpcMarker = markerR;
                    }
                    if (!string.IsNullOrEmpty(markerCore))
                    {
                        markerPlace++;
                        coreData.WpcMarker = markerCore;
                    }

                    // Two or more markers always add code 4, even when they agree: ends "A" and
                    // "A" keep WpcMarker "A" and add only code 4.
                    if (markerPlace > 1)
                    {
                        if (!isHoseOrTube)
                            _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_MORE_THAN_ONE_MARKER, IConnection.GetName()), IConnection.GetId());

                        if (_errorCodes.Keys.Contains(Constants.MESSAGE_MORE_THAN_ONE_MARKER))
                            coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_MORE_THAN_ONE_MARKER]);

                        // Each set marker is compared with the one that won; end 1 "A" with core
                        // "B" sets markersDiffer, adds code 8 as well and leaves WpcMarker empty.
                        if (!string.IsNullOrEmpty(markerL) && markerL != coreData.WpcMarker)
                        {
                            markersDiffer = true;
                        }
                        if (!string.IsNullOrEmpty(markerR) && markerR != coreData.WpcMarker)
                        {
                            markersDiffer = true;
                        }
                        if (!string.IsNullOrEmpty(markerCore) && markerCore != coreData.WpcMarker)
                        {
                            markersDiffer = true;
                        }

                        if (markersDiffer)
                        {
                            if (!isHoseOrTube)
                                _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_DIFFERENT_MARKERS, IConnection.GetName()), IConnection.GetId());

                            coreData.WpcMarker = string.Empty;
                            if (_errorCodes.Keys.Contains(Constants.MESSAGE_DIFFERENT_MARKERS))
                                coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_DIFFERENT_MARKERS]);
                        }
                    }

                    //get the insulatiuon
                    string insulationL = _pin.GetEndAttributeValue(1, E3Types.AppSetting.StrippingLengthAttr);
                    string insulationR = _pin.GetEndAttributeValue(2, E3Types.AppSetting.StrippingLengthAttr);
                    // The end attribute name comes from E3Types.AppSetting, so LoadSetting must
                    // have run first; insulationPos records which end held the value, for the
                    // warning text.
                    string insulationPos = "";
                    int insulationPlace = 0;
                    if (!string.IsNullOrEmpty(insulationL))
                    {
                        insulationPlace++;
                        coreData.Insulation = insulationL;
                        insulationPos = "End1";
                    }
                    if (!string.IsNullOrEmpty(insulationR))
                    {
                        insulationPlace++;
                        coreData.Insulation = insulationR;
                        insulationPos = "End2";
                    }

                    // Exactly one end set adds code 32 and keeps that end's value; neither end set
                    // leaves Insulation empty without any code.
                    if (insulationPlace == 1)
                    {
                        if (!isHoseOrTube)
                            _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_INSULATION_ONLY_DEFINED_ONE, E3Types.AppSetting.StrippingLengthAttr, insulationPos, IConnection.GetName()), IConnection.GetId());

                        if (_errorCodes.Keys.Contains(Constants.MESSAGE_INSULATION_ONLY_DEFINED_ONE))
                            coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_INSULATION_ONLY_DEFINED_ONE]);
                    }
                    else if (insulationPlace > 1)
                    {
                        // Both ends set with different text adds code 16 and clears Insulation;
                        // equal values are kept without a code.
                        if (insulationL != insulationR)
                        {
                            if (!isHoseOrTube)
                                _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_DIFFERENT_INSULATIONS, E3Types.AppSetting.StrippingLengthAttr, IConnection.GetName()), IConnection.GetId());

                            coreData.Insulation = string.Empty;
                            if (_errorCodes.Keys.Contains(Constants.MESSAGE_DIFFERENT_INSULATIONS))
                                coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_DIFFERENT_INSULATIONS]);
                        }
                    }

                    //get the AttributesPermissible
                    string jumperForTerminal = _pin.GetAttributeValue(Constants.VAL_JUMPER_FOR_TERMINAL);
                    if (!string.IsNullOrEmpty(jumperForTerminal))
                    {
                        coreData.AttributesPermissible = jumperForTerminal;
                    }

                    //get the ArtNumber
                    int numOfSlotsOnSource = _dev.GetEndAttributeCount(1);
                    // An int's ToString is never empty, so ArtNumber always receives the end-1
                    // attribute count of _dev as passed in, for example "0".
                    if (!string.IsNullOrEmpty(numOfSlotsOnSource.ToString()))
                    {
                        coreData.ArtNumber = numOfSlotsOnSource.ToString();
                    }
                    //get the InternalDeviceDesignations
                    _dev1.SetId(_pin.GetEndPinId(1, 0));
                    _dev2.SetId(_pin.GetEndPinId(2, 0));

                    // _dev1 and _dev2 now sit on the first pin id at end 1 and end 2, and their
                    // designation attributes fill the source and target fields.
                    coreData.InternalDeviceDesignSource = _dev1.GetAttributeValue(Constants.VAL_INTERNAL_DEVICE_DESIGNATION);//A=1
                    coreData.InternalDeviceDesignTarget = _dev2.GetAttributeValue(Constants.VAL_INTERNAL_DEVICE_DESIGNATION);//A=2
                }
            }

            //if length is not set, just issue a warning
            if (!foundValidCoreData)
            {
                // isHoseOrTube is only set inside the core branch, so when no core was read it is
                // false and this warning is always issued.
                if (!isHoseOrTube)
                    _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_NO_LENGTH, IConnection.GetName()), IConnection.GetId());

                if (_errorCodes.Keys.Contains(Constants.MESSAGE_NO_LENGTH))
                    coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_NO_LENGTH]);
            }

            // isCoreSet and foundValidCoreData are set together, so this block runs exactly when
            // the one above did.
            if (!isCoreSet)
            {
                if (!isHoseOrTube)
                    _e3_app.PutWarning(0, string.Format(Constants.MESSAGE_NO_CORE, IConnection.GetName()), IConnection.GetId());

                if (_errorCodes.Keys.Contains(Constants.MESSAGE_NO_CORE))
                    coreData.ErrMsgCodes.Add(_errorCodes[Constants.MESSAGE_NO_CORE]);
            }

            // Length is assigned last and stays 0 for connections without core ids.
            coreData.Length = connLength;
            return coreData;
        }
    }
}
