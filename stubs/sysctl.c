/*
 * Stand-in for the handheld's native system-control library, sysctl.dll. The device is not on
 * these machines: this plain C library keeps the device's settings in memory for the life of the
 * process, starting all off, zero or empty, so that the C# library can run against it. It is not
 * the device's library and drives no hardware.
 *
 * BOOL is a 4-byte int, text is UTF-16 (16-bit units).
 */
#include <stdlib.h>

typedef int BOOL;
typedef unsigned short WCHAR16;
#define TRUE 1
#define FALSE 0
#define TEXT_MAX 254	/* characters, plus the terminating 0 */

/* A setting that is stored on set and returned on get. */
#define STORED(Name, Type, variable) \
	static Type variable; \
	BOOL SysGet##Name(Type *value) { *value = variable; return TRUE; } \
	BOOL SysSet##Name(Type value) { variable = value; return TRUE; }

STORED(BluetoothPower, unsigned int, bluetoothPower)
STORED(PhonePower, unsigned int, phonePower)
STORED(WLANPower, unsigned int, wlanPower)
STORED(RFIDPower, unsigned int, rfidPower)
STORED(BacklightLevel, unsigned int, backlightLevel)
STORED(FunctionKeySettingState, BOOL, functionKeySettingState)
STORED(PowerDownDisableMode, BOOL, powerDownDisableMode)
STORED(ScanKeyDisableMode, BOOL, scanKeyDisableMode)

/* Power mode 1 is battery, 2 is external power; index 0 of each array is unused. */
static BOOL validMode(unsigned int mode)
{
	return mode == 1 || mode == 2;
}

/* A setting kept per power mode, stored on set and returned on get. */
#define PER_MODE(Name, variable) \
	static unsigned int variable[3]; \
	BOOL SysGet##Name(unsigned int mode, unsigned int *value) \
	{ if (!validMode(mode)) return FALSE; *value = variable[mode]; return TRUE; } \
	BOOL SysSet##Name(unsigned int mode, unsigned int value) \
	{ if (!validMode(mode)) return FALSE; variable[mode] = value; return TRUE; }

PER_MODE(SuspendTime, suspendTime)
PER_MODE(BacklightTimeout, backlightTimeout)

/* The LED switches are write-only on the device: 0 keypad backlight, 1 two-colour red,
   2 two-colour green, 3 three-colour red. */
static BOOL leds[4];

BOOL SysSetKeyPADBacklight(BOOL enable) { leds[0] = enable; return TRUE; }
BOOL SysSet2ColorLEDRed(BOOL enable) { leds[1] = enable; return TRUE; }
BOOL SysSet2ColorLEDGreen(BOOL enable) { leds[2] = enable; return TRUE; }
BOOL SysSet3ColorLEDRed(BOOL enable) { leds[3] = enable; return TRUE; }

/* Not a device export: lets tests read back an LED switch. */
BOOL StandInGetLED(int led)
{
	return leds[led];
}

/* Copies up to the first 0, at most TEXT_MAX characters, and terminates the copy. */
static void copyText(WCHAR16 *target, const WCHAR16 *source)
{
	int i;
	for (i = 0; i < TEXT_MAX && source[i] != 0; i++)
		target[i] = source[i];
	target[i] = 0;
}

/* Function keys 1 to 4; index 0 is unused. */
static WCHAR16 programs[5][TEXT_MAX + 1];

BOOL SysGetFunctionKeyPrograms(unsigned int key, WCHAR16 *name)
{
	if (key < 1 || key > 4)
		return FALSE;
	copyText(name, programs[key]);
	return TRUE;
}

BOOL SysSetFunctionKeyPrograms(unsigned int key, const WCHAR16 *name)
{
	if (key < 1 || key > 4)
		return FALSE;
	copyText(programs[key], name);
	return TRUE;
}

/* The identity is read from the environment at each call, each byte becoming one UTF-16 unit. */
static BOOL copyVariable(const char *variable, WCHAR16 *target)
{
	const char *value = getenv(variable);
	int i;
	if (value == NULL)
		return FALSE;
	for (i = 0; i < TEXT_MAX && value[i] != 0; i++)
		target[i] = (unsigned char)value[i];
	target[i] = 0;
	return TRUE;
}

BOOL SysGetSerialNumber(WCHAR16 *serialNumber) { return copyVariable("SYSCTL_SERIAL_NUMBER", serialNumber); }
BOOL SysGetConfigNumber(WCHAR16 *configNumber) { return copyVariable("SYSCTL_CONFIG_NUMBER", configNumber); }
BOOL SysGetModelName(WCHAR16 *modelName) { return copyVariable("SYSCTL_MODEL_NAME", modelName); }
