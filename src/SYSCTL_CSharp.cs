/*
 * Wraps a native sysctl.dll through P/Invoke and exposes device settings as properties on small
 * classes: identity strings, LED and keypad lighting, radio power, backlight level, suspend and
 * backlight timeouts, keypad modes and function-key program names. Each accessor makes at most one
 * native call per use. The private fields only receive out parameters and buffer results; later
 * calls never read them back. String reads fill fixed 255-character buffers and trim the trailing
 * NULs. Power flags cross as 0 or 1 uints. The enums give the exact numbers passed to the timeout
 * and function-key calls.
 */
using System;
using System.Runtime.InteropServices;



namespace SYSCTL
{
	#region Enum Declaration
	/// <summary>
	/// Each member is cast to uint and passed unchanged as the battery-mode backlight timeout, so
	/// the values are in seconds: TEN_SEC sends 10 and ONE_MIN sends 60.
	/// </summary>
	public enum BatteryBKLTimeoutList: uint
	{
		INDEFINITELY	=0,
		TEN_SEC			=10,
		THIRTY_SEC		=30,
		ONE_MIN			=60,
		TWO_MIN			=120,
		THREE_MIN		=180,
		FOUR_MIN		=240,
		FIVE_MIN		=300
	};
	/// <summary>
	/// Passed as uint for the battery-mode suspend time. Unlike the backlight lists, these values
	/// are in minutes, so ONE_MIN is 1 rather than 60.
	/// </summary>
	public enum BatterySuspendTimeList: uint
	{
		INDEFINITELY	=0,
		ONE_MIN			=1,
		TWO_MIN			=2,
		THREE_MIN		=3,
		FOUR_MIN		=4,
		FIVE_MIN		=5,
		TEN_MIN			=10,
		THIRTY_MIN		=30
	};
	/// <summary>
	/// External-power backlight timeouts in seconds, from 0 up to TEN_MIN at 600.
	/// </summary>
	public enum ExternalBKLTimeoutList: uint
	{
		INDEFINITELY	=0,
		ONE_MIN			=60,
		TWO_MIN			=120,
		THREE_MIN		=180,
		FOUR_MIN		=240,
		FIVE_MIN		=300,
		SIX_MIN			=360,
		SEVEN_MIN		=420,
		EIGHT_MIN		=480,
		NINE_MIN		=540,
		TEN_MIN			=600
	};
	/// <summary>
	/// External-power suspend times in minutes. There are no members for 3 or 4, so if the native
	/// side reports 3 it comes back as an unnamed enum value.
	/// </summary>
	public enum ExternalSuspendTimeList: uint
	{
		INDEFINITELY	=0,
		ONE_MIN			=1,
		TWO_MIN			=2,
		FIVE_MIN		=5,
		TEN_MIN			=10,
		FIFTEEN_MIN		=15,
		THIRTY_MIN		=30
	};
	/// <summary>
	/// Cast to uint and used as the key index for the function-key program calls. Numbering starts
	/// at 1, so the enum has no zero member.
	/// </summary>
	public enum FnKeyList: uint
	{
		F1	=1,
		F2	=2,
		F3	=3,
		F4	=4,
	};
	#endregion

	
	#region SYSCTL API Methods
	/// <summary>
	/// Reads identity strings. Every property read calls native code again, even though it also
	/// stores the result in its field.
	/// </summary>
	public class SystemInfo
	{
		private string serialNumber, configNumber, modelName;

		#region DLLImport Methods
		/// <summary>
		/// With CharSet.Unicode the chars cross as 16-bit units. No buffer length is passed, so the
		/// native side must stay within the 255 chars the getters allocate.
		/// </summary>
		[DllImport("sysctl.dll", EntryPoint="SysGetSerialNumber", SetLastError=true, CharSet=CharSet.Unicode)]
			private static extern bool GetSerialNumber(char[] SerialNumber);

		[DllImport("sysctl.dll", EntryPoint="SysGetConfigNumber", SetLastError=true, CharSet=CharSet.Unicode)]
			private static extern bool GetConfigNumber(char[] ConfigNumber);

		[DllImport("sysctl.dll", EntryPoint="SysGetModelName", SetLastError=true, CharSet=CharSet.Unicode)]
			private static extern bool GetModelName(char[] ModelName);
		#endregion

		#region Properties
		public string SerialNumber
		{
			get
			{
				// Each call allocates a fresh 255-character buffer for the native call to fill.
				// The string is built from the buffer without its trailing NUL characters.
				char[] serialBuffer = new char[255];
				GetSerialNumber(serialBuffer);
				serialNumber = new string(serialBuffer).TrimEnd('\0');
				return serialNumber;
			}
		}
		public string ConfigNumber
		{
			get
			{
				char[] configBuffer = new char[255];
				// The bool result is ignored. A new C# array starts all NUL, so if the native side
				// writes nothing, the trim leaves an empty string.
				GetConfigNumber(configBuffer);
				configNumber = new string(configBuffer).TrimEnd('\0');
				return configNumber;
			}
		}
		public string ModelName
		{
			get
			{
				char[] modelNameBuffer = new char[255];
				GetModelName(modelNameBuffer);
				modelName = new string(modelNameBuffer).TrimEnd('\0');
				return modelName;
			}
		}
		#endregion
	};

	/// <summary>
	/// Write-only wrapper. Each property forwards its value to one native setter and drops the bool
	/// result, so an LED state cannot be read back through this class.
	/// </summary>
	public class LEDControl
	{

		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysSetKeyPADBacklight", SetLastError=true)]
			private static extern bool SetKeyPADBacklight(bool Enable);


		[DllImport("sysctl.dll", EntryPoint="SysSet2ColorLEDRed", SetLastError=true)]
			private static extern bool Set2ColorLEDRed(bool Enable);

		[DllImport("sysctl.dll", EntryPoint="SysSet2ColorLEDGreen", SetLastError=true)]
			private static extern bool Set2ColorLEDGreen(bool Enable);

		[DllImport("sysctl.dll", EntryPoint="SysSet3ColorLEDRed", SetLastError=true)]
			private static extern bool Set3ColorLEDRed(bool Enable);
		#endregion

		#region Properties
		public bool EnableKeyPadLED
		{
			set
			{
				SetKeyPADBacklight(value);
			}
		}
		public bool Enable2ColorLEDRed
		{
			set
			{
				Set2ColorLEDRed(value);
			}
		}
		public bool Enable2ColorLEDGreen
		{
			set
			{
				Set2ColorLEDGreen(value);
			}
		}
		public bool Enable3ColorLEDRed
		{
			set
			{
				Set3ColorLEDRed(value);
			}
		}
		#endregion
	};

	public class Bluetooth
	{

		/// <summary>
		/// Receives the native status in the getter; the setter never reads it.
		/// </summary>
		private uint isPowerOn;

		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetBluetoothPower", SetLastError=true)]
			private static extern bool GetBluetoothPower(out uint PowerStatus);

		[DllImport("sysctl.dll", EntryPoint="SysSetBluetoothPower", SetLastError=true)]
			private static extern bool SetBluetoothPower(uint PowerStatus);
		#endregion

		#region Properties
		public bool IsPowerOn{
			get
			{
				GetBluetoothPower(out isPowerOn);
				// Any nonzero status counts as on and only 0 means off. A reported 2, for example,
				// still returns true.
				if(isPowerOn==0)
					return false;
				else
					return true;
			}
			set
			{
				// Only 1 or 0 is ever sent, whatever numbers the getter might accept.
				if(value==true)
					SetBluetoothPower(1);
				else
					SetBluetoothPower(0);
			}
		}
		#endregion
	};

	public class Backlight
	{
		private uint backlightLevel;
		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetBacklightLevel", SetLastError=true)]
			private static extern bool GetBacklightLevel(out uint Level);


		[DllImport("sysctl.dll", EntryPoint="SysSetBacklightLevel", SetLastError=true)]
			private static extern bool SetBacklightLevel(uint Level);
		#endregion

		#region Properties
		/// <summary>
		/// The getter returns the raw native level; the setter filters before calling native code.
		/// </summary>
		public uint Level{
			get
			{
				GetBacklightLevel(out backlightLevel);
				return backlightLevel;
			}
			set
			{
				// Because value is a uint, this passes for 0 through 5. A 6 or above is dropped
				// with no native call and no error.
				if((value>=0) &&(value<=5))
					SetBacklightLevel(value);
			}
			
		}
		#endregion
	};

	public class PowerControl
	{
		/// <summary>
		/// Scratch fields shared by all four properties. Each accessor sets powerMode before its
		/// call, so nothing carries over between calls.
		/// </summary>
		private uint powerMode, suspendTime, backlightTimeout;


		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetSuspendTime", SetLastError=true)]
			private static extern bool GetSuspendTime(uint PowerMode, out uint SuspendTime);

		[DllImport("sysctl.dll", EntryPoint="SysSetSuspendTime", SetLastError=true)]
			private static extern bool SetSuspendTime(uint PowerMode, uint SuspendTime);


		[DllImport("sysctl.dll", EntryPoint="SysGetBacklightTimeout", SetLastError=true)]
			private static extern bool GetBacklightTimeout(uint PowerMode, out uint BacklightTimeout);

		[DllImport("sysctl.dll", EntryPoint="SysSetBacklightTimeout", SetLastError=true)]
			private static extern bool SetBacklightTimeout(uint PowerMode, uint BacklightTimeout);
		#endregion

		#region Properties
		public BatterySuspendTimeList BatterySuspendTime
		{
			get
			{
				// Mode 1 selects the battery settings and mode 2 the external ones. One native
				// suspend call serves both, so setting BatterySuspendTime to FIVE_MIN sends (1,
				// 5).
				powerMode = 1;
				GetSuspendTime(powerMode, out suspendTime);
				return (BatterySuspendTimeList)suspendTime;
			}
			set
			{
				powerMode = 1;
				SetSuspendTime(powerMode, (uint)value);

			}
		}
		public ExternalSuspendTimeList ExternalSuspendTime
		{
			get
			{
				powerMode = 2;
				GetSuspendTime(powerMode, out suspendTime);
				// The uint is cast without a range check, so any number the native side reports is
				// returned, named in the enum or not.
				return (ExternalSuspendTimeList)suspendTime;
			}
			set
			{
				powerMode = 2;
				SetSuspendTime(powerMode, (uint)value);

			}
		}
		public BatteryBKLTimeoutList BatteryBacklightTimeout
		{
			get
			{
				powerMode=1;
				GetBacklightTimeout(powerMode, out backlightTimeout);
				return (BatteryBKLTimeoutList)backlightTimeout;
			}
			set
			{
				powerMode=1;
				// For example, THIRTY_SEC sends (1, 30), while ExternalBacklightTimeout with
				// ONE_MIN sends (2, 60).
				SetBacklightTimeout(powerMode, (uint)value);
			}
		}
		public ExternalBKLTimeoutList ExternalBacklightTimeout
		{
			get
			{
				powerMode=2;
				GetBacklightTimeout(powerMode, out backlightTimeout);
				return (ExternalBKLTimeoutList)backlightTimeout;
			}
			set
			{
				powerMode=2;
				SetBacklightTimeout(powerMode, (uint)value);
			}
		}
		#endregion
	};

	/// <summary>
	/// Uses the same on/off mapping as Bluetooth, but against the phone power entry points.
	/// </summary>
	public class GPRS
	{
		private uint isPowerOn;
		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetPhonePower", SetLastError=true)]
			private static extern bool GetPhonePower(out uint PowerStatus);

		[DllImport("sysctl.dll", EntryPoint="SysSetPhonePower", SetLastError=true)]
			private static extern bool SetPhonePower(uint PowerStatus);

		#endregion

		#region Properties
		public bool IsPowerOn
		{
			get
			{
				GetPhonePower(out isPowerOn);
				if(isPowerOn==0)
					return false;
				else
					return true;
			}
			set
			{
				if(value==true)
					SetPhonePower(1);
				else
					SetPhonePower(0);
			}
		}
		#endregion
	};

	/// <summary>
	/// Uses the same on/off mapping as Bluetooth, but against the WLAN power entry points.
	/// </summary>
	public class WirelessLAN
	{
		private uint isPowerOn;
		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetWLANPower", SetLastError=true)]
			private static extern bool GetWLANPower(out uint PowerStatus);

		[DllImport("sysctl.dll", EntryPoint="SysSetWLANPower", SetLastError=true)]
			private static extern bool SetWLANPower(uint PowerStatus);

		#endregion

		#region Properties
		public bool IsPowerOn
		{
			get
			{
				GetWLANPower(out isPowerOn);
				if(isPowerOn==0)
					return false;
				else
					return true;
			}
			set
			{
				if(value==true)
					SetWLANPower(1);
				else
					SetWLANPower(0);
			}
		}
		#endregion
	};

	/// <summary>
	/// Three boolean switches, each a get/set pair over native calls. With no MarshalAs given, each
	/// bool crosses as a 4-byte Win32 BOOL.
	/// </summary>
	public class KeyPad
	{
		private bool keyState, powerDownDisableMode, scanKeyDisableMode;
		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetFunctionKeySettingState", SetLastError=true)]
			private static extern bool GetFunctionKeySettingState(out bool KeyState);

		[DllImport("sysctl.dll", EntryPoint="SysSetFunctionKeySettingState", SetLastError=true)]
			private static extern bool SetFunctionKeySettingState(bool KeyState);


		[DllImport("sysctl.dll", EntryPoint="SysGetPowerDownDisableMode", SetLastError=true)]
			private static extern bool GetPowerDownDisableMode(out bool DisableMode);

		[DllImport("sysctl.dll", EntryPoint="SysSetPowerDownDisableMode", SetLastError=true)]
			private static extern bool SetPowerDownDisableMode(bool DisableMode);


		[DllImport("sysctl.dll", EntryPoint="SysGetScanKeyDisableMode", SetLastError=true)]
			private static extern bool GetScanKeyDisableMode(out bool DisableMode);

		[DllImport("sysctl.dll", EntryPoint="SysSetScanKeyDisableMode", SetLastError=true)]
			private static extern bool SetScanKeyDisableMode(bool DisableMode);
		#endregion

		#region Properties
		public bool FnKeyState
		{
			get
			{
				GetFunctionKeySettingState(out keyState);
				return keyState;
			}
			set
			{
				SetFunctionKeySettingState(value);
			}
		}
		public bool PowerDownDisableMode
		{
			get
			{
				GetPowerDownDisableMode(out powerDownDisableMode);
				return powerDownDisableMode;
			}
			set
			{
				SetPowerDownDisableMode(value);
			}
		}
		public bool ScanKeyDisableMode
		{
			get
			{
				GetScanKeyDisableMode(out scanKeyDisableMode);
				return scanKeyDisableMode;
			}
			set
			{
				SetScanKeyDisableMode(value);
			}
		}
		#endregion
	};

	/// <summary>
	/// Reads and writes the program name bound to a function key. The key index comes straight from
	/// FnKeyList.
	/// </summary>
	public class FunctionKey
	{
		private string programName;
		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetFunctionKeyPrograms", SetLastError=true, CharSet=CharSet.Unicode)]
			private static extern bool GetFunctionKeyPrograms(uint FnKey, char[] ProgramName);

		[DllImport("sysctl.dll", EntryPoint="SysSetFunctionKeyPrograms", SetLastError=true, CharSet=CharSet.Unicode)]
			private static extern bool SetFunctionKeyPrograms(uint FnKey, char[] ProgramName);
		#endregion

		#region Method
		/// <summary>
		/// Returns an empty string when the native call reports failure. On success, the string is
		/// built from the 255-character buffer without its trailing NUL characters.
		/// </summary>
		public string GetProgramName(FnKeyList FnKey)
		{
			// The buffer is new and all NUL, so a name shorter than 255 chars ends at the first
			// NUL the trim removes.
			char[] programNameBuffer=new char[255];
			// Unlike the SystemInfo getters, this one checks the native result. A failed read
			// returns an empty string instead of trimming the buffer.
			if(GetFunctionKeyPrograms((uint)FnKey, programNameBuffer)==true)
			{
				programName=new string(programNameBuffer).TrimEnd('\0');
				return programName;
			}
			else 
				return string.Empty;

		}
		public bool SetProgramName(FnKeyList FnKey, string ProgramName)
		{
			char[] programNameBuffer=new char[255];
			// A null name, or one over 255 characters, is refused before any native call. A name
			// of exactly 255 is accepted and becomes a 256-element array once the NUL is added;
			// "Calc" becomes 5 elements.
			if (ProgramName==null || ProgramName.Length>255)
			{
				return false;
			}
			else
			{
				// The array from the name and a terminating NUL replaces the preallocated buffer, so
				// the native side reads the name up to that NUL.
				programNameBuffer=(ProgramName+"\0").ToCharArray();
				// The result is the native call's own bool, so a refused name and a failed native
				// write both come back as false.
				return SetFunctionKeyPrograms((uint)FnKey, programNameBuffer);
			}
		}
		#endregion
	};

	/// <summary>
	/// Uses the same on/off mapping as Bluetooth, but against the RFID power entry points.
	/// </summary>
	public class RFID
	{
		private uint isPowerOn;

		#region DLLImport Methods
		[DllImport("sysctl.dll", EntryPoint="SysGetRFIDPower", SetLastError=true)]
			private static extern bool GetRFIDPower(out uint PowerStatus);

		[DllImport("sysctl.dll", EntryPoint="SysSetRFIDPower", SetLastError=true)]
			private static extern bool SetRFIDPower(uint PowerStatus);
		#endregion

		#region Properties
		public bool IsPowerOn
		{
			get
			{
				// Any nonzero status reads as powered on.
				GetRFIDPower(out isPowerOn);
				if(isPowerOn==0)
					return false;
				else
					return true;
			}
			set
			{
				if(value==true)
					SetRFIDPower(1);
				else
					SetRFIDPower(0);
			}
		}
		#endregion
	};
	#endregion
}
