/*
 * Exercises the SYSCTL library once from a console program: it prints the three device identity
 * strings, switches one LED, then for the wireless LAN, backlight, power, keypad and function-key
 * classes writes one setting and prints what reading it back returns.
 */
using System;
using SYSCTL;

namespace Example
{
	/// <summary>
	/// Uses each part of the library once and prints what it reads back.
	/// </summary>
	class Program
	{
		static void Main()
		{
			SystemInfo info=new SystemInfo();
			Console.WriteLine("Serial number: "+info.SerialNumber);
			Console.WriteLine("Config number: "+info.ConfigNumber);
			Console.WriteLine("Model name: "+info.ModelName);

			// The LED setting is only written and not printed back.
			new LEDControl().Enable2ColorLEDGreen=true;

			WirelessLAN wlan=new WirelessLAN();
			wlan.IsPowerOn=true;
			Console.WriteLine("WLAN power on: "+wlan.IsPowerOn);

			Backlight backlight=new Backlight();
			// 3 is within the kept range; the tests show a level above five leaves the previous
			// one in place.
			backlight.Level=3;
			Console.WriteLine("Backlight level: "+backlight.Level);

			PowerControl power=new PowerControl();
			power.BatterySuspendTime=BatterySuspendTimeList.FIVE_MIN;
			Console.WriteLine("Battery suspend time: "+power.BatterySuspendTime);

			KeyPad keyPad=new KeyPad();
			keyPad.ScanKeyDisableMode=true;
			Console.WriteLine("Scan key disabled: "+keyPad.ScanKeyDisableMode);

			FunctionKey functionKey=new FunctionKey();
			functionKey.SetProgramName(FnKeyList.F1, "notepad.exe");
			Console.WriteLine("F1 program: "+functionKey.GetProgramName(FnKeyList.F1));
		}
	}
}
