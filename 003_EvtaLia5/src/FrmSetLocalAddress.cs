/*
 * Reads and writes the local individual address of the bus interface through the Falcon interop
 * library, showing it as three numeric fields: two 0–15 fields and one 0–255 field. When the form
 * is shown, GetLocalAddress fetches the current configuration and splits the stored integer into
 * the fields. btnOK_Click packs the fields back into one integer and writes the configuration
 * back. Both paths first call GetConnectionParam, which fills the shared fields sBSTREdiGuid and
 * _sConnectionParameter that the gateway calls need. Failures in that step end either path early,
 * with no message.
 */
using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmSetLocalAddress : Form
    {
        #region Properties
        //! String Connection Paremeter
        private string _sConnectionParameter = "";
        //! Ptr Interface
        private EIBA.Interop.Falcon.IConnection3 ptrConnection;
        //! GUID String
        string sBSTREdiGuid = "";
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public FrmSetLocalAddress()
        {
            InitializeComponent();

        }

        #endregion

        #region Private Methods
        /// <summary> 
        /// Create new connection
        /// </summary>  
        /// <remarks>
        /// </remarks> 
        /// <returns>New connection object, or null on failure</returns> 
        private EIBA.Interop.Falcon.IConnection3 CreateConnection()
        {
            try
            {
                // The license key is passed unchanged to CreateInstanceLic; any exception from
                // creation or the cast is caught and turned into a null result.
                var licenseKey = "Demo";
                var classCreator = new EIBA.Interop.Falcon.ClassCreatorClass();
                return (EIBA.Interop.Falcon.IConnection3)classCreator.CreateInstanceLic("Falcon.ConnectionObject", EIBA.Interop.Falcon.tagCLSCTX.CLSCTX_LOCAL_SERVER, "", licenseKey);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// To Get param for Connection Open.
        /// </summary>  
        /// <remarks>
        /// </remarks> 
        /// <returns>True on success, false on failure</returns> 
        private bool GetConnectionParam()
        {
            try
            {
                // Starts from enum value zero; the result is only assigned in the
                // default-connection branch and is never read afterwards.
                EIBA.Interop.Falcon.DeviceOpenError result = (EIBA.Interop.Falcon.DeviceOpenError)0;
                EIBA.Interop.Falcon.IConnectionManager iConnectionManager = new EIBA.Interop.Falcon.ConnectionManagerClass();
                ptrConnection = CreateConnection();
                if (!ptrConnection.Equals(0))
                {
                    ptrConnection.Mode = (EIBA.Interop.Falcon.ConnectionMode)4;
                    // An empty or null interface name selects the default connection; otherwise
                    // the manager's connections are searched by name.
                    if (KnxCommunication.KnxFalconCommunicate.strInterface == null || KnxCommunication.KnxFalconCommunicate.strInterface == "")
                    {
                        object value = iConnectionManager.GetDefaultConnection().Parameters;
                        string sValue = iConnectionManager.GetDefaultConnection().guidEdi.ToString().ToUpper();
                        // Two GUID strings are built: sBSTREdiGuid wraps the GUID's default string
                        // form in braces for the gateway calls, while sValue wraps its uppercase
                        // form for Open2.
                        sBSTREdiGuid = "{";
                        sBSTREdiGuid += iConnectionManager.GetDefaultConnection().guidEdi;
                        sBSTREdiGuid += "}";
                        sValue = "{" + sValue + "}";
                        _sConnectionParameter = value.ToString();
                        // In this branch the connection object is opened with the uppercase braced
                        // GUID and the default connection's parameters.
                        result = ptrConnection.Open2(sValue, value);
                    }
                    else
                    {
                        // Despite its name, this flag stays true while no connection matches by
                        // name, so it triggers the fallback below.
                        bool bDefaultDeviceFound = true;
                        for (int i = 0; i < iConnectionManager.Count; i++)
                        {
                            // Matching is an exact, case-sensitive string comparison, and the loop
                            // stops at the first match, so duplicate names resolve to the lowest
                            // index.
                            if (KnxCommunication.KnxFalconCommunicate.strInterface == iConnectionManager.Item(i).Name.ToString())
                            {
                                bDefaultDeviceFound = false;
                                object value = iConnectionManager.Item(i).Parameters;
                                string sValue = iConnectionManager.Item(i).guidEdi.ToString().ToUpper();
                                sValue = "{" + sValue + "}";
                                sBSTREdiGuid = "{";
                                sBSTREdiGuid += iConnectionManager.Item(i).guidEdi;
                                sBSTREdiGuid += "}";
                                _sConnectionParameter = value.ToString();
                                break;
                            }
                        }
                        // When no connection has the requested name, the default connection's GUID
                        // and parameters are used instead.
                        if (bDefaultDeviceFound)
                        {
                            object value = iConnectionManager.GetDefaultConnection().Parameters;
                            string sValue = iConnectionManager.GetDefaultConnection().guidEdi.ToString().ToUpper();
                            sValue = "{" + sValue + "}";
                            sBSTREdiGuid = "{";
                            sBSTREdiGuid += iConnectionManager.GetDefaultConnection().guidEdi;
                            sBSTREdiGuid += "}";
                            _sConnectionParameter = value.ToString();
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Event fired when btnOK is clicked
        /// Set the local individual address to specified value
        /// </summary>  
        /// <remarks>
        /// </remarks> 
        /// <returns>None</returns>   
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Returns without a message when the connection setup throws; the cursor is then
                // left as WaitCursor, because the reset below is skipped.
                if (!GetConnectionParam())
                    return;

                EIBA.Interop.Falcon.ILocalGatewayManagement GatewayMgt = null;
                GatewayMgt = new EIBA.Interop.Falcon.FalconClass();
                if (GatewayMgt != null)
                {
                    
                    EIBA.Interop.Falcon.LocalConfiguration localConfigReceived;
                    // The full current configuration is read first, so that only the individual
                    // address changes when it is written back.
                    localConfigReceived = GatewayMgt.GetLocalConfiguration(sBSTREdiGuid, _sConnectionParameter);
                    // Packs the fields as first field in the top four bits of the high byte,
                    // second field in the low four bits, and third field as the low byte. Example:
                    // 1.1.1 gives ((1 << 4) + 1) * 256 + 1 = 17 * 256 + 1 = 4353.
                    int devicevalue = ((Convert.ToInt32(nuAddress1.Value) << 4) + Convert.ToInt32(nuAddress2.Value)) * 256 + Convert.ToInt32(nuAddress3.Value);
                    localConfigReceived.nIndividualAddress = devicevalue;

                    // Writes the modified configuration back to the same device GUID and
                    // parameters that were used for the read.
                    GatewayMgt.SetLocalConfiguration(sBSTREdiGuid, _sConnectionParameter, localConfigReceived);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Resets the cursor after both success and a shown error message.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Event fired when FrmSetLocalAddress is loaded.
        /// To read language file
        /// </summary>  
        /// <remarks>
        /// </remarks> 
        /// <returns>None</returns>   
        private void FrmSetLocalAddress_Load(object sender, EventArgs e)
        {
            // Applies the current language's texts to this form's controls.
            Localization.ReadLanguage(this);
        }

        /// <summary>
        /// To Get Local Address
        /// </summary>  
        /// <remarks>
        /// </remarks> 
        /// <returns>None</returns>   
        private void GetLocalAddress()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Same connection setup as in btnOK_Click; the fields keep their designer default
                // of 1 when it fails.
                if (!GetConnectionParam())
                    return;

                EIBA.Interop.Falcon.ILocalGatewayManagement GatewayMgt = null;
                GatewayMgt = new EIBA.Interop.Falcon.FalconClass();
                if (GatewayMgt != null)
                {
                    EIBA.Interop.Falcon.LocalConfiguration localConfigReceived;
                    localConfigReceived = GatewayMgt.GetLocalConfiguration(sBSTREdiGuid, _sConnectionParameter);
                    int devicevalue = localConfigReceived.nIndividualAddress;
                    // Reverses the packing in btnOK_Click. Example: 4353 / 256 = 17 and 4353 % 256
                    // = 1. A value above 65535 makes Convert.ToByte throw, and the empty catch
                    // below then leaves the fields unchanged.
                    byte byHigh = Convert.ToByte(devicevalue / 256);
                    byte byLow = Convert.ToByte(devicevalue % 256);
                    // With high byte 17 (0x11), the top nibble gives 1 and the low nibble gives 1,
                    // so 4353 shows as 1.1.1.
                    nuAddress1.Value = Convert.ToDecimal((byHigh & 0xf0) >> 4);
                    nuAddress2.Value = Convert.ToDecimal(byHigh &0x0f);
                    nuAddress3.Value = Convert.ToDecimal(byLow);
                }
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shown form.
        /// To call GetLocalAddress function
        /// </summary>  
        /// <remarks>
        /// </remarks> 
        /// <returns>None</returns>   
        private void FrmSetLocalAddress_Shown(object sender, EventArgs e)
        {
            // The read runs on Shown rather than Load, so the form is already visible while the
            // gateway is queried.
            GetLocalAddress();
        }
        #endregion
    }

}
