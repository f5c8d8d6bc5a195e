/*
 * Stores saved login accounts in an encrypted file under the startup folder, builds sign-in
 * requests, and supplies JSON converters that pick concrete device classes. LoadAccountInfoList
 * reads the file, decrypts it with DesEncrypt and deserializes it into the shared
 * CommonHelper.myAccountInfo list, and SaveAccountInfoList does the same steps in reverse, so the
 * two must keep matching encoding and encryption. GetSignObject also resets
 * CommonHelper.SignInFailHint and CommonHelper.AccountInfoResponTmp before it posts. In each
 * converter, ReadJson loads a JObject, Create picks a subclass from marker fields, and Populate
 * fills that subclass's properties.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
namespace DeviceCommon
{
    /// <summary>
    /// One saved login. Json.NET writes each public property and field, including the team, cloud
    /// project and gateway lists, as part of one element of the account list file.
    /// </summary>
    [Serializable]
    public class AccountInfo
    {
        public AccountInfo()
        {
        }
        /// <summary>
        /// 登录手机号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 用户的密钥
        /// </summary>
        public string accessToken { get; set; }

        /// <summary>
        /// 用户的ID 
        /// </summary>
        public long userId { get; set; }
        
        [JsonProperty]
        public string userType { get; set; }

        public ObservableCollection<AccountInfo> myTeamList = new ObservableCollection<AccountInfo>();
          
        /// <summary>
        /// 自己创建的云端账号工程 
        /// </summary>
        public List<UploadProjectInfoToClound.AddProjectRespone> MyCloundProjectList = new List<UploadProjectInfoToClound.AddProjectRespone>();


        /// <summary>
        /// 绑定网关信息列表 
        /// </summary>
        public List<UploadProjectInfoToClound.GetGatewayListRespone> myGateWayList = new
            List<UploadProjectInfoToClound.GetGatewayListRespone>();

        /// <summary>
        /// Default avatar loaded when the object is built. JsonIgnore keeps it out of the saved
        /// file, so after loading it comes from the field initializer again.
        /// </summary>
        [JsonIgnore]
        private Image _UserImage = CommonFunction.GetImageFromFileStream("SignIn.png");
              
        [JsonIgnore]
        public Image UserImage
        {
            // HeadImage wins whenever it holds image bytes, and it is decoded into a new Image on
            // every get. The stored fallback is returned only when HeadImage is null, and it is
            // reloaded from SignIn.png if it was set to null.
            get
            {
                Image imgTmp = null;

                if (HeadImage != null)
                {
                    // Bytes that are not a valid image make Image.FromStream throw, and the
                    // exception reaches the caller of the getter.
                    imgTmp = System.Drawing.Image.FromStream(new System.IO.MemoryStream(HeadImage));
                }
                if (imgTmp != null)
                    return imgTmp;
                else
                {
                    //头像为空
                    if (this._UserImage == null)
                       this._UserImage = CommonFunction.GetImageFromFileStream("SignIn.png");
                    return _UserImage;
                }
            
            }
            // Setting UserImage only replaces the fallback, so a non-null HeadImage still hides
            // the assigned image.
            set { this._UserImage = value; }
        }

        /// <summary>
        /// Json.NET stores this byte array as a base64 string, so the avatar is kept with the
        /// account in the encrypted file.
        /// </summary>
        public byte[] HeadImage { get; set; }

        
        public bool isRememberPassword { get; set; }////记住密码
        /// <summary>
        /// A public field, so it is saved and restored with the account.
        /// </summary>
        [JsonProperty]
        public bool isSignIned = false;//是否已经登陆

        //账户信息存储
        static public void LoadAccountInfoList()
        {
            // If the file is missing, CommonHelper.myAccountInfo keeps whatever it held. Any
            // exception is only written to debug output, and the list then keeps its previous
            // value.
            try
            {

                string strFilePath = System.Windows.Forms.Application.StartupPath + "\\User\\" + "Account.List";
                if (File.Exists(strFilePath))
                {
                    FileStream fs = new FileStream(strFilePath, FileMode.Open);

                    byte[] bytesTmp = new byte[fs.Length];
                    int intLenTmp = fs.Read(bytesTmp, 0, bytesTmp.Length);

                    // The file holds the UTF-8 text of the encrypted JSON written by
                    // SaveAccountInfoList, so it must be decrypted before it can be parsed.
                    string strJson = System.Text.Encoding.UTF8.GetString(bytesTmp);//传输文件的二进制字符

                    strJson = DesEncrypt.Decrypt(strJson);//解密

                     // Replaces the whole shared list instead of merging into it.
                     CommonHelper.myAccountInfo =JsonConvert.DeserializeObject<List<AccountInfo>>(strJson);

                    // A JSON body of "null" deserializes to null. Replacing it with an empty list
                    // lets callers enumerate the list without a null check.
                    if (CommonHelper.myAccountInfo == null)
                        CommonHelper.myAccountInfo =new List<AccountInfo>();
                    fs.Close();
                }

            }

            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Writes the whole CommonHelper.myAccountInfo list. The order is serialize to JSON, then
        /// encrypt, then write as UTF-8, which is the exact reverse of LoadAccountInfoList.
        /// </summary>
        static public void SaveAccountInfoList()
        {
            try
            {
                string strFilePath = Application.StartupPath + ("\\User\\" + "Account.List");
                // Does nothing if the folder already exists. Without it, FileMode.Create would
                // fail on the first save.
                Directory.CreateDirectory(Application.StartupPath + "\\User");//用户目录不存在时先创建
                if (File.Exists(strFilePath))
                {
                    // Removes the previous list so the file holds only the current contents.
                    File.Delete(strFilePath);
                }

                //带文件创建FileStream对象
                FileStream fs = new FileStream(strFilePath,FileMode.Create);

                string strJson = JsonConvert.SerializeObject(CommonHelper.myAccountInfo);

                strJson = DesEncrypt.Encrypt(strJson);

                byte[] bytesTmp = Encoding.UTF8.GetBytes(strJson);

                fs.Write(bytesTmp, 0, bytesTmp.Length);   //写字节数据

                fs.Close();

                bytesTmp = null;
            }
            catch (Exception e)
            {
                // Failures are only logged, so the caller cannot tell whether the save succeeded.
                Debug.WriteLine(e.ToString());
            }
        }

          #region 身份认证      
        /// <summary>
        /// 身份认证接口
        /// </summary>
    
        static public CloundStruct.CloundReceiveDataNew GetSignObject(string AccountTmp,string PasswordTmp)
        {
            // Fills the login parameters before signing. The timestamp is set before the sign
            // because GetLoginSign receives the whole parameter object, so the sign must be
            // computed after every other field is final.
            CloundStruct.LoginParam LoginParamTmp = new CloundStruct.LoginParam();
            LoginParamTmp.account = AccountTmp;//账户名是手机号
            LoginParamTmp.loginPwd = PasswordTmp;
            LoginParamTmp.grantType = "password";
            LoginParamTmp.appKey = "YOUR_APP_KEY";//app的key     
            LoginParamTmp.timestamp = CommonFunction.GetTimestampInt();
            LoginParamTmp.sign = CommonFunction.GetLoginSign(LoginParamTmp);
             
            string strInfo = JsonConvert.SerializeObject(LoginParamTmp);//转成json

            // Clears the shared sign-in hint and the previous response so that no values from an
            // earlier attempt remain while this request runs.
            CommonHelper.SignInFailHint = "";
            CommonHelper.AccountInfoResponTmp = null;//清空

            // Posts the JSON to CommonHttpHlper.strLoginURL and returns its result unchanged. Any
            // interpretation of the result is left to the caller.
            CloundStruct.CloundReceiveDataNew clound = CommonHttpHlper.GetSignCodeObj(CommonHttpHlper.strLoginURL,
                strInfo,false,"");

            return clound;
        }

        #endregion 身份认证


    }

    public static class DeviceConvert
    {
        /// <summary>
        /// Checks marker fields in a fixed order, and the first match wins. For example, an object
        /// that has both LightRelayJsonMask and Sensor12Ini1RelayInfoJsonMask becomes
        /// Sensor_12In1.Sensor12Ini1RelayInfo, and one with LightRelayJsonMask alone becomes
        /// LightRelay.
        /// </summary>
        public class LightBasicConverter : DeviceBasicConverterCreationConverter<LightBasic>
        {
            protected override LightBasic Create(Type objectType, JObject jObject)
            {
                if (FieldExists("LightDALIJsonMask", jObject))
                {
                    return new LightDALI();
                }
                else if (FieldExists("LightDimmerJsonMask", jObject))
                {
                    return new LightDimmer();
                }
                else if (FieldExists("LightRelayJsonMask", jObject))
                {
                    if (FieldExists("Sensor12Ini1RelayInfoJsonMask", jObject))
                    {
                        return new Sensor_12In1.Sensor12Ini1RelayInfo();
                    }
                    else
                    {
                        return new LightRelay();
                    }
                }
                else if (FieldExists("LogicLightJsonMask", jObject))
                {
                    return new LogicLight();
                }
                else
                {
                    // No known marker, so the object is built as the base LightBasic.
                    return new LightBasic();
                }
            }

            private bool FieldExists(string fieldName, JObject jObject)
            {
                // The JObject indexer returns null only when the property is absent. A property
                // whose JSON value is null still yields a JValue, so it counts as present.
                return jObject[fieldName] != null;
            }
        }


        /// <summary>
        /// Maps a marker field to a device subclass. The branches are tested top to bottom, so an
        /// object carrying two top-level markers gets the earlier one.
        /// </summary>
        public class DeviceBasicConverter : DeviceBasicConverterCreationConverter<DeviceBasic>
        {
            protected override DeviceBasic Create(Type objectType, JObject jObject)
            {
                if (FieldExists("RelayJsonMark", jObject))
                {
                    return new Relay();
                }
                else if (FieldExists("GatewayStructJsonMark", jObject))
                {
                    return new GatewayStruct();
                }
                else if (FieldExists("DimmerJsonMark", jObject))
                {
                    return new Dimmer();
                }
                else if (FieldExists("NormalPanleJsonMark", jObject))
                {
                    return new NormalPanle();
                }
                else if (FieldExists("HotelACPanelJsonMark", jObject))
                {
                    return new HotelACPanel();
                }
                else if (FieldExists("DLPPanelJsonMark", jObject))
                {
                    return new DLPPanel();
                }
                else if (FieldExists("EnviroPanelJsonMark", jObject))
                {
                    return new EnviroPanel();
                }                
                else if (FieldExists("MatalMultiFunctionJsonMark", jObject))
                {
                    return new MatalMultiFunction();
                }
                else if (FieldExists("DMXJsonMark", jObject))
                {
                    return new DMX();
                }              
                else if (FieldExists("CurtainModuleJsonMark", jObject))
                {
                    return new CurtainModule();
                }                
                else if (FieldExists("RollerCurtainModuleJsonMark", jObject))
                {
                    return new RollerCurtainModule();
                }
                else if (FieldExists("TrietexCurtainModuleJsonMark", jObject))
                {
                    return new TrietexCurtainModule();
                }
                else if (FieldExists("DryContactJsonMark", jObject))
                {
                    // The DryContact subtypes are chosen only when DryContactJsonMark is also
                    // present. For example, DryContactDJsonMark without it matches none of these
                    // branches and can fall through to DeviceBasic.
                    if (FieldExists("DryContactDJsonMark", jObject))
                    {
                        return new DryContactD();
                    }
                    else if (FieldExists("DryContact2RJsonMark", jObject))
                    {
                        return new DryContact2R();
                    }
                    else if (FieldExists("DryContactCurtainJsonMark", jObject))
                    {
                        return new DryContactCurtain();
                    }
                    else if (FieldExists("BusRCUJsonMark", jObject))
                    {
                        return new BusRCU();
                    }
                    else if (FieldExists("IOUJsonMark", jObject))
                    {
                        return new IOU();
                    }
                    else
                    {
                        return new DryContact();
                    }
                }
                else if (FieldExists("OneChannelIRSenderJsonMark", jObject))
                {
                    return new OneChannelIRSender();
                }
                else if (FieldExists("FourChannelIRSenderJsonMark", jObject))
                {
                    return new FourChannelIRSender();
                }
                else if (FieldExists("FHModuleJsonMark", jObject))
                {
                    return new FHModule();
                }
                else if (FieldExists("MusicJsonMark", jObject))
                {
                    return new Music();
                }                
                else if (FieldExists("RS232JsonMark", jObject))
                {
                    return new RS232();
                }
                else if (FieldExists("HVACJsonMark", jObject))
                {
                    return new HVAC();
                }
                else if (FieldExists("ResistanceTemperatureSensorJsonMark", jObject))
                {
                    return new ResistanceTemperatureSensor();
                }
                else if (FieldExists("MiniSensorJsonMark", jObject))
                {
                    return new MiniSensor();
                }
                else if (FieldExists("Sensor_12In1JsonMark", jObject)) {
                    return new Sensor_12In1();                
                }
                else if (FieldExists("Sensor_8In1JsonMark", jObject))
                {
                    return new Sensor_8In1();
                }
                else if (FieldExists("Sensor_7In1JsonMark", jObject))
                {
                    return new Sensor_7In1();
                }
                else if (FieldExists("Sensor_MSOUTJsonMark", jObject))
                {
                    return new Sensor_MSOUT();
                }
                else if (FieldExists("LogicJsonMark", jObject))
                {
                    return new Logic();
                }                
                else if (FieldExists("SecurityModuleJsonMark", jObject))
                {
                    return new SecurityModule();
                }            
              
                else
                {
                    // No recognised marker, so a plain DeviceBasic is returned and only its own
                    // properties are filled.
                    return new DeviceBasic();
                }
            }

            private bool FieldExists(string fieldName, JObject jObject)
            {
                return jObject[fieldName] != null;
            }
        }

        /// <summary>
        /// Base converter that separates choosing the concrete type (Create) from filling its
        /// values (Populate).
        /// </summary>
        public abstract class DeviceBasicConverterCreationConverter<T> : JsonConverter
        {
            protected abstract T Create(Type objectType, JObject jObject);

            public override bool CanConvert(Type objectType)
            {
                // Accepts T and any type derived from T, so declared types such as subclasses also
                // pass through Create.
                return typeof(T).IsAssignableFrom(objectType);
            }       
            public override object ReadJson(JsonReader Reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // Reads the whole current object into memory. A JSON token that is not an object
                // makes JObject.Load throw.
                JObject objTmp = JObject.Load(Reader);

                T target = Create(objectType, objTmp);

                // The original reader has already been consumed, so a new reader over the loaded
                // JObject feeds Populate, which sets the chosen instance's properties.
                serializer.Populate(objTmp.CreateReader(), target);
                return target;
            }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
               
            }
        }
    }
}
