/*
 * Exports the wire list of the project open in the host application as semicolon-separated text.
 * ExportCsv calls InitInterfaces, which, when several host processes run, picks one main window by
 * walking the window z-order and fetches the matching application object from the COM running
 * object table through GetAppByHandle; otherwise it obtains one by ProgID. A cable-pin scan then
 * builds two lists of "device:pin_device:pin" codes, and each connection is filtered against them
 * and written as one row. The COM handle fields are created by InitInterfaces, shared with
 * E3sConnection, and finally released in ExportCsv's finally block.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;

namespace E3_WPC_report
{
    /// <summary>
    /// Summary description for WpcReport.
    /// </summary>
    public class WpcReport
    {
        #region account for multiple E3 instances
        /// <summary>
        /// Returns the parent or owner window of hWnd, or zero once a top-level window is reached;
        /// InitInterfaces uses this to climb to the top-level window.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetParent(IntPtr hWnd);
        /// <summary>
        /// uCmd selects the neighbour window; InitInterfaces passes 3 (GW_HWNDPREV), the window
        /// above in the z-order, which is zero past the topmost window.
        /// </summary>
        [DllImport("user32.dll", SetLastError=true)]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
        /// <summary>
        /// Returns an HRESULT, 0 on success; the reserved argument must be 0.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(
            int reserved, out System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);

        /// <summary>
        /// Walks every object registered in the running object table and returns the first
        /// application object whose "WindowHandle" process property equals hwnd, after bringing it
        /// to the foreground. The returned object is kept alive for the caller, while every other
        /// fetched object is released in the inner finally. Returns null when the table can't be
        /// read or nothing matches. A property that isn't a numeric string makes long.Parse throw,
        /// and the exception leaves this method.
        /// </summary>
        private e3.e3Application GetAppByHandle(IntPtr hwnd)
        {
            System.Runtime.InteropServices.ComTypes.IRunningObjectTable rot = null;
            System.Runtime.InteropServices.ComTypes.IEnumMoniker monikerEnumerator = null;
            try
            {
                int num = GetRunningObjectTable(0, out rot);
                if (num != 0 || rot == null) return null;
                rot.EnumRunning(out monikerEnumerator);
                monikerEnumerator.Reset();
                // Next is asked for one moniker per call, so a one-element array is enough, and a
                // null fetched-count pointer is allowed when only one item is requested.
                System.Runtime.InteropServices.ComTypes.IMoniker[] monikers = new System.Runtime.InteropServices.ComTypes.IMoniker[1];
                IntPtr numFetchedMonikers = IntPtr.Zero;
                // Next returns S_OK (0) while it fetched a moniker and S_FALSE (1) at the end,
                // which stops the loop.
                while(monikerEnumerator.Next(1, monikers, numFetchedMonikers) == 0)
                {
                    bool flag = false;
                    object obj;
                    rot.GetObject(monikers[0], out obj);
                    try
                    {
                        if (obj is e3.e3Application)
                        {
                            e3.e3Application app = (e3.e3Application)obj;
                            dynamic windowHandle = app.GetProcessProperty("WindowHandle");
                            // The handle property comes back as a string; parsing it to long lets
                            // it be compared with the window handle widened to long.
                            if ((long)hwnd == long.Parse(windowHandle))
                            {
                                app.BringToForeground();
                                // Set before returning so the finally block below doesn't release
                                // the object handed to the caller.
                                flag = true;
                                return app;
                            }
                        }
                    }
                    finally
                    {
                        if (!flag)
                        {
                            if (obj != null)
                                Marshal.ReleaseComObject(obj);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early return of a matched application, so the
                // table and enumerator are always released.
                if (rot != null)
                    Marshal.ReleaseComObject(rot);
                if (monikerEnumerator != null)
                    Marshal.ReleaseComObject(monikerEnumerator);
            }
            return null;
        }
        #endregion account for multiple E3.Series instances

        /// <summary>
        /// Every COM field starts null and gets a value only from InitInterfaces; fields not listed
        /// here are null by default.
        /// </summary>
        public WpcReport()
        {
            this._e3Application = null;
            this._e3Job = null;
            this._conn = null;
            this._pin = null;
            this._srcDev = null; // with from and to
            this._dstDev = null; // with from and to
            this._dev1 = null; // except from and to
            this._dev2 = null; // except from and to
            this._srcPin = null;
            this._dstPin = null;
            this._cab = null;
        }

        /// <summary>
        /// Application object, either taken from the running object table or obtained by ProgID.
        /// </summary>
        private e3.IApplicationInterface _e3Application;
        /// <summary>
        /// Job object for the open project; its id is 0 when no project is open.
        /// </summary>
        private e3.IJobInterface _e3Job;
        /// <summary>
        /// The handle objects below are each pointed at a project item by SetId and repointed many
        /// times during an export. _conn, _pin, _comp, _srcDev, _dev1 and _dev2 are passed to
        /// E3sConnection, so repointing them here also changes what that object sees.
        /// </summary>
        private e3.IConnectionInterface _conn;
        private e3.IComponentInterface _comp;
        private e3.IPinInterface _pin;
        private e3.IDeviceInterface _srcDev;
        private e3.IDeviceInterface _dstDev;
        private e3.IDeviceInterface _dev1;
        private e3.IDeviceInterface _dev2;
        private e3.IModuleInterface _module;
        private e3.ISymbolInterface _symb;
        private e3.IJobInterface _cab;
        private e3.IPinInterface _srcPin;
        private e3.IPinInterface _dstPin;

        #region E3 COM init
        /// <summary>
        /// Returns false after showing a message when no project is open, throws when the
        /// application or job object can't be obtained, and otherwise returns true after creating
        /// one handle object per field.
        /// </summary>
        private bool InitInterfaces()
        {
            // read current e3.series instance
            Process[] processes = Process.GetProcessesByName("E3.series");
            // The same handles are kept in two forms: as long for Contains lookups and as IntPtr
            // for the Win32 calls.
            List<long> lstOpenedE3Win = new List<long>();
            List<IntPtr> lstOpenedInterop = new List<IntPtr>();

            foreach (var pro in processes)
            {
                // MainWindowHandle is zero for a process that has no main window.
                IntPtr ptr = pro.MainWindowHandle;
                lstOpenedInterop.Add(ptr);
                lstOpenedE3Win.Add((long)ptr);
            }

            // With zero or one process this block is skipped and the ProgID path below supplies
            // the application.
            if (lstOpenedE3Win.Count > 1)
            {
                // try to find out target E3 App
                IntPtr parent = lstOpenedInterop[0];

                // Climbs from the first process's main window to its top-level ancestor so the
                // z-order walk starts among top-level windows.
                IntPtr parentTemp = GetParent(parent);
                IntPtr parentLast = IntPtr.Zero;
                while (parentTemp != IntPtr.Zero)
                {
                    parent = parentTemp;
                    parentTemp = GetParent(parent);
                }

                // Moves upward in the z-order from the start window; each host main window met
                // overwrites parentLast, so the highest one wins. Example: with windows A (start)
                // and B, parentLast is B when B lies above A, and A when B lies below, since
                // windows below the start are never visited.
                while (!parent.Equals(IntPtr.Zero))
                {
                    if (lstOpenedE3Win.Contains((long)parent))
                    {
                        parentLast = parent;
                    }
                    parent = GetWindow(parent, 3);
                }

                try
                {
                    // Any failure while searching the table, such as an unparsable handle
                    // property, falls back to null so the ProgID path is used.
                    _e3Application = GetAppByHandle(parentLast);
                }
                catch
                {
                    _e3Application = null;
                }
            }

            if (_e3Application == null)
            {
                // The "as" cast yields null when the returned object doesn't implement the
                // interface, which the next check turns into an exception.
                _e3Application = Microsoft.VisualBasic.Interaction.CreateObject(Constants.PROG_ID) as e3.IApplicationInterface;
            }

            if (_e3Application == null)
                throw new Exception("Can't get E3 Application Interface");

            _e3Job = _e3Application.CreateJobObject();
            if (_e3Job == null)
                throw new Exception("Can't create E3 Job Object");

            // Returning false here makes ExportCsv stop before writing anything.
            if (_e3Job.GetId() == 0)
            {
                IOutput output = AFContainer.GetOutputInterface();
                output.ShowMessage("No project opened!");
                return false;
            }

            // Each Create call yields a separate object, so source and destination devices and
            // pins can point at different items at once.
            this._conn = _e3Job.CreateConnectionObject();
            this._pin = _e3Job.CreatePinObject();
            this._comp = _e3Job.CreateComponentObject();
            this._srcDev = _e3Job.CreateDeviceObject();
            this._dstDev = _e3Job.CreateDeviceObject();
            this._module = _e3Job.CreateModuleObject();
            this._symb = _e3Job.CreateSymbolObject();
            this._srcPin = _e3Job.CreatePinObject();
            this._dstPin = _e3Job.CreatePinObject();
            this._dev1 = _e3Job.CreateDeviceObject();
            this._dev2 = _e3Job.CreateDeviceObject();
            return true;
        }
        #endregion E3 COM init

        /// <summary>
        /// Runs the whole export: initialises the COM objects, reads the measure unit and settings,
        /// writes the header, scans cable pins into the two code lists, then writes one row per
        /// connection that passes the filters. The output's WriteCsv returns the file name used for
        /// the completion message. Any exception is shown through the output interface, and the
        /// finally block always releases the COM objects and the output container.
        /// </summary>
        public void ExportCsv()
        {
            StringBuilder sb = new StringBuilder();
            IOutput output = AFContainer.GetOutputInterface();
            string measure = string.Empty;

            try
            {
                if (!InitInterfaces())
                {
                    return;
                }

                bool _expInch = false;

                // WIC-12540: [Wiring and Pin Plan Interface> Data Extraction]: Dimensions in the WILAnalysisConfig are not adaptable
                measure = _e3Job.GetMeasure(); //"CENTIMETRE"
                // Only the exact string "INCH" switches on the millimetre conversion; every other
                // unit leaves lengths as read.
                if (measure == "INCH")
                {
                    _expInch = true;
                }
                // end WIC-12540

                #region setting configuration
                E3_WPC_report.E3Util.CreateE3Util(_e3Application);                
                // The null-conditional call skips this step when no utility instance exists.
                E3_WPC_report.E3Util.GetE3Util()?.SetOutputToE3(true); // WIC-12710. set to output ConnectionName to E3

                // Settings must be loaded before the connection loop reads the connection-type
                // lists and export labels from AppSetting.
                E3Types.LoadSetting();

                #endregion setting configuration

                // The shared handle objects are passed in here, so later SetId calls on _srcDev,
                // _dev1, _dev2, _pin or _conn also repoint the objects this wrapper reads.
                E3sConnection connection = new E3sConnection(_e3Application, _conn, _pin, _comp, _srcDev, _dev1, _dev2);

                object connIds = null;
                _e3Job.GetAllConnectionIds(ref connIds, 0);
                int count = 0;
                // The header line holds the project name, the UTC date, the application build, a
                // fixed "v.0.1" and the plugin version; it does not count toward the exported total.
                sb.Append(_e3Job.GetName());
                sb.Append(";");
                sb.Append(DateTime.UtcNow.ToString("yyyy-MM-dd"));
                sb.Append(";");
                sb.Append(_e3Application.GetBuild());
                sb.Append(";");
                sb.Append("v.0.1");
                sb.Append(";");
                sb.Append(GetVersionWiringCockpit());

                sb.AppendLine();

                // The scan uses its own device and pin objects so it doesn't repoint the shared
                // device and pin fields; only _pin is shared with the connection loop.
                e3.IDeviceInterface srcDev = _e3Job.CreateDeviceObject();
                e3.IDeviceInterface dstDev = _e3Job.CreateDeviceObject();
                e3.IDeviceInterface dev1 = _e3Job.CreateDeviceObject();
                e3.IDeviceInterface dev2 = _e3Job.CreateDeviceObject();

                e3.IPinInterface srcPin = _e3Job.CreatePinObject();
                e3.IPinInterface dstPin = _e3Job.CreatePinObject();

                object cableIds = null;
                // lstAWG holds codes of cores whose component equals the ignored cable type;
                // matching connections are skipped. lstDynamicAWG holds codes of cores with an
                // empty component name; those are exported only if the user agrees.
                List<string> lstAWG = new List<string>();
                List<string> lstDynamicAWG = new List<string>();
                _e3Job.GetCableIds(ref cableIds);
                foreach (dynamic cableId in (IEnumerable)cableIds)
                {
                    // The first element of the returned id array is null and skipped, so every id
                    // from the second element on is visited; the pin and connection reads below
                    // also index the arrays from 1.
                    if (cableId == null)
                        continue;

                    object pinIds = null;
                    // The device object is pointed at the cable so its pin ids list the cable's
                    // cores.
                    srcDev.SetId(cableId);
                    srcDev.GetPinIds(ref pinIds);
                    if (pinIds == null)
                        continue;

                    foreach (dynamic pinId in (IEnumerable)pinIds)
                    {
                        if (pinId == null)
                            continue;
                        _pin.SetId(pinId);
                        // dstDev is pointed at the core itself, so its component name classifies
                        // the core below.
                        dstDev.SetId(_pin.GetId());
                        // Each end pin id is given both to a device object, which resolves to the
                        // device holding that pin, and to a pin object, so the code reads
                        // "device:pin" per end, for example "X1:3_X2:5".
                        dev1.SetId(_pin.GetEndPinId(1, 0));
                        srcPin.SetId(_pin.GetEndPinId(1, 0));
                        dev2.SetId(_pin.GetEndPinId(2, 0));
                        dstPin.SetId(_pin.GetEndPinId(2, 0));

                        object pinId1 = null;
                        object pinId2 = null;
                        _pin.GetWireType(ref pinId1, ref pinId2);
                        // Codes built here must have exactly the shape of pinCode in the
                        // connection loop, or the lookups below never match.
                        if (dstDev.GetComponentName() == Constants.VAL_IGNORE_CABLE_TYPE)
                        {
                            lstAWG.Add($"{dev1.GetName()}:{srcPin.GetName()}_{dev2.GetName()}:{dstPin.GetName()}");
                        }
                        else if (dstDev.GetComponentName() == string.Empty)
                        {
                            lstDynamicAWG.Add($"{dev1.GetName()}:{srcPin.GetName()}_{dev2.GetName()}:{dstPin.GetName()}");
                        }
                    }
                }

                // The cable scan's own objects are not used again.
                foreach (object scanObject in new object[] { srcDev, dstDev, dev1, dev2, srcPin, dstPin })
                {
                    if (scanObject != null && Marshal.IsComObject(scanObject))
                        Marshal.FinalReleaseComObject(scanObject);
                }

                bool _isExportDynamic = false;
                bool _isAskedExportDynamic = false;

                foreach (dynamic connId in (IEnumerable)connIds)
                {
                    if (connId == null)
                        continue;
                    connection.SetId(connId);
                    // The name is written before any filter runs, so skipped connections also
                    // appear in the output.
                    output.WriteOutput(connection.IConnection.GetName());
                    object pins = null;
                    connection.IConnection.GetPinIds(ref pins);
                    // A connection without pin ids is skipped without a warning, unlike an invalid
                    // one.
                    if (pins == null)
                        continue;

                    int valid = connection.IConnection.IsValid();
                    // IsValid returning 0 marks an invalid connection; it is reported by name and
                    // id and left out of the export.
                    if (valid == 0)
                    {
                        _e3Application.PutWarning(0, string.Format(Constants.MESSAGE_CONNECTION_INVALID, connection.IConnection.GetName()), connection.IConnection.GetId());
                        continue;
                    }

                    // The pin array is read at indexes 1 and 2; when it has fewer entries the
                    // indexing throws and the connection is reported invalid like one that failed
                    // IsValid.
                    try
                    {
                        _srcDev.SetId(((dynamic)pins)[1]);
                        _dstDev.SetId(((dynamic)pins)[2]);
                    }
                    catch
                    {
                        _e3Application.PutWarning(0, string.Format(Constants.MESSAGE_CONNECTION_INVALID, connection.IConnection.GetName()), connection.IConnection.GetId());
                        continue;
                    }

                    if (_srcDev.GetId().ToString().Contains("77957"))
                        System.Console.Write("test");

                    // WIC-12709. allow to export Dynamic in the WIL to WPC export
                    CoreData coreData = connection.GetCoreData();

                    _srcPin.SetId(((dynamic)pins)[1]);
                    string srcPinName = ":" + _srcPin.GetName();
                    _dstPin.SetId(((dynamic)pins)[2]);
                    string dstPinName = ":" + _dstPin.GetName();
                    // Each end starts as the "other" label. Crimp is checked before strip, so a
                    // type in both lists exports as crimp, and type 0 becomes the unknown label
                    // only when neither list contains it.
                    string connTypeFrom = E3Types.AppSetting.OtherTypeExport;
                    string connTypeTo = E3Types.AppSetting.OtherTypeExport;

                    int _srcPinConnType = _srcPin.GetConnectionType();
                    int _dstPinConnType = _dstPin.GetConnectionType();
                    if (E3Types.AppSetting.CrimpConnectionTypes.Contains(_srcPinConnType))
                    {
                        connTypeFrom = E3Types.AppSetting.CrimpTypeExport;
                    }
                    else if (E3Types.AppSetting.StripConnectionTypes.Contains(_srcPinConnType))
                    {
                        connTypeFrom = E3Types.AppSetting.StripTypeExport;
                    }
                    else if (_srcPinConnType == 0)
                    {
                        connTypeFrom = E3Types.AppSetting.UnknownTypeExport;
                    }

                    if (E3Types.AppSetting.CrimpConnectionTypes.Contains(_dstPinConnType))
                    {
                        connTypeTo = E3Types.AppSetting.CrimpTypeExport;
                    }
                    else if (E3Types.AppSetting.StripConnectionTypes.Contains(_dstPinConnType))
                    {
                        connTypeTo = E3Types.AppSetting.StripTypeExport;
                    }
                    else if (_dstPinConnType == 0)
                    {
                        connTypeTo = E3Types.AppSetting.UnknownTypeExport;
                    }

                    // Written for every connection that reaches this point, before the data
                    // filters.
                    output.WriteOutput($"test: {_srcDev.GetName()} - {_dstDev.GetName()}");

                    // data filter
                    // not export Cables with Attributes "Permissible"
                    if (!string.IsNullOrEmpty(coreData.AttributesPermissible))
                    {
                        // Filters run in this order: permissible attribute, hose or pipe class,
                        // ignored cable code, then the dynamic-wire choice; the first match drops
                        // the connection.
                        continue;
                    }

                    // filter Hoses & Tubes
                    if (!string.IsNullOrEmpty(coreData.DevCompClass))
                    {
                        if (coreData.DevCompClass == Constants.VAL_IGNORE_FLUID_CONN_HOSES || coreData.DevCompClass == Constants.VAL_IGNORE_FLUID_CONN_PIPES)
                        {
                            continue; 
                        }
                    }

                    // The pin names already start with ":", so this yields the same "X1:3_X2:5"
                    // shape as the scan codes.
                    string pinCode = $"{_srcDev.GetName()}{srcPinName}_{_dstDev.GetName()}{dstPinName}";
                    // find it on awgList
                    if (lstAWG.Contains(pinCode))
                    {
                        continue;
                    }

                    // The question is asked once, when the first connection gets past the earlier
                    // filters, even if no dynamic wire exists; the answer holds for the rest of
                    // the export.
                    if (!_isAskedExportDynamic)
                    {
                        var result = MessageBox.Show("Do you want to export Dynamic Cable?", "Confirm Export!!", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                            _isExportDynamic = true;
                        _isAskedExportDynamic = true;
                    }

                    // check is Dynamic Wire ?
                    if (lstDynamicAWG.Contains(pinCode))
                    {
                        // check if it should be exported
                        if (!_isExportDynamic)
                        {
                            continue;
                        }
                    }

                    // Each row opens with an empty field, and the field order is fixed; adjacent
                    // separators with nothing between them write empty columns.
                    sb.Append(";");
                    sb.Append(_srcDev.GetAssignment());
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(_srcDev.GetLocation());
                    sb.Append(";");
                    sb.Append(_srcDev.GetName());
                    sb.Append(";");
                    sb.Append(";");
                    // Inch lengths are multiplied by 25.4 to give millimetres, e.g. 2.5 becomes
                    // 63.5, written "63,5". ToString follows the current culture, and the Replace
                    // turns a decimal point into a comma.
                    string inchLengthInMm = (coreData.Length * 25.4).ToString().Replace('.', ',');
                    string length = coreData.Length.ToString().Replace('.', ',');
                    sb.Append(_expInch ? inchLengthInMm : length);
                    sb.Append(";");
                    sb.Append("1;");
                    // Unlike the length, the cross-section is always written with two decimals and
                    // a point, e.g. 0.5 becomes "0.50".
                    sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f2}", coreData.CrossSectionValue));
                    sb.Append(";");
                    sb.Append(coreData.Color);
                    sb.Append(";");
                    sb.Append(srcPinName);
                    sb.Append(";");
                    // The four parts are joined without separators into one combined identifier
                    // for the source end; the same is done for the destination end below.
                    sb.Append(_srcDev.GetAssignment() + _srcDev.GetLocation() + _srcDev.GetName() + srcPinName);
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(_dstDev.GetAssignment());
                    sb.Append(";");
                    sb.Append(_dstDev.GetLocation());
                    sb.Append(";");
                    sb.Append(_dstDev.GetName());
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(dstPinName);
                    sb.Append(";");
                    sb.Append(_dstDev.GetAssignment() + _dstDev.GetLocation() + _dstDev.GetName() + dstPinName);
                    sb.Append(";");
                    sb.Append(coreData.WpcMarker); // Cable Designation
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(coreData.Insulation);
                    sb.Append(";");
                    sb.Append(connTypeFrom);
                    sb.Append(";");
                    sb.Append(connTypeTo);
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(";");
                    sb.Append(";");
                    // Holds the sum of the numeric error codes, or stays empty when there are
                    // none.
                    string seqNo = (coreData.ErrMsgCodes != null && coreData.ErrMsgCodes.Count > 0) ? GetTotalMsgError(coreData.ErrMsgCodes).ToString() : "";
                    sb.Append(seqNo);
                    sb.Append(";");
                    // Writes the global id that the job maps to the source device's id.
                    sb.Append(_e3Job.GetGidOfId(_srcDev.GetId()));
                    sb.Append(";");
                    sb.Append(_srcPin.GetSignalName());
                    sb.Append(";");
                    sb.Append(coreData.InternalDeviceDesignSource);
                    sb.Append(";");
                    sb.Append(coreData.InternalDeviceDesignTarget);
                    sb.Append(";");
                    sb.Append(coreData.AWG_Flag ? "Y" : "N");
                    sb.Append(";");
                    sb.Append(";");
                    // GetWireLength rounds the pin length to a whole number.
                    sb.Append(GetWireLength(_pin.GetLength()));                    
                    sb.Append(";");

                    sb.AppendLine();
                    count++;
                }

                // The count covers every written wire row; the info message appears
                // only when the output returns a file name.
                string fileName = output.WriteCsv(sb.ToString());
                // An empty or null file name suppresses the completion message, though the rows
                // were still built.
                if (!string.IsNullOrEmpty(fileName))
                {
                    _e3Application.PutInfo(0, string.Format(Constants.MESSAGE_EXPORT_CSV_DONE, count, fileName), 0);
                }
            }
            catch (Exception ex)
            {
                // Any exception from initialisation, settings or the loops ends the export here,
                // and the finally block still runs.
                output.ShowError(ex);
            }
            finally
            {
                // Final release drops every runtime reference to these COM objects; they are not
                // used again after this method returns. Objects that are not COM objects are left.
                if (_e3Application != null && Marshal.IsComObject(_e3Application))
                    Marshal.FinalReleaseComObject(_e3Application);
                if (_e3Job != null && Marshal.IsComObject(_e3Job))
                    Marshal.FinalReleaseComObject(_e3Job);
                if (_conn != null && Marshal.IsComObject(_conn))
                    Marshal.FinalReleaseComObject(_conn);
                if (_pin != null && Marshal.IsComObject(_pin))
                    Marshal.FinalReleaseComObject(_pin);
                if (_srcDev != null && Marshal.IsComObject(_srcDev))
                    Marshal.FinalReleaseComObject(_srcDev);
                if (_dstDev != null && Marshal.IsComObject(_dstDev))
                    Marshal.FinalReleaseComObject(_dstDev);
                if (_srcPin != null && Marshal.IsComObject(_srcPin))
                    Marshal.FinalReleaseComObject(_srcPin);
                if (_dstPin != null && Marshal.IsComObject(_dstPin))
                    Marshal.FinalReleaseComObject(_dstPin);
                if (_comp != null && Marshal.IsComObject(_comp))
                    Marshal.FinalReleaseComObject(_comp);
                if (_module != null && Marshal.IsComObject(_module))
                    Marshal.FinalReleaseComObject(_module);
                if (_symb != null && Marshal.IsComObject(_symb))
                    Marshal.FinalReleaseComObject(_symb);
                if (_dev1 != null && Marshal.IsComObject(_dev1))
                    Marshal.FinalReleaseComObject(_dev1);
                if (_dev2 != null && Marshal.IsComObject(_dev2))
                    Marshal.FinalReleaseComObject(_dev2);

                // WIC-12710. output ConnectionName to E3
                if (E3_WPC_report.E3Util.GetE3Util() != null)
                {
                    // Deleted only when it exists, which covers the early return when no project
                    // is open.
                    E3_WPC_report.E3Util.DeleteE3Util();
                }
                // Released on every path, including that early return.
                AFContainer.Release();
            }
        }

        private bool FindItem(string item, List<string> lst)
        {
            return false;
        }

        /// <summary>
        /// Math.Round uses banker's rounding by default: 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private double GetWireLength(double num)
        {
            return Math.Round(num);
        }

        /// <summary>
        /// Sums the entries that parse as int; empty strings are skipped and entries that fail to
        /// parse, including out-of-range ones, are ignored by the empty catch. Example: ["3", "",
        /// "x", "4"] gives 7. The sum itself isn't checked, so in the default unchecked context it
        /// wraps past int.MaxValue.
        /// </summary>
        private int GetTotalMsgError(List<string> lst)
        {
            int total = 0;
            foreach (string e in lst)
            {
                if (e != string.Empty)
                {
                    try
                    {
                        total += int.Parse(e);
                    }
                    catch { }
                }
            }

            return total;
        }

        /// <summary>
        /// Reads the second line of a history file at a fixed path, removes every "---", trims it
        /// and splits it on single spaces, then returns the first two tokens joined by a space, so
        /// "--- A B ---" gives "A B". Any failure, such as a missing file or a line with fewer than
        /// two tokens, leaves the result "0".
        /// </summary>
        private string GetVersionWiringCockpit()
        {
            string ver = "0";
            try
            {
                // Direccion donde se encuentra el archivo 
                string _Path = $"C:\\ProgramData\\Zuken\\E3.Series\\Plugins\\E3.WiringCockpit\\History\\History_EN.txt";
                // Abrimos el archivo
                using (StreamReader sr = new StreamReader(_Path))
                {
                    // Inicializamos un contador
                    int _contador = 0;
                    // Leemos cada línea del fichero hasta que llegamos al final
                    string t;
                    while ((t = sr.ReadLine()) != null)
                    {
                        // Only the line with index 1, the second line, is used; a file with fewer
                        // lines leaves the result "0".
                        if (_contador == 1)
                        {
                            // hacemos lo que queramos con la linea        
                            string[] versionSplit = t.Replace("---", "").Trim().Split(' ');
                            // Both indexes are read before assignment, so a line with one token
                            // throws here and the result stays "0".
                            ver = versionSplit[0] + " " + versionSplit[1];
                            break;
                        }

                        // Aumentamos el contador
                        _contador++;
                    }

                    // Cerramos el archivo
                    sr.Close();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }

            return ver;
        }
    }
}
