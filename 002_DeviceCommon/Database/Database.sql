-- Reference database of DeviceCommon (CommonUserControl.DataModule.DefaultDbPath = <program folder>\Database\Database.mdb;
-- CommonHelper.mstrCurPathIR points at the same file). DataModule creates Database.mdb from this script when the file is missing.
-- One statement per line, ending with ';'. Columns are the properties the code maps with ToDataList<T>().
-- Device types are taken from the device-type lists in the code; model names, descriptions and mode names that the code
-- does not pin are this project's own wording. IR codes are made-up sample data.

-- DeviceTypeList: DeviceType, Model, ModelEng, DescribeInChn, DescribeInEng, MaxValue (channels/buttons), SupportUpgrade, DeviceCatalog
CREATE TABLE defDeviceType (DeviceType INTEGER PRIMARY KEY, Model TEXT, ModelEng TEXT, DescribeInChn TEXT, DescribeInEng TEXT, MaxValue INTEGER, SupportUpgrade BOOLEAN, DeviceCatalog TEXT);
INSERT INTO defDeviceType VALUES (1, 'RENVETO-DIMMER4', 'RENVETO-DIMMER4', '4路调光模块', '4-channel dimmer', 4, 1, 'Dimmer');
INSERT INTO defDeviceType VALUES (10, 'RENVETO-DMX48', 'RENVETO-DMX48', 'DMX模块', 'DMX module', 48, 1, 'DMX');
INSERT INTO defDeviceType VALUES (40, 'RENVETO-DALI16', 'RENVETO-DALI16', 'DALI调光模块', 'DALI dimmer', 16, 1, 'Dimmer');
INSERT INTO defDeviceType VALUES (84, 'RENVETO-DLP', 'RENVETO-DLP', 'DLP面板', 'DLP panel', 8, 1, 'Panel');
INSERT INTO defDeviceType VALUES (106, 'RENVETO-HVAC', 'RENVETO-HVAC', '暖通模块', 'HVAC module', 1, 1, 'HVAC');
INSERT INTO defDeviceType VALUES (116, 'RENVETO-IO4', 'RENVETO-IO4', 'I/O模块', 'I/O module', 4, 1, 'DryContact');
INSERT INTO defDeviceType VALUES (182, 'RENVETO-ENVIRO', 'RENVETO-ENVIRO', '彩色触摸屏', 'Color touch panel', 60, 1, 'Panel');
INSERT INTO defDeviceType VALUES (210, 'RENVETO-FH4', 'RENVETO-FH4', '地热模块', 'Floor heating module', 4, 1, 'Heating');
INSERT INTO defDeviceType VALUES (216, 'RENVETO-PANEL4', 'RENVETO-PANEL4', '4键面板', '4-button panel', 4, 1, 'Panel');
INSERT INTO defDeviceType VALUES (308, 'RENVETO-12IN1', 'RENVETO-12IN1', '12合1传感器', '12-in-1 sensor', 1, 1, 'Sensor');
INSERT INTO defDeviceType VALUES (700, 'RENVETO-CURTAIN2', 'RENVETO-CURTAIN2', '窗帘模块', 'Curtain module', 2, 1, 'Curtain');
INSERT INTO defDeviceType VALUES (1007, 'RENVETO-RS232', 'RENVETO-RS232', 'RS232模块', 'RS232 module', 1, 1, 'Control');
INSERT INTO defDeviceType VALUES (1052, 'RENVETO-IOU', 'RENVETO-IOU', 'I/O模块', 'I/O module', 12, 1, 'DryContact');
INSERT INTO defDeviceType VALUES (2162, 'RENVETO-METAL', 'RENVETO-METAL', '金属多功能面板', 'Metal multi-function panel', 4, 1, 'Panel');
INSERT INTO defDeviceType VALUES (3046, 'RENVETO-SECURITY', 'RENVETO-SECURITY', '安防模块', 'Security module', 8, 1, 'Control');
INSERT INTO defDeviceType VALUES (3501, 'RENVETO-BUS_RCU485', 'RENVETO-BUS_RCU485', 'RCU总线遥控', 'Bus RCU', 22, 1, 'DryContact');
INSERT INTO defDeviceType VALUES (3801, 'RENVETO-HVAC-08X0.5-1-16A', 'RENVETO-HVAC-08X0.5-1-16A', '暖通模块', 'HVAC module', 1, 1, 'HVAC');
INSERT INTO defDeviceType VALUES (65001, 'RENVETO-RELAY4', 'RENVETO-RELAY4', '4路继电器模块', '4-channel relay', 4, 1, 'Relay');

-- DryContactMode: ID, NoteInChn, NoteInEng (DisplayKeyModesAccordinglyDeviceType indexes rows 0..12)
CREATE TABLE DryMode (ID INTEGER PRIMARY KEY, NoteInChn TEXT, NoteInEng TEXT);
INSERT INTO DryMode VALUES (0, '开关（开关延时）', 'Switch (on/off delay)');
INSERT INTO DryMode VALUES (1, '单开', 'Single on');
INSERT INTO DryMode VALUES (2, '单关', 'Single off');
INSERT INTO DryMode VALUES (3, '开关', 'On/off');
INSERT INTO DryMode VALUES (4, '多目标开', 'Multi-target on');
INSERT INTO DryMode VALUES (5, '多目标关', 'Multi-target off');
INSERT INTO DryMode VALUES (6, '多目标开关', 'Multi-target on/off');
INSERT INTO DryMode VALUES (7, '多目标组合', 'Multi-target combination');
INSERT INTO DryMode VALUES (8, '组合', 'Combination');
INSERT INTO DryMode VALUES (9, '开关分别组合', 'Separate on/off combination');
INSERT INTO DryMode VALUES (10, '温度', 'Temperature');
INSERT INTO DryMode VALUES (11, '延时开关', 'Delayed switch');
INSERT INTO DryMode VALUES (12, '单击双击', 'Single/double click');

-- IRDeviceTable: ID, Remark
CREATE TABLE tblRemoteDevice (ID INTEGER PRIMARY KEY, Remark TEXT);
INSERT INTO tblRemoteDevice VALUES (1, 'TV');
INSERT INTO tblRemoteDevice VALUES (2, 'Air conditioner');
INSERT INTO tblRemoteDevice VALUES (3, 'DVD');

-- IRCodeTable: ID, RemoteDeviceID, Remark, Code, HexCode, QtyPack
CREATE TABLE tblRemoteCode (ID INTEGER PRIMARY KEY, RemoteDeviceID INTEGER, Remark TEXT, Code TEXT, HexCode TEXT, QtyPack TEXT);
INSERT INTO tblRemoteCode VALUES (1, 1, 'Power', '1 2 3 4', '01020304', '1');
INSERT INTO tblRemoteCode VALUES (2, 1, 'Volume up', '5 6 7 8', '05060708', '1');
INSERT INTO tblRemoteCode VALUES (3, 2, 'Power', '9 10 11 12', '090A0B0C', '1');
INSERT INTO tblRemoteCode VALUES (4, 3, 'Play', '13 14 15 16', '0D0E0F10', '1');

-- IRDeviceLibraryTable: ID, DIndex, Remark, ModelName ("name{count,index,index,...}", the indices are dbNewICode.DIndex), RemarkEng
CREATE TABLE dbNewIBrand (ID INTEGER PRIMARY KEY, DIndex INTEGER, Remark TEXT, ModelName TEXT, RemarkEng TEXT);
INSERT INTO dbNewIBrand VALUES (1, 1, '电视', 'TV-A{2,1,2}', 'TV');
INSERT INTO dbNewIBrand VALUES (2, 1, '空调', 'AC-A{3,1,2,3}', 'Air conditioner');

-- IRDeviceLibraryCodeTable: ID (dbNewIBrand.ID), DIndex, Codes
CREATE TABLE dbNewICode (ID INTEGER, DIndex INTEGER, Codes TEXT, PRIMARY KEY (ID, DIndex));
INSERT INTO dbNewICode VALUES (1, 1, '0102030405');
INSERT INTO dbNewICode VALUES (1, 2, '0607080910');
INSERT INTO dbNewICode VALUES (2, 1, '1112131415');
INSERT INTO dbNewICode VALUES (2, 2, '1617181920');
INSERT INTO dbNewICode VALUES (2, 3, '2122232425');

-- MusicModule.KNXInfo: ID, NoteInEng, NoteInChn, Length, DataType
CREATE TABLE delAudioEIBObj (ID INTEGER PRIMARY KEY, NoteInEng TEXT, NoteInChn TEXT, Length TEXT, DataType TEXT);
INSERT INTO delAudioEIBObj VALUES (1, 'Play/Pause', '播放/暂停', '1 bit', 'DPT 1.001');
INSERT INTO delAudioEIBObj VALUES (2, 'Next song', '下一曲', '1 bit', 'DPT 1.001');
INSERT INTO delAudioEIBObj VALUES (3, 'Previous song', '上一曲', '1 bit', 'DPT 1.001');
INSERT INTO delAudioEIBObj VALUES (4, 'Volume', '音量', '1 byte', 'DPT 5.001');
