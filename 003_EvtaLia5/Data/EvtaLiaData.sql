-- Device database of EvtaLia.5 (OledbHelper.DbDataConnString, EvtaLiaData.mdb): the user's devices and their pictures, IR codes, DALI data, serial numbers.
-- The program creates EvtaLiaData.mdb from this script when the file is missing. One statement per line, ending with ';'.
-- DeviceList: select * is read by position: 0 Index, 1 Address, 2 DeviceType, 3 Remark, 4 Model, 5 RequestAddress, 6 ResponseAddress, 7 PersonIndex
CREATE TABLE DeviceList ([Index] INTEGER PRIMARY KEY AUTOINCREMENT, Address TEXT, DeviceType INT, Remark TEXT, [Model] TEXT, RequestAddress TEXT DEFAULT '', ResponseAddress TEXT DEFAULT '', PersonIndex TEXT DEFAULT '', [Mode] INT DEFAULT 0);
-- BagLink: BagType 0 = named picture bag (Address = bag name), 1 = a device's picture list (Address = DeviceList.Index); FileDate 'yyyy-M-d'
CREATE TABLE BagLink (ID INTEGER PRIMARY KEY AUTOINCREMENT, Address TEXT, BagType INT, FileDate TEXT);
-- BagFileList.[Index] = BagLink.ID; ImagePic = the picture as text (PicInfo.ImgStr)
CREATE TABLE BagFileList ([Index] INT, [Mode] INT, ButtonMode INT, ButtonID INT, ImageIndex INT, ImagePic TEXT, Remark TEXT, [Width] INT, [Height] INT, ButtonModeStr TEXT, ButtonIDStr TEXT);
CREATE TABLE IrCodeList (DeviceIndex INT, IrType INT, IrID INT, IrRemark TEXT, IrCode TEXT);
CREATE TABLE ImageListForMPTLC (DeviceIndex INT, DIndex INT, WorkMode INT, ShowMode INT, Type INT, ButtonID INT, ImageName TEXT, [Width] INT, [Height] INT, ImagePic BLOB, ImageIndex INT, ImagePosition INT);
-- DALIAddressInfo.[Index] = DeviceList.Index; one row per DALI short address (see DALI.ReadFromDatabase)
CREATE TABLE DALIAddressInfo ([Index] INT, Address INT, IsExsit INT, Failure INT, LightType INT, PhysicalMin INT, MinLevel INT, MaxLevel INT, PowerOnLevel INT, FailureLevel INT, [Percent] INT, GroupInclude TEXT, ScenePercent TEXT, SceneColorTemperature TEXT);
-- MACList: serial numbers written by FrmSequence; [Time] 'yyyy/M/d  H:m'
CREATE TABLE MACList (MAC DECIMAL, [Hex] TEXT, [Address] TEXT, [Time] TEXT, [Remark] TEXT, [Model] TEXT);
