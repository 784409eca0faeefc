/*
 * Tests each SYSCTL class by writing values and asserting what reads back. Device state carries
 * over from test to test, so tests that check a rejected write first store a known value, which
 * makes an unchanged read-back meaningful.
 */
using System;
using System.Runtime.InteropServices;
using SYSCTL;
using Xunit;

namespace SYSCTL.Tests
{
	/// <summary>
	/// All tests share one stand-in device, so they stay in this one class, which xunit runs one
	/// test at a time.
	/// </summary>
	public class SysctlTests
	{
		// Not a device export: the stand-in's read-back of its write-only LED switches.
		[DllImport("sysctl.dll")]
		private static extern bool StandInGetLED(int led);

		[Fact]
		public void SystemInfoReadsTheDeviceIdentity()
		{
			SystemInfo info=new SystemInfo();
			Assert.Equal("SN-0042", info.SerialNumber);
			Assert.Equal("CFG-17", info.ConfigNumber);
			Assert.Equal("PA600", info.ModelName);
		}

		[Fact]
		public void LEDControlSwitchesEachLight()
		{
			LEDControl leds=new LEDControl();
			// Running true and then false catches a getter stuck at one value, and leaves every
			// light off at the end.
			foreach(bool on in new[] { true, false })
			{
				leds.EnableKeyPadLED=on;
				leds.Enable2ColorLEDRed=on;
				leds.Enable2ColorLEDGreen=on;
				leds.Enable3ColorLEDRed=on;
				// All four lights get the same value, so this only shows that each switches in
				// step, not which property drives which index 0 to 3.
				for(int led=0; led<4; led++)
					Assert.Equal(on, StandInGetLED(led));
			}
		}

		/// <summary>
		/// Checking after both writes catches a getter that returns a constant; power is left off
		/// afterwards.
		/// </summary>
		private static void AssertPowerSwitches(Action<bool> set, Func<bool> get)
		{
			set(true);
			Assert.True(get());
			set(false);
			Assert.False(get());
		}

		[Fact]
		public void BluetoothPowerSwitches()
		{
			Bluetooth bluetooth=new Bluetooth();
			AssertPowerSwitches(on => bluetooth.IsPowerOn=on, () => bluetooth.IsPowerOn);
		}

		[Fact]
		public void PhonePowerSwitches()
		{
			GPRS phone=new GPRS();
			AssertPowerSwitches(on => phone.IsPowerOn=on, () => phone.IsPowerOn);
		}

		[Fact]
		public void WirelessLANPowerSwitches()
		{
			WirelessLAN wlan=new WirelessLAN();
			AssertPowerSwitches(on => wlan.IsPowerOn=on, () => wlan.IsPowerOn);
		}

		[Fact]
		public void RFIDPowerSwitches()
		{
			RFID rfid=new RFID();
			AssertPowerSwitches(on => rfid.IsPowerOn=on, () => rfid.IsPowerOn);
		}

		[Fact]
		public void BacklightLevelIsSetAndALevelAboveFiveIsDropped()
		{
			Backlight backlight=new Backlight();
			backlight.Level=4;
			Assert.Equal(4u, backlight.Level);
			// 6 is above the accepted range, so the 4 written just before must survive; setting 4
			// first avoids relying on whatever an earlier test left.
			backlight.Level=6;
			Assert.Equal(4u, backlight.Level);
		}

		[Fact]
		public void PowerTimeoutsAreKeptApartForBatteryAndExternalPower()
		{
			PowerControl power=new PowerControl();
			// All four values are written before any read, so a setter that writes into another
			// timeout's slot would show up as a mismatch.
			power.BatterySuspendTime=BatterySuspendTimeList.FIVE_MIN;
			power.ExternalSuspendTime=ExternalSuspendTimeList.FIFTEEN_MIN;
			power.BatteryBacklightTimeout=BatteryBKLTimeoutList.THIRTY_SEC;
			power.ExternalBacklightTimeout=ExternalBKLTimeoutList.TEN_MIN;
			Assert.Equal(BatterySuspendTimeList.FIVE_MIN, power.BatterySuspendTime);
			Assert.Equal(ExternalSuspendTimeList.FIFTEEN_MIN, power.ExternalSuspendTime);
			Assert.Equal(BatteryBKLTimeoutList.THIRTY_SEC, power.BatteryBacklightTimeout);
			Assert.Equal(ExternalBKLTimeoutList.TEN_MIN, power.ExternalBacklightTimeout);
		}

		[Fact]
		public void KeyPadFlagsAreSetAndRead()
		{
			KeyPad keyPad=new KeyPad();
			foreach(bool on in new[] { true, false })
			{
				keyPad.FnKeyState=on;
				keyPad.PowerDownDisableMode=on;
				keyPad.ScanKeyDisableMode=on;
				// The three flags are set before any is read, so one flag overwriting another
				// would fail here.
				Assert.Equal(on, keyPad.FnKeyState);
				Assert.Equal(on, keyPad.PowerDownDisableMode);
				Assert.Equal(on, keyPad.ScanKeyDisableMode);
			}
		}

		[Fact]
		public void FunctionKeyProgramIsSetAndRead()
		{
			FunctionKey functionKey=new FunctionKey();
			Assert.True(functionKey.SetProgramName(FnKeyList.F2, "notepad.exe"));
			Assert.Equal("notepad.exe", functionKey.GetProgramName(FnKeyList.F2));
		}

		[Fact]
		public void FunctionKeyRejectsNullAndOverlongNamesAndReportsAFailedRead()
		{
			FunctionKey functionKey=new FunctionKey();
			// A known name is stored first so the final read proves the two rejected writes left
			// it unchanged.
			functionKey.SetProgramName(FnKeyList.F3, "calc.exe");
			Assert.False(functionKey.SetProgramName(FnKeyList.F3, null));
			// 256 characters must fail; this pins no exact length limit, only that this size is
			// refused.
			Assert.False(functionKey.SetProgramName(FnKeyList.F3, new string('x', 256)));
			Assert.Equal("calc.exe", functionKey.GetProgramName(FnKeyList.F3));
			// 9 is cast to FnKeyList to reach a key whose read fails, which must give an empty
			// string rather than null.
			Assert.Equal(string.Empty, functionKey.GetProgramName((FnKeyList)9));
		}
	}
}
