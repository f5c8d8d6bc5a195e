/*
 * Reads and writes the full configuration of a multi-sensor device over HDLUDP, keeping it in
 * fields inherited from SensorBasic plus a collection of two tamper (anti-demolition) dry
 * contacts. ReadDeviceConfig walks the requested page, sending one request per setting group,
 * copying reply bytes into fields and clearing that group's dirty flag. SaveDeviceConfig builds
 * the reverse frames and sends a group only when the page is 0 or its flag is set. Most failed
 * exchanges end either method with false at once. ReadSensor_MSOUTDefaulConfig reuses the read
 * path with isReadDefaultConfig raised so fixed defaults replace selected reply values, and
 * tamper-contact property changes bubble up through NotifyPropertyChanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;

namespace DeviceCommon
{
	/// <summary>
	/// Device model serialized with Newtonsoft; its wire data lives in inherited fields and the
	/// myAntiDemolition list, and progress is reported through OnProcess with values up to 100.
	/// </summary>
	[Serializable]
	public class Sensor_MSOUT : SensorBasic
	{
		[JsonProperty]
		public bool isHasLEDWorkState = true;

		/// <summary>
		/// Tamper contacts; ReadDeviceConfig clears and refills it with two entries (DryContactID 1
		/// and 2), and each added item gets its PropertyChanged hooked by the constructor's
		/// handler.
		/// </summary>
		public ObservableCollection<AntiDemolition> myAntiDemolition = new ObservableCollection<AntiDemolition>();

		/// <summary>
		/// Type marker written to JSON even though private; the read-only property below exposes
		/// it.
		/// </summary>
		[JsonProperty]
		private string _Sensor_MSOUTJsonMark = "Sensor_MSOUT";

		public string Sensor_MSOUTJsonMark
		{
			get
			{
				return this._Sensor_MSOUTJsonMark;
			}
		}

		/// <summary>
		/// The subscription has to exist before any item is added, or added contacts would not
		/// forward their changes.
		/// </summary>
		public Sensor_MSOUT()
		{
			this.myAntiDemolition.CollectionChanged += new NotifyCollectionChangedEventHandler(this.myAntiDemolition_CollectionChanged);
		}

		/// <summary>
		/// Only Add is handled: each new AntiDemolition gets its PropertyChanged routed to
		/// Sensor_MSOUT_PropertyChanged; other collection actions do nothing here.
		/// </summary>
		private void myAntiDemolition_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object item in e.NewItems)
				{
					if (item != null && item is AntiDemolition)
					{
						(item as AntiDemolition).PropertyChanged += new AntiDemolition.PropertyChangeDelegate(this.Sensor_MSOUT_PropertyChanged);
					}
				}
			}
		}

		/// <summary>
		/// Re-raises a contact's change as this device's, prefixing the property name, e.g.
		/// "Enable" becomes "myAntiDemolition_Enable", so listeners can tell contact changes from
		/// device fields.
		/// </summary>
		private void Sensor_MSOUT_PropertyChanged(object objDev, object objProperty, string propertyname)
		{
			base.NotifyPropertyChanged(objDev, objProperty, "myAntiDemolition_" + propertyname);
		}

		/// <summary>
		/// Loads every page with isReadDefaultConfig set so the read overwrites indicator,
		/// sensor-enable, sensitivity, logic limits and target types with fixed defaults. The flag
		/// is reset after the catch, so it is cleared even when the read throws; the bool result of
		/// ReadDeviceConfig is discarded.
		/// </summary>
		public void ReadSensor_MSOUTDefaulConfig()
		{
			try
			{
				this.isReadDefaultConfig = true;
				this.ReadDeviceConfig(0);
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.ToString());
			}
			this.isReadDefaultConfig = false;
		}

		/// <summary>
		/// PageIndex selects what is read: 0 reads all groups, 1 the indicator and sensor settings,
		/// 2 the logic blocks and their targets, 3 the security sensors and tamper contacts; any
		/// other value skips all of them and only reaches ReadDeviceRemarkAddSetReadPages. Returns
		/// false as soon as the base read or a request fails, leaving groups read earlier already
		/// updated.
		/// </summary>
		public override bool ReadDeviceConfig(byte PageIndex)
		{
			// array doubles as request payload and, after a successful AddBufToSndList, as the
			// reply buffer, which is why it is reset to null or to a fresh request before every
			// call.
			byte[] array = null;
			if (!base.ReadDeviceConfig(PageIndex))
			{
				return false;
			}
			this.OnProcess(1);
			if (PageIndex == 0 || PageIndex == 1)
			{
				// Reply offsets 27 and 28 hold the two indicator switches; in default mode both
				// are forced to 1 after being read.
				if (HDLUDP.AddBufToSndList(ref array, 56126, this.SubnetID, this.DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.WorkingIndicatorEnable = array[27];
					this.WaveIndicatorEnable = array[28];
					if (this.isReadDefaultConfig)
					{
						this.WorkingIndicatorEnable = 1;
						this.WaveIndicatorEnable = 1;
					}
					// Clearing the dirty flag marks the freshly read values as in sync, so a later
					// save with a nonzero page does not resend them.
					this.isSensorIndicator = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				else
				{
					return false;
				}
				this.OnProcess(2);
				array = null;
				// Nine consecutive reply bytes from offset 26 are the per-sensor enable switches,
				// in the same order SaveDeviceConfig packs them into its nine-byte frame.
				if (HDLUDP.AddBufToSndList(ref array, 5660, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.TemperatureSensorEnable = array[26];
					this.LuxSensorEnable = array[27];
					this.HumiditySensorEnable = array[28];
					this.WaveSensorEnable = array[29];
					this.DryContact1SensorEnable = array[30];
					this.DryContact2SensorEnable = array[31];
					this.UV1SensorEnable = array[32];
					this.UV2SensorEnable = array[33];
					this.LogicSensorEnable = array[34];
					if (this.isReadDefaultConfig)
					{
						this.TemperatureSensorEnable = 1;
						this.LuxSensorEnable = 1;
						this.HumiditySensorEnable = 1;
						this.WaveSensorEnable = 1;
						this.DryContact1SensorEnable = 1;
						this.DryContact2SensorEnable = 1;
						this.UV1SensorEnable = 1;
						this.UV2SensorEnable = 1;
						this.LogicSensorEnable = 1;
					}
					this.isSaveSensorEnable = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				else
				{
					return false;
				}
				this.OnProcess(3);
				array = null;
				// Compensation values come from offsets 26 to 28 and sensitivity from 39; default
				// mode sets sensitivity to 80.
				if (HDLUDP.AddBufToSndList(ref array, 5632, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.TemperatureCompensation = array[26];
					this.LuxCompensation = array[27];
					this.HumidityCompensation = array[28];
					this.WaveSensitivity = array[39];
					if (this.isReadDefaultConfig)
					{
						this.WaveSensitivity = 80;
					}
					this.isSaveSensorCompensationOrSensitivity = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				else
				{
					return false;
				}
				this.OnProcess(4);
				array = null;
				if (HDLUDP.AddBufToSndList(ref array, 5664, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.SimulateStatus = array[26];
					// Simulation enables are taken from the reply only when SimulateStatus is 1,
					// otherwise forced to 0; the simulated values themselves are read either way.
					if (this.SimulateStatus == 1)
					{
						this.TemperatureSimulateEnable = array[27];
						this.LuxSimulateEnable = array[28];
						this.HumiditySimulateEnable = array[29];
						this.WaveSimulateEnable = array[30];
					}
					else
					{
						this.TemperatureSimulateEnable = 0;
						this.LuxSimulateEnable = 0;
						this.HumiditySimulateEnable = 0;
						this.WaveSimulateEnable = 0;
					}
					this.TemperatureSimulateValue = array[33];
					// Lux is big-endian across two bytes: bytes 0x07 and 0xD0 give 7 * 256 + 208 =
					// 2000.
					this.LuxSimulateValue = (int)array[34] * 256 + (int)array[35];
					this.HumiditySimulateValue = array[36];
					this.WaveSimulateValue = array[39];
					this.isSaveSimulate = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				else
				{
					return false;
				}
				this.OnProcess(5);
			}
			this.OnProcess(10);
			if (PageIndex == 0 || PageIndex == 2)
			{
				array = null;
				if (HDLUDP.AddBufToSndList(ref array, 5656, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					// Two per-logic tables sized MaxLogicCount: array2 holds the enable bytes from
					// this reply, array3 the power-on recovery bytes from the next one; both are
					// indexed by logic number minus one.
					byte[] array2 = new byte[this.MaxLogicCount];
					byte[] array3 = new byte[this.MaxLogicCount];
					Array.Copy(array, 26, array2, 0, (int)this.MaxLogicCount);
					this.isSaveLogicEnable = false;
					CommonFunction.TimeBetwnNext(10, this);
					array = null;
					// The second reply carries the recovery bytes from offset 26 followed by the
					// power-on delay; with MaxLogicCount 24 the recovery bytes span 26 to 49 and
					// the delay sits at 25 + 24 + 1 = 50.
					if (HDLUDP.AddBufToSndList(ref array, 5681, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
					{
						Array.Copy(array, 26, array3, 0, array3.Length);
						this.SensorPowerOnDelay = array[(int)(25 + this.MaxLogicCount) + 1];
						this.isSaveLogicPowerOnRecovery = false;
						CommonFunction.TimeBetwnNext(10, this);
					}
					else
					{
						return false;
					}
					// Logic numbers run from 1 to MaxLogicCount. Each pass updates an existing
					// list entry with the same LoopID in place or builds a new one, which is
					// appended only at the end of the pass, so a failed read never adds a
					// half-read new entry.
					for (byte b = 1; b <= this.MaxLogicCount; b += 1)
					{
						bool flag = true;
						SensorBasic.SensorLogic sensorLogic = null;
						// flag stays true only for a newly created entry, telling the end of the
						// pass to add it to mySensorLogicList.
						if (Enumerable.Count<SensorBasic.SensorLogic>(Enumerable.Where<SensorBasic.SensorLogic>(this.mySensorLogicList, (SensorBasic.SensorLogic p) => p.LoopID == (int)b)) > 0)
						{
							sensorLogic = Enumerable.FirstOrDefault<SensorBasic.SensorLogic>(Enumerable.Where<SensorBasic.SensorLogic>(this.mySensorLogicList, (SensorBasic.SensorLogic p) => p.LoopID == (int)b));
							flag = false;
						}
						else
						{
							sensorLogic = new SensorBasic.SensorLogic(this.DeviceGuid);
							sensorLogic.LoopID = (int)b;
						}
						sensorLogic.PowerONRecovery = array3[(int)(b - 1)];
						if (this.isReadDefaultConfig)
						{
							sensorLogic.PowerONRecovery = 1;
						}
						sensorLogic.FunctionEnable = array2[(int)(b - 1)];
						// Each per-logic request sends the logic number as its single payload
						// byte; the reply's name occupies 20 bytes from offset 27.
						array = new byte[1];
						array[0] = b;
						if (HDLUDP.AddBufToSndList(ref array, 5638, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, b))
						{
							byte[] array4 = new byte[20];
							for (int i = 0; i < 20; i++)
							{
								array4[i] = array[27 + i];
							}
							sensorLogic.Name = CommonFunction.Byte2String(array4);
							sensorLogic.isSaveName = false;
							CommonFunction.TimeBetwnNext(10, this);
						}
						else
						{
							return false;
						}
						// Conditions and targets are fetched only for enabled logic, or for every
						// logic in default mode; disabled logic takes the fixed values in the else
						// branch instead.
						if (sensorLogic.FunctionEnable == 1 || this.isReadDefaultConfig)
						{
							array = new byte[1];
							array[0] = b;
							if (HDLUDP.AddBufToSndList(ref array, 5646, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, b))
							{
								sensorLogic.LogicRelation = array[27];
								// The two-byte condition mask and both delays are big-endian; e.g.
								// bytes 1 and 0 at offsets 28 and 29 give a mask of 256.
								int num = (int)array[28] * 256 + (int)array[29];
								sensorLogic.LogicConditionEnable = num;
								sensorLogic.TureDelayTime = (int)array[30] * 256 + (int)array[31];
								sensorLogic.FalseDelayTime = (int)array[32] * 256 + (int)array[33];
								sensorLogic.TemperatureLowLimit = array[34];
								sensorLogic.TemperatureHighLimit = array[35];
								sensorLogic.LuxLowLimit = (int)array[36] * 256 + (int)array[37];
								sensorLogic.LuxHighLimit = (int)array[38] * 256 + (int)array[39];
								sensorLogic.HumidityLowLimit = array[40];
								sensorLogic.HumidityHighLimit = array[41];
								sensorLogic.DryContact1SesnroCondition = array[47];
								sensorLogic.DryContact2SesnroCondition = array[48];
								sensorLogic.myLogicUVInfo1.ID = array[49];
								// UV IDs are kept within 201 to 248; an out-of-range first ID
								// becomes 201 and an out-of-range second ID 202.
								if (sensorLogic.myLogicUVInfo1.ID < 201 || sensorLogic.myLogicUVInfo1.ID > 248)
								{
									sensorLogic.myLogicUVInfo1.ID = 201;
								}
								sensorLogic.myLogicUVInfo1.Condition = array[50];
								sensorLogic.myLogicUVInfo2.ID = array[51];
								if (sensorLogic.myLogicUVInfo2.ID < 201 || sensorLogic.myLogicUVInfo2.ID > 248)
								{
									sensorLogic.myLogicUVInfo2.ID = 202;
								}
								// The two UV IDs must differ: a duplicate second ID becomes first
								// + 1, except when the first is 248, where it becomes 247. Both
								// 201 gives 201 and 202; both 248 gives 248 and 247.
								if (sensorLogic.myLogicUVInfo2.ID == sensorLogic.myLogicUVInfo1.ID)
								{
									if (sensorLogic.myLogicUVInfo1.ID <= 247)
									{
										sensorLogic.myLogicUVInfo2.ID = (byte)(sensorLogic.myLogicUVInfo1.ID + 1);
									}
									else
									{
										sensorLogic.myLogicUVInfo2.ID = 247;
									}
								}
								sensorLogic.myLogicUVInfo2.Condition = array[52];
								sensorLogic.LogicConditionNumber = array[53];
								sensorLogic.LogicConditionStatus = array[54];
								sensorLogic.WaveSesnroCondition = array[55];
								// Default mode replaces limits with 60/60, 40/40 and 2000/2000 and
								// sets the condition number to 1, the same values used for
								// disabled logic below.
								if (this.isReadDefaultConfig)
								{
									sensorLogic.TemperatureLowLimit = 60;
									sensorLogic.TemperatureHighLimit = 60;
									sensorLogic.HumidityLowLimit = 40;
									sensorLogic.HumidityHighLimit = 40;
									sensorLogic.LuxLowLimit = 2000;
									sensorLogic.LuxHighLimit = 2000;
									sensorLogic.LogicConditionNumber = 1;
								}
								sensorLogic.isSaveLogicLogicConfig = false;
								CommonFunction.TimeBetwnNext(10, this);
								// Remarks for both chosen UV IDs are read before targets; a
								// failure of either aborts the whole read.
								if (!this.ReadLogicUVRemark(sensorLogic.myLogicUVInfo1.ID, true))
								{
									return false;
								}
								if (!this.ReadLogicUVRemark(sensorLogic.myLogicUVInfo2.ID, true))
								{
									return false;
								}
								// True targets are rebuilt from scratch: MaxTargetCount requests,
								// each sending the logic number and the target number, both
								// one-based.
								sensorLogic.TrueTarget.Clear();
								for (byte b2 = 1; b2 <= this.MaxTargetCount; b2 += 1)
								{
									array = new byte[2];
									array[0] = b;
									array[1] = b2;
									if (HDLUDP.AddBufToSndList(ref array, 5650, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, array[0], array[1]))
									{
										ControlTargets controlTargets = new ControlTargets(this.DeviceGuid, sensorLogic.FunctionGuid);
										controlTargets.ID = b2;
										controlTargets.isNeedChangeType = true;
										if (this.isReadDefaultConfig)
										{
											controlTargets.Type = 0;
										}
										else
										{
											// Target types arrive in the device's coding and are
											// converted by ChangeTypeAsPanelType; isNeedChangeType
											// tells the save path to convert back with
											// GetValueAfterChangeType. In default mode the type is
											// 0, which a page-0 save skips.
											controlTargets.Type = ControlTargets.ChangeTypeAsPanelType(array[28]);
										}
										controlTargets.SetSubnetIDAndDeviceID(array[29], array[30], this);
										controlTargets.Param1 = array[31];
										controlTargets.Param2 = array[32];
										controlTargets.Param3 = array[33];
										controlTargets.Param4 = array[34];
										controlTargets.isSaveTargets = false;
										sensorLogic.TrueTarget.Add(controlTargets);
										CommonFunction.TimeBetwnNext(10, this);
									}
									else
									{
										return false;
									}
								}
								sensorLogic.FalseTarget.Clear();
								for (byte b3 = 1; b3 <= this.MaxTargetCount; b3 += 1)
								{
									array = new byte[2];
									// False targets share the true-target request but address the
									// logic as number plus MaxLogicCount; with MaxLogicCount 24,
									// logic 3's false targets are read as block 27. The save path
									// uses the same offset.
									array[0] = (byte)(b + this.MaxLogicCount);
									array[1] = b3;
									if (HDLUDP.AddBufToSndList(ref array, 5650, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, array[0], array[1]))
									{
										ControlTargets controlTargets2 = new ControlTargets(this.DeviceGuid, sensorLogic.FunctionGuid);
										controlTargets2.ID = b3;
										controlTargets2.isNeedChangeType = true;
										if (this.isReadDefaultConfig)
										{
											controlTargets2.Type = 0;
										}
										else
										{
											controlTargets2.Type = ControlTargets.ChangeTypeAsPanelType(array[28]);
										}
										controlTargets2.SetSubnetIDAndDeviceID(array[29], array[30], this);
										controlTargets2.Param1 = array[31];
										controlTargets2.Param2 = array[32];
										controlTargets2.Param3 = array[33];
										controlTargets2.Param4 = array[34];
										controlTargets2.isSaveTargets = false;
										sensorLogic.FalseTarget.Add(controlTargets2);
										CommonFunction.TimeBetwnNext(10, this);
									}
									else
									{
										return false;
									}
								}
							}
							else
							{
								return false;
							}
						}
						else
						{
							// Disabled logic keeps no targets and gets default limits and UV IDs
							// 201/202, without any request for its conditions.
							sensorLogic.TrueTarget.Clear();
							sensorLogic.FalseTarget.Clear();
							sensorLogic.LogicRelation = 0;
							sensorLogic.TemperatureLowLimit = 60;
							sensorLogic.TemperatureHighLimit = 60;
							sensorLogic.HumidityLowLimit = 40;
							sensorLogic.HumidityHighLimit = 40;
							sensorLogic.LuxLowLimit = 2000;
							sensorLogic.LuxHighLimit = 2000;
							sensorLogic.LogicConditionNumber = 1;
							sensorLogic.myLogicUVInfo1.ID = 201;
							sensorLogic.myLogicUVInfo2.ID = 202;
						}
						if (flag)
						{
							this.mySensorLogicList.Add(sensorLogic);
						}
						// Progress moves from 11 up to 10 + MaxLogicCount as logic blocks
						// complete.
						this.OnProcess((int)(10 + b));
					}
				}
				else
				{
					return false;
				}
			}
			this.OnProcess(35);
			if (PageIndex == 0 || PageIndex == 3)
			{
				// Three security sensor slots are rebuilt each read; each needs a remark request
				// and a settings request, and a slot is added only after both succeed.
				this.mySensorSecuritySetting.Clear();
				array = new byte[1];
				for (byte b4 = 1; b4 <= 3; b4 += 1)
				{
					array = new byte[] { b4 };
					PanelAC.SensorInfo sensorInfo = new PanelAC.SensorInfo(this.ProjectGuid);
					sensorInfo.ID = b4;
					if (HDLUDP.AddBufToSndList(ref array, 5668, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, b4))
					{
						byte[] array5 = new byte[20];
						Array.Copy(array, 27, array5, 0, array5.Length);
						sensorInfo.Remark = CommonFunction.Byte2String(array5);
						sensorInfo.isSaveRemark = false;
						CommonFunction.TimeBetwnNext(10, this);
					}
					else
					{
						return false;
					}
					array = new byte[] { b4 };
					if (HDLUDP.AddBufToSndList(ref array, 5672, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, b4))
					{
						// Settings reply: enable at 27, target subnet and device at 28 and 29,
						// channel at 30.
						sensorInfo.Enable = array[27];
						byte subnetID = array[28];
						byte deviceID = array[29];
						sensorInfo.ChannelID = array[30];
						sensorInfo.SetSubnetIDAndDeviceIDManual(subnetID, deviceID);
						sensorInfo.isSaveSensorInfo = false;
						CommonFunction.TimeBetwnNext(10, this);
					}
					else
					{
						return false;
					}
					this.mySensorSecuritySetting.Add(sensorInfo);
					this.OnProcess(50);
				}
			}
			if (PageIndex == 0 || PageIndex == 3)
			{
				// Both tamper contacts are recreated with new Guids and read one by one; adding
				// them to the observable collection hooks their change notifications. Alarm
				// targets are read only after both contacts exist, because
				// ReadmyAntiDemolitionAlarmTarget walks this collection.
				this.myAntiDemolition.Clear();
				for (byte b5 = 1; b5 <= 2; b5 += 1)
				{
					AntiDemolition antiDemolition = new AntiDemolition();
					antiDemolition.AntiDemolitionGuid = Guid.NewGuid();
					antiDemolition.DryContactID = b5;
					if (!antiDemolition.ReadDryContactTamperSetupInformation(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this))
					{
						return false;
					}
					// intMaxValue scales this progress step for contacts 1 and 2.
					this.OnProcess(60 + 10 * (int)b5 / intMaxValue);
					this.myAntiDemolition.Add(antiDemolition);
				}
				if (!this.ReadmyAntiDemolitionAlarmTarget())
				{
					return false;
				}
			}
			// Runs for every page value, including ones that matched no group above.
			if (!this.ReadDeviceRemarkAddSetReadPages(PageIndex, false))
			{
				return false;
			}
			this.OnProcess(100);
			return true;
		}

		/// <summary>
		/// For each tamper contact, clears and rereads eight alarm targets, addressing contact and
		/// target with zero-based indices (DryContactID 1, target 1 are sent as 0, 0). Returns
		/// false on the first failed request; an exception is written to Debug output and the
		/// method then returns true.
		/// </summary>
		public bool ReadmyAntiDemolitionAlarmTarget()
		{
			try
			{
				int num = this.myAntiDemolition.Count - 1;
				for (int i = 0; i <= num; i++)
				{
					this.myAntiDemolition[i].AlarmTarget.Clear();
					for (byte b = 1; b <= 8; b += 1)
					{
						byte[] array = new byte[2];
						array[0] = (byte)(this.myAntiDemolition[i].DryContactID - 1);
						array[1] = (byte)(b - 1);
						if (HDLUDP.AddBufToSndList(ref array, 4968, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, array[0], array[1]))
						{
							ControlTargets controlTargets = new ControlTargets(this.DeviceGuid, this.myAntiDemolition[i].AntiDemolitionGuid);
							controlTargets.ID = b;
							// Unlike logic targets, the type is stored as received and
							// isNeedChangeType is not set here.
							controlTargets.Type = array[27];
							byte subnetID = array[28];
							byte deviceID = array[29];
							controlTargets.SetSubnetIDAndDeviceID(subnetID, deviceID, this);
							controlTargets.Param1 = array[30];
							controlTargets.Param2 = array[31];
							controlTargets.Param3 = array[32];
							controlTargets.Param4 = array[33];
							controlTargets.isSaveTargets = false;
							this.myAntiDemolition[i].AlarmTarget.Add(controlTargets);
							CommonFunction.TimeBetwnNext(20, this);
						}
						else
						{
							return false;
						}
					}
					// Progress is 70 for the first contact and 71 for the second.
					this.OnProcess(70 + i);
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.ToString());
			}
			return true;
		}

		/// <summary>
		/// Writes alarm targets for all contacts: page 0 considers every target, other pages only
		/// those flagged isSaveTargets. On page 0 a target of type 0 or 255 is not sent, only
		/// unflagged. Indices go out zero-based, matching the read.
		/// </summary>
		public bool SavemyAntiDemolitionAlarmTarget(byte PageIndex)
		{
			int num = this.myAntiDemolition.Count - 1;
			int num2 = 0;
			while (num2 <= num)
			{
				foreach (ControlTargets current in this.myAntiDemolition[num2].AlarmTarget)
				{
					if (PageIndex == 0 || current.isSaveTargets)
					{
						if (PageIndex == 0 && (current.Type == 0 || current.Type == 255))
						{
							current.isSaveTargets = false;
						}
						else
						{
							byte[] array = new byte[9];
							array[0] = (byte)(this.myAntiDemolition[num2].DryContactID - 1);
							// ID is one-based in memory; ID 1 is sent as 0.
							array[1] = byte.Parse((current.ID - 1).ToString());
							array[2] = current.Type;
							if (current.isNeedChangeType)
							{
								array[2] = ControlTargets.GetValueAfterChangeType(current.Type);
							}
							array[3] = current.SubnetID;
							array[4] = current.DeviceID;
							array[5] = current.Param1;
							array[6] = current.Param2;
							array[7] = current.Param3;
							array[8] = current.Param4;
							if (!HDLUDP.AddBufToSndList(ref array, 4970, this.SubnetID, this.DeviceID, false, true, true, true, this.DeviceIP, this))
							{
								return false;
							}
							CommonFunction.TimeBetwnNext(20, this);
						}
					}
				}
				num2++;
			}
			return true;
		}

		/// <summary>
		/// Mirror of ReadDeviceConfig, but PageIndex only distinguishes 0 (send everything) from
		/// any other value (send groups whose dirty flag is set); the page number does not pick
		/// groups.
		/// </summary>
		public override bool SaveDeviceConfig(byte PageIndex)
		{
			byte[] array = null;
			if (!base.SaveDeviceConfig(PageIndex))
			{
				return false;
			}
			this.OnProcess(1);
			if (PageIndex == 0 || this.isSensorIndicator)
			{
				// Indicator frame: a fixed first byte of 2, then the two switch values.
				array = new byte[]
				{
					2,
					this.WorkingIndicatorEnable,
					this.WaveIndicatorEnable
				};
				if (HDLUDP.AddBufToSndList(ref array, 56124, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.isSensorIndicator = false;
					CommonFunction.TimeBetwnNext(20, this);
				}
				else
				{
					return false;
				}
			}
			this.OnProcess(2);
			if (PageIndex == 0 || this.isSaveSensorEnable)
			{
				array = new byte[9];
				array[0] = this.TemperatureSensorEnable;
				array[1] = this.LuxSensorEnable;
				array[2] = this.HumiditySensorEnable;
				array[3] = this.WaveSensorEnable;
				array[4] = this.DryContact1SensorEnable;
				array[5] = this.DryContact2SensorEnable;
				array[6] = this.UV1SensorEnable;
				array[7] = this.UV2SensorEnable;
				array[8] = this.LogicSensorEnable;
				if (HDLUDP.AddBufToSndList(ref array, 5662, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.isSaveSensorEnable = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				else
				{
					return false;
				}
			}
			this.OnProcess(5);
			if (PageIndex == 0 || this.isSaveSensorCompensationOrSensitivity)
			{
				// Only bytes 0 to 2 and 13 are filled; the rest of the 14-byte frame stays zero.
				array = new byte[14];
				array[0] = this.TemperatureCompensation;
				array[1] = this.LuxCompensation;
				array[2] = this.HumidityCompensation;
				array[13] = this.WaveSensitivity;
				if (HDLUDP.AddBufToSndList(ref array, 5634, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.isSaveSensorCompensationOrSensitivity = false;
					CommonFunction.TimeBetwnNext(20, this);
				}
				else
				{
					return false;
				}
			}
			this.OnProcess(6);
			if (PageIndex == 0 || this.isSaveSimulate)
			{
				// Simulation frame follows the read layout shifted down by 26: lux at 8 and 9
				// big-endian, e.g. 2000 becomes 7 and 208; a lux value above 65535 makes
				// Convert.ToByte throw OverflowException.
				array = new byte[16];
				array[0] = this.SimulateStatus;
				array[1] = this.TemperatureSimulateEnable;
				array[2] = this.LuxSimulateEnable;
				array[3] = this.HumiditySimulateEnable;
				array[4] = this.WaveSimulateEnable;
				array[7] = this.TemperatureSimulateValue;
				array[8] = Convert.ToByte(this.LuxSimulateValue / 256);
				array[9] = Convert.ToByte(this.LuxSimulateValue % 256);
				array[10] = this.HumiditySimulateValue;
				array[13] = this.WaveSimulateValue;
				if (HDLUDP.AddBufToSndList(ref array, 5666, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.isSaveSimulate = false;
					CommonFunction.TimeBetwnNext(20, this);
				}
				else
				{
					return false;
				}
			}
			this.OnProcess(7);
			// One enable byte per list entry in list order, not by LoopID; nothing is sent when
			// the list is empty.
			if (PageIndex == 0 || this.isSaveLogicEnable)
			{
				if (this.mySensorLogicList.Count > 0)
				{
					array = new byte[this.mySensorLogicList.Count];
					for (byte b = 0; b < this.mySensorLogicList.Count; b += 1)
					{
						array[(int)b] = this.mySensorLogicList[(int)b].FunctionEnable;
					}
					if (HDLUDP.AddBufToSndList(ref array, 5658, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
					{
						this.isSaveLogicEnable = false;
						CommonFunction.TimeBetwnNext(10, this);
					}
				}
			}
			if (PageIndex == 0 || this.isSaveLogicPowerOnRecovery)
			{
				// Recovery bytes in list order followed by the power-on delay as the last byte; an
				// empty list sends the delay alone.
				array = new byte[this.mySensorLogicList.Count + 1];
				array[array.Length - 1] = this.SensorPowerOnDelay;
				for (byte b2 = 0; b2 < this.mySensorLogicList.Count; b2 += 1)
				{
					array[(int)b2] = this.mySensorLogicList[(int)b2].PowerONRecovery;
				}
				if (HDLUDP.AddBufToSndList(ref array, 5683, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this))
				{
					this.isSaveLogicPowerOnRecovery = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				else
				{
					return false;
				}
			}
			// Each logic entry sends name, conditions and targets in that order, each gated by
			// page 0 or its own flag.
			foreach (SensorBasic.SensorLogic current in this.mySensorLogicList)
			{
				// Name frame: LoopID then up to 20 name bytes; longer names are cut at 20 bytes
				// and shorter ones leave trailing zeros. A null name is sent as empty.
				array = new byte[21];
				array[0] = (byte)current.LoopID;
				string name = current.Name;
				if (name == null)
				{
					name = "";
				}
				byte[] array2 = CommonFunction.StringToByte(name);
				if (array2.Length > 20)
				{
					Array.Copy(array2, 0, array, 1, 20);
				}
				else
				{
					Array.Copy(array2, 0, array, 1, array2.Length);
				}
				if (current.isSaveName || PageIndex == 0)
				{
					if (!HDLUDP.AddBufToSndList(ref array, 5640, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, (byte)current.LoopID))
					{
						return false;
					}
					current.isSaveName = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				if (current.isSaveLogicLogicConfig || PageIndex == 0)
				{
					array = new byte[33];
					array[0] = (byte)current.LoopID;
					array[1] = current.LogicRelation;
					// The condition mask is rebuilt from the entry's per-sensor booleans: bit
					// values 1 to 128 for the eight sensors and 256 for the logic condition.
					// Temperature plus logic condition gives 257, sent as bytes 1 and 1.
					int num = 0;
					if (current.TemperatureSensorEnable)
					{
						num |= 1;
					}
					if (current.LuxSensorEnable)
					{
						num |= 2;
					}
					if (current.HumiditySensorEnable)
					{
						num |= 4;
					}
					if (current.WaveSensorEnable)
					{
						num |= 8;
					}
					if (current.DryContact1SensorEnable)
					{
						num |= 16;
					}
					if (current.DryContact2SensorEnable)
					{
						num |= 32;
					}
					if (current.UV1SensorEnable)
					{
						num |= 64;
					}
					if (current.UV2SensorEnable)
					{
						num |= 128;
					}
					if (current.LogicConditionSensorEnable)
					{
						num |= 256;
					}
					array[2] = (byte)(num / 256);
					array[3] = (byte)(num % 256);
					array[4] = (byte)(current.TureDelayTime / 256);
					array[5] = (byte)(current.TureDelayTime % 256);
					array[6] = (byte)(current.FalseDelayTime / 256);
					array[7] = (byte)(current.FalseDelayTime % 256);
					array[8] = current.TemperatureLowLimit;
					array[9] = current.TemperatureHighLimit;
					array[10] = (byte)(current.LuxLowLimit / 256);
					array[11] = (byte)(current.LuxLowLimit % 256);
					array[12] = (byte)(current.LuxHighLimit / 256);
					array[13] = (byte)(current.LuxHighLimit % 256);
					array[14] = current.HumidityLowLimit;
					array[15] = current.HumidityHighLimit;
					array[21] = current.DryContact1SesnroCondition;
					array[22] = current.DryContact2SesnroCondition;
					for (int i = 16; i <= 19; i++)
					{
						array[i] = 0;
					}
					// Bytes 23 and 24 start as 201 and 202 and are replaced by the first UV ID and
					// condition when myLogicUVInfo1 exists; bytes 25 and 26 stay zero without
					// myLogicUVInfo2.
					array[23] = 201;
					array[24] = 202;
					if (current.myLogicUVInfo1 != null)
					{
						array[23] = current.myLogicUVInfo1.ID;
						array[24] = current.myLogicUVInfo1.Condition;
					}
					if (current.myLogicUVInfo2 != null)
					{
						array[25] = current.myLogicUVInfo2.ID;
						array[26] = current.myLogicUVInfo2.Condition;
					}
					array[27] = current.LogicConditionNumber;
					array[28] = current.LogicConditionStatus;
					array[29] = current.WaveSesnroCondition;
					if (!HDLUDP.AddBufToSndList(ref array, 5648, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, (byte)current.LoopID))
					{
						return false;
					}
					current.isSaveLogicLogicConfig = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
				if (current.TrueTarget != null && current.TrueTarget.Count != 0)
				{
					foreach (ControlTargets current2 in current.TrueTarget)
					{
						if (PageIndex == 0 || current2.isSaveTargets)
						{
							// As for alarm targets, page 0 skips type 0 and 255 targets and only
							// clears their flag.
							if (PageIndex == 0 && (current2.Type == 0 || current2.Type == 255))
							{
								current2.isSaveTargets = false;
							}
							else
							{
								array = new byte[9];
								array[0] = (byte)current.LoopID;
								array[1] = current2.ID;
								array[2] = current2.Type;
								if (current2.isNeedChangeType)
								{
									array[2] = ControlTargets.GetValueAfterChangeType(current2.Type);
								}
								array[3] = current2.SubnetID;
								array[4] = current2.DeviceID;
								array[5] = current2.Param1;
								array[6] = current2.Param2;
								array[7] = current2.Param3;
								array[8] = current2.Param4;
								if (!HDLUDP.AddBufToSndList(ref array, 5652, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, (byte)current.LoopID, current2.ID))
								{
									return false;
								}
								current2.isSaveTargets = false;
								CommonFunction.TimeBetwnNext(10, this);
							}
						}
					}
				}
				if (current.FalseTarget != null && current.FalseTarget.Count != 0)
				{
					foreach (ControlTargets current3 in current.FalseTarget)
					{
						if (PageIndex == 0 || current3.isSaveTargets)
						{
							if (PageIndex == 0 && (current3.Type == 0 || current3.Type == 255))
							{
								current3.isSaveTargets = false;
							}
							else
							{
								array = new byte[9];
								// False targets are written to block LoopID + MaxLogicCount, the
								// same offset used when reading them.
								array[0] = Convert.ToByte(current.LoopID + (int)this.MaxLogicCount);
								array[1] = current3.ID;
								array[2] = current3.Type;
								if (current3.isNeedChangeType)
								{
									array[2] = ControlTargets.GetValueAfterChangeType(current3.Type);
								}
								array[3] = current3.SubnetID;
								array[4] = current3.DeviceID;
								array[5] = current3.Param1;
								array[6] = current3.Param2;
								array[7] = current3.Param3;
								array[8] = current3.Param4;
								if (!HDLUDP.AddBufToSndList(ref array, 5652, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, array[0], array[1]))
								{
									return false;
								}
								current3.isSaveTargets = false;
								CommonFunction.TimeBetwnNext(10, this);
							}
						}
					}
				}
			}
			this.OnProcess(50);
			// Each UV remark frame: UVID, 20 remark bytes, an on flag set when AutoOFFTime is
			// positive, then the time big-endian; 300 becomes flag 1 and bytes 1 and 44.
			foreach (SensorBasic.UVRemark current4 in this.myUVRemark)
			{
				if (PageIndex == 0 || current4.isSaveUVInfo)
				{
					array = new byte[24];
					array[0] = Convert.ToByte(current4.UVID);
					byte[] array3 = CommonFunction.StringToByte(current4.Remark);
					if (array3.Length > 20)
					{
						Array.Copy(array3, 0, array, 1, 20);
					}
					else
					{
						Array.Copy(array3, 0, array, 1, array3.Length);
					}
					// Convert.ToByte throws for times that do not fit: above 65535 the high byte
					// exceeds 255, and a negative time fails as well.
					int num2 = Convert.ToInt32(current4.AutoOFFTime);
					if (num2 > 0)
					{
						array[21] = 1;
					}
					else
					{
						array[21] = 0;
					}
					array[22] = Convert.ToByte(num2 / 256);
					array[23] = Convert.ToByte(num2 % 256);
					if (!HDLUDP.AddBufToSndList(ref array, 5644, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, current4.UVID))
					{
						return false;
					}
					current4.isSaveUVInfo = false;
					CommonFunction.TimeBetwnNext(10, this);
				}
			}
			// With a nonzero page this block runs only when security settings exist; each slot's
			// remark and settings frames are gated by their own flags.
			if (PageIndex == 0 || (this.mySensorSecuritySetting != null && this.mySensorSecuritySetting.Count != 0))
			{
				foreach (PanelAC.SensorInfo current5 in this.mySensorSecuritySetting)
				{
					if (PageIndex == 0 || current5.isSaveRemark)
					{
						array = new byte[21];
						array[0] = current5.ID;
						string remark = current5.Remark;
						byte[] array4 = CommonFunction.StringToByte(remark);
						if (array4.Length > 20)
						{
							Array.Copy(array4, 0, array, 1, 20);
						}
						else
						{
							Array.Copy(array4, 0, array, 1, array4.Length);
						}
						if (HDLUDP.AddBufToSndList(ref array, 5670, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, current5.ID))
						{
							current5.isSaveRemark = false;
							CommonFunction.TimeBetwnNext(10, this);
						}
						else
						{
							return false;
						}
					}
					if (PageIndex == 0 || current5.isSaveSensorInfo)
					{
						array = new byte[9];
						array[0] = current5.ID;
						array[1] = current5.Enable;
						array[2] = current5.SubnetID;
						array[3] = current5.DeviceID;
						array[4] = current5.ChannelID;
						if (HDLUDP.AddBufToSndList(ref array, 5674, this.SubnetID, this.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), this.DeviceIP, this, true, current5.ID))
						{
							current5.isSaveSensorInfo = false;
							CommonFunction.TimeBetwnNext(10, this);
						}
						else
						{
							return false;
						}
					}
				}
				this.OnProcess(80);
			}
			// Each tamper contact saves its own setup through AntiDemolition, then all alarm
			// targets follow in one pass.
			for (byte b3 = 0; b3 < this.myAntiDemolition.Count; b3 += 1)
			{
				AntiDemolition antiDemolition = this.myAntiDemolition[(int)b3];
				if (!antiDemolition.SaveDryContactTamperSetupInformation(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this, PageIndex))
				{
					return false;
				}
				this.OnProcess(80 + 10 * (int)b3 / intMaxValue);
			}
			if (!this.SavemyAntiDemolitionAlarmTarget(PageIndex))
			{
				return false;
			}
			// Cleared only once the sequence has run through without an early false return.
			this.isDeviceInfoChanged = false;
			this.OnProcess(100);
			return true;
		}
	}
}
