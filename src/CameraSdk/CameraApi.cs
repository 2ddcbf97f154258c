/*
 * Holds the camera kit's codes as plain constants and nested enums, the native data layouts those
 * codes travel in, and four switch-based lookups that turn event, property and error codes into
 * text. Nothing here keeps state: every member is a constant, a type or a static pure function.
 * The constants and the enums often carry the same numbers under two names, so a value read as
 * uint can be cast to the matching enum and back without change. GetErrorName first masks a code
 * down to its error ID, while the other lookups compare the whole value.
 */
using System;
using System.Runtime.InteropServices;

namespace CameraSdk
{
	/// <summary>
	/// Every member is a constant, a static method or a nested type, so an instance of the class
	/// holds no data; callers reach everything as CameraApi.Name.
	/// </summary>
	public class CameraApi
	{
		#region Property IDs

		/// <summary>
		/// Lies above every ID without the top bit (the largest of those is 0x81D).
		/// GetPropertyIdName returns "Unknown" for it, which is distinct from the default text
		/// returned for IDs that have no case.
		/// </summary>
		public const uint PropID_Unknown = 0x0000FFFF;
		/// <summary>
		/// IDs are grouped by number: Evf_ IDs sit in 0x0500 to 0x0541 and GPS IDs in 0x0800 to
		/// 0x081D. The PropertyId enum further down repeats this block with the same numbers, so
		/// (uint)PropertyId.PropID_ProductName equals this constant.
		/// </summary>
		public const uint PropID_ProductName = 0x00000002;
		public const uint PropID_BodyID = 0x00000003;
		public const uint PropID_OwnerName = 0x00000004;
		public const uint PropID_MakerName = 0x00000005;
		public const uint PropID_DateTime = 0x00000006;
		public const uint PropID_FirmwareVersion = 0x00000007;
		public const uint PropID_BatteryLevel = 0x00000008;
		public const uint PropID_CFn = 0x00000009;
		/// <summary>
		/// 0x0A is declared later as PropID_PFn and 0x0F as PropID_QuickReviewTime, so a search for
		/// a free number must cover both property blocks. A duplicate value would also stop the
		/// switch in GetPropertyIdName compiling, because its case labels must be distinct.
		/// </summary>
		public const uint PropID_SaveTo = 0x0000000B;
		public const uint PropID_CurrentStorage = 0x0000000C;
		public const uint PropID_CurrentFolder = 0x0000000D;
		public const uint PropID_MyMenu = 0x0000000E;
		public const uint PropID_BatteryQuality = 0x00000010;
		public const uint PropID_HDDirectoryStructure = 0x00000020;
		public const uint PropID_ImageQuality = 0x00000100;
		public const uint PropID_JpegQuality = 0x00000101;
		public const uint PropID_Orientation = 0x00000102;
		public const uint PropID_ICCProfile = 0x00000103;
		public const uint PropID_FocusInfo = 0x00000104;
		public const uint PropID_DigitalExposure = 0x00000105;
		public const uint PropID_WhiteBalance = 0x00000106;
		public const uint PropID_ColorTemperature = 0x00000107;
		public const uint PropID_WhiteBalanceShift = 0x00000108;
		public const uint PropID_Contrast = 0x00000109;
		public const uint PropID_ColorSaturation = 0x0000010A;
		public const uint PropID_ColorTone = 0x0000010B;
		public const uint PropID_Sharpness = 0x0000010C;
		public const uint PropID_ColorSpace = 0x0000010D;
		public const uint PropID_ToneCurve = 0x0000010E;
		public const uint PropID_PhotoEffect = 0x0000010F;
		public const uint PropID_FilterEffect = 0x00000110;
		public const uint PropID_ToningEffect = 0x00000111;
		public const uint PropID_ParameterSet = 0x00000112;
		public const uint PropID_ColorMatrix = 0x00000113;
		public const uint PropID_PictureStyle = 0x00000114;
		public const uint PropID_PictureStyleDesc = 0x00000115;
		/// <summary>
		/// Caption jumps to 0x200, and 0x201 to 0x204 are taken by the User*Data IDs in the later
		/// block, so the 0x2xx range is shared between the two blocks.
		/// </summary>
		public const uint PropID_PictureStyleCaption = 0x00000200;
		public const uint PropID_Linear = 0x00000300;
		public const uint PropID_ClickWBPoint = 0x00000301;
		public const uint PropID_WBCoeffs = 0x00000302;
		/// <summary>
		/// This is the only ID that sets just the top bit, the same bit as IsSpecificMask.
		/// GetPropertyIdName matches it only as the exact value 0x80000000. An ID with this bit
		/// ORed in, such as 0x80000402, has no case there and gets the default text.
		/// </summary>
		public const uint PropID_AtCapture_Flag = 0x80000000;
		public const uint PropID_AEMode = 0x00000400;
		public const uint PropID_DriveMode = 0x00000401;
		public const uint PropID_ISOSpeed = 0x00000402;
		public const uint PropID_MeteringMode = 0x00000403;
		public const uint PropID_AFMode = 0x00000404;
		public const uint PropID_Av = 0x00000405;
		public const uint PropID_Tv = 0x00000406;
		public const uint PropID_ExposureCompensation = 0x00000407;
		public const uint PropID_FlashCompensation = 0x00000408;
		public const uint PropID_FocalLength = 0x00000409;
		public const uint PropID_AvailableShots = 0x0000040A;
		public const uint PropID_Bracket = 0x0000040B;
		public const uint PropID_WhiteBalanceBracket = 0x0000040C;
		public const uint PropID_LensName = 0x0000040D;
		public const uint PropID_AEBracket = 0x0000040E;
		public const uint PropID_FEBracket = 0x0000040F;
		public const uint PropID_ISOBracket = 0x00000410;
		public const uint PropID_NoiseReduction = 0x00000411;
		public const uint PropID_FlashOn = 0x00000412;
		public const uint PropID_RedEye = 0x00000413;
		public const uint PropID_FlashMode = 0x00000414;
		public const uint PropID_LensStatus = 0x00000416;
		public const uint PropID_Artist = 0x00000418;
		public const uint PropID_Copyright = 0x00000419;
		public const uint PropID_DepthOfField = 0x0000041B;
		public const uint PropID_EFCompensation = 0x0000041E;
		public const uint PropID_Evf_OutputDevice = 0x00000500;
		public const uint PropID_Evf_Mode = 0x00000501;
		public const uint PropID_Evf_WhiteBalance = 0x00000502;
		public const uint PropID_Evf_ColorTemperature = 0x00000503;
		public const uint PropID_Evf_DepthOfFieldPreview = 0x00000504;
		/// <summary>
		/// 0x505 and 0x506 are declared later as PropID_Evf_Sharpness and PropID_Evf_ClickWBCoeffs,
		/// so the Evf_ numbers here are not contiguous on their own.
		/// </summary>
		public const uint PropID_Evf_Zoom = 0x00000507;
		public const uint PropID_Evf_ZoomPosition = 0x00000508;
		public const uint PropID_Evf_FocusAid = 0x00000509;
		public const uint PropID_Evf_Histogram = 0x0000050A;
		public const uint PropID_Evf_ImagePosition = 0x0000050B;
		public const uint PropID_Evf_HistogramStatus = 0x0000050C;
		public const uint PropID_Evf_AFMode = 0x0000050E;
		public const uint PropID_GPSVersionID = 0x00000800;
		public const uint PropID_GPSLatitudeRef = 0x00000801;
		public const uint PropID_GPSLatitude = 0x00000802;
		public const uint PropID_GPSLongitudeRef = 0x00000803;
		public const uint PropID_GPSLongitude = 0x00000804;
		public const uint PropID_GPSAltitudeRef = 0x00000805;
		public const uint PropID_GPSAltitude = 0x00000806;
		public const uint PropID_GPSTimeStamp = 0x00000807;
		public const uint PropID_GPSSatellites = 0x00000808;
		public const uint PropID_GPSStatus = 0x00000809;
		public const uint PropID_GPSMapDatum = 0x00000812;
		public const uint PropID_GPSDateStamp = 0x0000081D;

		#endregion

		#region Commands and states

		/// <summary>
		/// Command codes sit in two groups, 0x00 to 0x04 and 0x102 to 0x104. PressShutterButton (4)
		/// is declared after the second group but belongs to the first by value. The CameraCommand
		/// enum further down holds shutter-button values whose names match.
		/// </summary>
		public const uint CameraCommand_TakePicture = 0x00000000;
		public const uint CameraCommand_ExtendShutDownTimer = 0x00000001;
		public const uint CameraCommand_BulbStart = 0x00000002;
		public const uint CameraCommand_BulbEnd = 0x00000003;
		public const uint CameraCommand_DoEvfAf = 0x00000102;
		public const uint CameraCommand_DriveLensEvf = 0x00000103;
		public const uint CameraCommand_DoClickWBEvf = 0x00000104;
		public const uint CameraCommand_PressShutterButton = 0x00000004;
		/// <summary>
		/// State codes reuse 0 to 3, the same numbers as TakePicture through BulbEnd. A bare number
		/// therefore does not tell a state from a command, so the kind has to travel with the
		/// value.
		/// </summary>
		public const uint CameraState_UILock = 0x00000000;
		public const uint CameraState_UIUnLock = 0x00000001;
		public const uint CameraState_EnterDirectTransfer = 0x00000002;
		public const uint CameraState_ExitDirectTransfer = 0x00000003;
		/// <summary>
		/// These are the same numbers as SaveDestination.Camera, Computer and Both. Both (3) equals
		/// Camera | Host, so a bit test for 1 or for 2 is also true for it (3 &amp; 2 = 2).
		/// </summary>
		public const uint SaveTo_Camera = 1;
		public const uint SaveTo_Host = 2;
		public const uint SaveTo_Both = 3;
		public const uint ExtendedOperation1 = 0x00008001;
		public const uint ExtendedOperation2 = 0x00008002;
		public const uint ExtendedOperation3 = 0x00008003;
		/// <summary>
		/// These are the same 0 and 1 as EvfAfCommand.CameraCommand_EvfAf_OFF and _ON, so either
		/// form can be passed where the other is expected after a cast.
		/// </summary>
		public const uint EvfAf_OFF = 0;
		public const uint EvfAf_ON = 1;

		#endregion

		#region Property values

		/// <summary>
		/// These int codes are separate from the ImageType enum further down, which numbers
		/// FullView, Thumbnail and so on from 0. ImageType_Jpeg and ImageType.Thumbnail are both 1
		/// under unrelated names, so keep the two lists apart.
		/// </summary>
		public const int ImageType_Unknown = 0;
		public const int ImageType_Jpeg = 1;
		public const int ImageType_CRW = 2;
		public const int ImageType_RAW = 4;
		public const int ImageType_CR2 = 6;
		/// <summary>
		/// Size codes skip 3 and 4. Unknown is -1, which these int constants can hold directly,
		/// whereas the uint lists below mark unknown with 0xFFFFFFFF.
		/// </summary>
		public const int ImageSize_Large = 0;
		public const int ImageSize_Middle = 1;
		public const int ImageSize_Small = 2;
		public const int ImageSize_Middle1 = 5;
		public const int ImageSize_Middle2 = 6;
		public const int ImageSize_Unknown = -1;
		/// <summary>
		/// Quality runs from 2 to 5, with -1 for unknown. 0 and 1 have no name, so a
		/// zero-initialised value is not any listed quality.
		/// </summary>
		public const int CompressQuality_Normal = 2;
		public const int CompressQuality_Fine = 3;
		public const int CompressQuality_Lossless = 4;
		public const int CompressQuality_SuperFine = 5;
		public const int CompressQuality_Unknown = -1;
		/// <summary>
		/// Levels ascend from 1 to 80, and AC is 0xFFFFFFFF. As a uint, AC therefore compares
		/// greater than every other level, so a check such as level &gt;= BatteryLevel_Normal also
		/// passes for AC.
		/// </summary>
		public const uint BatteryLevel_Empty = 1;
		public const uint BatteryLevel_Low = 30;
		public const uint BatteryLevel_Half = 50;
		public const uint BatteryLevel_Normal = 80;
		public const uint BatteryLevel_AC = 0xFFFFFFFF;
		/// <summary>
		/// Click is -1, the only negative white balance code, and the uint WhiteBalance enum below
		/// has no member for it; cast to uint it becomes 0xFFFFFFFF. The numbers 0 to 6 and 8 to 12
		/// match that enum, where 6 is named Manual rather than WhitePaper.
		/// </summary>
		public const int WhiteBalance_Click = -1;
		public const int WhiteBalance_Auto = 0;
		public const int WhiteBalance_Daylight = 1;
		public const int WhiteBalance_Cloudy = 2;
		public const int WhiteBalance_Tungsten = 3;
		public const int WhiteBalance_Fluorescent = 4;
		public const int WhiteBalance_Strobe = 5;
		public const int WhiteBalance_WhitePaper = 6;
		public const int WhiteBalance_Shade = 8;
		public const int WhiteBalance_ColorTemp = 9;
		public const int WhiteBalance_PCSet1 = 10;
		public const int WhiteBalance_PCSet2 = 11;
		public const int WhiteBalance_PCSet3 = 12;
		/// <summary>
		/// Only Off (0) and Monochrome (5) are named; 1 to 4 have no constant here, so they read
		/// back only as raw numbers.
		/// </summary>
		public const int PhotoEffect_Off = 0;
		public const int PhotoEffect_Monochrome = 5;
		/// <summary>
		/// Custom is 0 and the numbered matrices run from 1 to 7, so each constant's digit equals
		/// its value.
		/// </summary>
		public const int ColorMatrix_Custom = 0;
		public const int ColorMatrix_1 = 1;
		public const int ColorMatrix_2 = 2;
		public const int ColorMatrix_3 = 3;
		public const int ColorMatrix_4 = 4;
		public const int ColorMatrix_5 = 5;
		public const int ColorMatrix_6 = 6;
		public const int ColorMatrix_7 = 7;
		/// <summary>
		/// The filter and toning lists both use 0 for none and 1 to 4 for colours, with Green at 4
		/// in each. The other numbers mean different colours: 1 is Yellow here but Sepia for
		/// toning, so the property ID decides which list applies.
		/// </summary>
		public const int FilterEffect_None = 0;
		public const int FilterEffect_Yellow = 1;
		public const int FilterEffect_Orange = 2;
		public const int FilterEffect_Red = 3;
		public const int FilterEffect_Green = 4;
		public const int ToningEffect_None = 0;
		public const int ToningEffect_Sepia = 1;
		public const int ToningEffect_Blue = 2;
		public const int ToningEffect_Purple = 3;
		public const int ToningEffect_Green = 4;
		/// <summary>
		/// These match the ColorSpace enum (sRGB 1, AdobeRGB 2). 0 has no name, and Unknown has all
		/// bits set.
		/// </summary>
		public const uint ColorSpace_sRGB = 1;
		public const uint ColorSpace_AdobeRGB = 2;
		public const uint ColorSpace_Unknown = 0xFFFFFFFF;
		/// <summary>
		/// Built-in styles sit at 0x81 to 0x86, user styles at 0x21 to 0x23 and PC styles at 0x41
		/// to 0x43, each group counting up from 1 in its low nibble. The PictureStyle enum repeats
		/// only the six built-in values.
		/// </summary>
		public const uint PictureStyle_Standard = 0x0081;
		public const uint PictureStyle_Portrait = 0x0082;
		public const uint PictureStyle_Landscape = 0x0083;
		public const uint PictureStyle_Neutral = 0x0084;
		public const uint PictureStyle_Faithful = 0x0085;
		public const uint PictureStyle_Monochrome = 0x0086;
		public const uint PictureStyle_User1 = 0x0021;
		public const uint PictureStyle_User2 = 0x0022;
		public const uint PictureStyle_User3 = 0x0023;
		public const uint PictureStyle_PC1 = 0x0041;
		public const uint PictureStyle_PC2 = 0x0042;
		public const uint PictureStyle_PC3 = 0x0043;
		/// <summary>
		/// Values 0 to 15 match ExposureProgram member for member; 7 is Custom here and
		/// Camera_settings_registered there. That enum adds 19, 20 and 21, which have no constant
		/// here and do not equal AEMode_Unknown.
		/// </summary>
		public const uint AEMode_Program = 0;
		public const uint AEMode_Tv = 1;
		public const uint AEMode_Av = 2;
		public const uint AEMode_Manual = 3;
		public const uint AEMode_Bulb = 4;
		public const uint AEMode_A_DEP = 5;
		public const uint AEMode_DEP = 6;
		public const uint AEMode_Custom = 7;
		public const uint AEMode_Lock = 8;
		public const uint AEMode_Auto = 9;
		public const uint AEMode_NightPortrait = 10;
		public const uint AEMode_Sports = 11;
		public const uint AEMode_Portrait = 12;
		public const uint AEMode_Landscape = 13;
		public const uint AEMode_Closeup = 14;
		public const uint AEMode_FlashOff = 15;
		public const uint AEMode_Unknown = 0xFFFFFFFF;
		/// <summary>
		/// Bracket values are single bits (1, 2, 4 and 8), so they combine with OR: AEB | WBB is
		/// 0x05. AfModeFlags further down names every such combination. Unknown has all bits set,
		/// so a test like (value &amp; Bracket_AEB) != 0 is true for it; compare against
		/// Bracket_Unknown first.
		/// </summary>
		public const uint Bracket_AEB = 0x01;
		public const uint Bracket_ISOB = 0x02;
		public const uint Bracket_WBB = 0x04;
		public const uint Bracket_FEB = 0x08;
		public const uint Bracket_Unknown = 0xFFFFFFFF;
		/// <summary>
		/// TFT (1) and PC (2) are the same bits as OutputTarget.TFT and PC. OutputTarget.BOTH is
		/// their OR, 3, and None is 0.
		/// </summary>
		public const uint EvfOutputDevice_TFT = 1;
		public const uint EvfOutputDevice_PC = 2;
		/// <summary>
		/// Zoom codes equal the magnification in the name, with 1 meaning fit. ZoomLevel repeats
		/// them as 0x1, 0x5 and 0xA.
		/// </summary>
		public const int EvfZoom_Fit = 1;
		public const int EvfZoom_x5 = 5;
		public const int EvfZoom_x10 = 10;

		#endregion

		#region Events

		/// <summary>
		/// Event codes are grouped by bits 8 to 15: 0x1xx for property, 0x2xx for object and 0x3xx
		/// for state. Each *_All value is the bare group base, and specific events count up from
		/// base + 1. So value &amp; 0xFF00 gives the group, e.g. 0x0204 &amp; 0xFF00 = 0x0200,
		/// which tells which Get*EventName lookup applies.
		/// </summary>
		public const uint PropertyEvent_All = 0x00000100;
		public const uint PropertyEvent_PropertyChanged = 0x00000101;
		public const uint PropertyEvent_PropertyDescChanged = 0x00000102;
		public const uint ObjectEvent_All = 0x00000200;
		public const uint ObjectEvent_VolumeInfoChanged = 0x00000201;
		public const uint ObjectEvent_VolumeUpdateItems = 0x00000202;
		public const uint ObjectEvent_FolderUpdateItems = 0x00000203;
		public const uint ObjectEvent_DirItemCreated = 0x00000204;
		public const uint ObjectEvent_DirItemRemoved = 0x00000205;
		public const uint ObjectEvent_DirItemInfoChanged = 0x00000206;
		public const uint ObjectEvent_DirItemContentChanged = 0x00000207;
		public const uint ObjectEvent_DirItemRequestTransfer = 0x00000208;
		public const uint ObjectEvent_DirItemRequestTransferDT = 0x00000209;
		public const uint ObjectEvent_DirItemCancelTransferDT = 0x0000020A;
		/// <summary>
		/// 0x20B has no name, so the object codes jump from 0x20A to 0x20C.
		/// </summary>
		public const uint ObjectEvent_VolumeAdded = 0x0000020C;
		public const uint ObjectEvent_VolumeRemoved = 0x0000020D;
		public const uint StateEvent_All = 0x00000300;
		public const uint StateEvent_Shutdown = 0x00000301;
		public const uint StateEvent_JobStatusChanged = 0x00000302;
		public const uint StateEvent_WillSoonShutDown = 0x00000303;
		public const uint StateEvent_ShutDownTimerUpdate = 0x00000304;
		public const uint StateEvent_CaptureError = 0x00000305;
		public const uint StateEvent_InternalError = 0x00000306;
		/// <summary>
		/// 0x307 and 0x308 have no name. BulbExposureTime is hexadecimal 0x310, seven above
		/// AfResult rather than one, so it is not the next decimal number.
		/// </summary>
		public const uint StateEvent_AfResult = 0x00000309;
		public const uint StateEvent_BulbExposureTime = 0x00000310;

		#endregion

		#region Limits and error masks

		/// <summary>
		/// The ByValTStr fields below give SizeConst = 256 as a literal rather than using this
		/// constant, so changing this value does not resize those buffers.
		/// </summary>
		public const int MaxNameLength = 256;
		public const int TransferBlockSize = 512;
		/// <summary>
		/// The four masks split a 32-bit result code with no overlap and no gap: 1 bit, 7 bits, 8
		/// bits and 16 bits. For 0x02000081, &amp; ComponentIdMask gives 0x02000000
		/// (ComponentId_LLSDK), &amp; ReservedMask gives 0 and &amp; ErrorIdMask gives 0x81, which
		/// GetErrorName names EDS_ERR_DEVICE_BUSY.
		/// </summary>
		public const uint IsSpecificMask = 0x80000000;
		public const uint ComponentIdMask = 0x7F000000;
		public const uint ReservedMask = 0x00FF0000;
		public const uint ErrorIdMask = 0x0000FFFF;
		/// <summary>
		/// Component IDs use only bits inside ComponentIdMask (1, 2 and 3 shifted left by 24), so
		/// OR-ing one into an error ID leaves the ID bits untouched.
		/// </summary>
		public const uint ComponentId_Client = 0x01000000;
		public const uint ComponentId_LLSDK = 0x02000000;
		public const uint ComponentId_HLSDK = 0x03000000;

		#endregion

		#region Error codes

		/// <summary>
		/// All error IDs fit in the low 16 bits, so ErrorIdMask keeps them intact. By name they
		/// fall into bands: 0x01 to 0x0B general, 0x20 to 0x2E file, 0x40 to 0x44 directory, 0x50
		/// to 0x53 property, 0x60 to 0x66 parameter, 0x80 to 0x8D device, 0xA0 to 0xAC stream, 0xC0
		/// to 0xC4 communication, and 0xD0 to 0xF4 USB and others. After these come 0x2003 to
		/// 0x2020, 0x8D01 to 0x8D08 and 0xA001 to 0xA102.
		/// </summary>
		public const uint EDS_ERR_OK = 0x00000000;
		public const uint EDS_ERR_UNIMPLEMENTED = 0x00000001;
		public const uint EDS_ERR_INTERNAL_ERROR = 0x00000002;
		public const uint EDS_ERR_MEM_ALLOC_FAILED = 0x00000003;
		public const uint EDS_ERR_MEM_FREE_FAILED = 0x00000004;
		public const uint EDS_ERR_OPERATION_CANCELLED = 0x00000005;
		public const uint EDS_ERR_INCOMPATIBLE_VERSION = 0x00000006;
		public const uint EDS_ERR_NOT_SUPPORTED = 0x00000007;
		public const uint EDS_ERR_UNEXPECTED_EXCEPTION = 0x00000008;
		public const uint EDS_ERR_PROTECTION_VIOLATION = 0x00000009;
		public const uint EDS_ERR_MISSING_SUBCOMPONENT = 0x0000000A;
		public const uint EDS_ERR_SELECTION_UNAVAILABLE = 0x0000000B;
		public const uint EDS_ERR_FILE_IO_ERROR = 0x00000020;
		public const uint EDS_ERR_FILE_TOO_MANY_OPEN = 0x00000021;
		public const uint EDS_ERR_FILE_NOT_FOUND = 0x00000022;
		public const uint EDS_ERR_FILE_OPEN_ERROR = 0x00000023;
		public const uint EDS_ERR_FILE_CLOSE_ERROR = 0x00000024;
		public const uint EDS_ERR_FILE_SEEK_ERROR = 0x00000025;
		public const uint EDS_ERR_FILE_TELL_ERROR = 0x00000026;
		public const uint EDS_ERR_FILE_READ_ERROR = 0x00000027;
		public const uint EDS_ERR_FILE_WRITE_ERROR = 0x00000028;
		public const uint EDS_ERR_FILE_PERMISSION_ERROR = 0x00000029;
		public const uint EDS_ERR_FILE_DISK_FULL_ERROR = 0x0000002A;
		public const uint EDS_ERR_FILE_ALREADY_EXISTS = 0x0000002B;
		public const uint EDS_ERR_FILE_FORMAT_UNRECOGNIZED = 0x0000002C;
		public const uint EDS_ERR_FILE_DATA_CORRUPT = 0x0000002D;
		public const uint EDS_ERR_FILE_NAMING_NA = 0x0000002E;
		public const uint EDS_ERR_DIR_NOT_FOUND = 0x00000040;
		public const uint EDS_ERR_DIR_IO_ERROR = 0x00000041;
		public const uint EDS_ERR_DIR_ENTRY_NOT_FOUND = 0x00000042;
		public const uint EDS_ERR_DIR_ENTRY_EXISTS = 0x00000043;
		public const uint EDS_ERR_DIR_NOT_EMPTY = 0x00000044;
		public const uint EDS_ERR_PROPERTIES_UNAVAILABLE = 0x00000050;
		public const uint EDS_ERR_PROPERTIES_MISMATCH = 0x00000051;
		public const uint EDS_ERR_PROPERTIES_NOT_LOADED = 0x00000053;
		public const uint EDS_ERR_INVALID_PARAMETER = 0x00000060;
		public const uint EDS_ERR_INVALID_HANDLE = 0x00000061;
		public const uint EDS_ERR_INVALID_POINTER = 0x00000062;
		public const uint EDS_ERR_INVALID_INDEX = 0x00000063;
		public const uint EDS_ERR_INVALID_LENGTH = 0x00000064;
		public const uint EDS_ERR_INVALID_FN_POINTER = 0x00000065;
		public const uint EDS_ERR_INVALID_SORT_FN = 0x00000066;
		public const uint EDS_ERR_DEVICE_NOT_FOUND = 0x00000080;
		public const uint EDS_ERR_DEVICE_BUSY = 0x00000081;
		public const uint EDS_ERR_DEVICE_INVALID = 0x00000082;
		public const uint EDS_ERR_DEVICE_EMERGENCY = 0x00000083;
		public const uint EDS_ERR_DEVICE_MEMORY_FULL = 0x00000084;
		public const uint EDS_ERR_DEVICE_INTERNAL_ERROR = 0x00000085;
		public const uint EDS_ERR_DEVICE_INVALID_PARAMETER = 0x00000086;
		public const uint EDS_ERR_DEVICE_NO_DISK = 0x00000087;
		public const uint EDS_ERR_DEVICE_DISK_ERROR = 0x00000088;
		public const uint EDS_ERR_DEVICE_CF_GATE_CHANGED = 0x00000089;
		public const uint EDS_ERR_DEVICE_DIAL_CHANGED = 0x0000008A;
		public const uint EDS_ERR_DEVICE_NOT_INSTALLED = 0x0000008B;
		public const uint EDS_ERR_DEVICE_STAY_AWAKE = 0x0000008C;
		public const uint EDS_ERR_DEVICE_NOT_RELEASED = 0x0000008D;
		public const uint EDS_ERR_STREAM_IO_ERROR = 0x000000A0;
		public const uint EDS_ERR_STREAM_NOT_OPEN = 0x000000A1;
		public const uint EDS_ERR_STREAM_ALREADY_OPEN = 0x000000A2;
		public const uint EDS_ERR_STREAM_OPEN_ERROR = 0x000000A3;
		public const uint EDS_ERR_STREAM_CLOSE_ERROR = 0x000000A4;
		public const uint EDS_ERR_STREAM_SEEK_ERROR = 0x000000A5;
		public const uint EDS_ERR_STREAM_TELL_ERROR = 0x000000A6;
		public const uint EDS_ERR_STREAM_READ_ERROR = 0x000000A7;
		public const uint EDS_ERR_STREAM_WRITE_ERROR = 0x000000A8;
		public const uint EDS_ERR_STREAM_PERMISSION_ERROR = 0x000000A9;
		public const uint EDS_ERR_STREAM_COULDNT_BEGIN_THREAD = 0x000000AA;
		public const uint EDS_ERR_STREAM_BAD_OPTIONS = 0x000000AB;
		public const uint EDS_ERR_STREAM_END_OF_STREAM = 0x000000AC;
		public const uint EDS_ERR_COMM_PORT_IS_IN_USE = 0x000000C0;
		public const uint EDS_ERR_COMM_DISCONNECTED = 0x000000C1;
		public const uint EDS_ERR_COMM_DEVICE_INCOMPATIBLE = 0x000000C2;
		public const uint EDS_ERR_COMM_BUFFER_FULL = 0x000000C3;
		public const uint EDS_ERR_COMM_USB_BUS_ERR = 0x000000C4;
		public const uint EDS_ERR_USB_DEVICE_LOCK_ERROR = 0x000000D0;
		public const uint EDS_ERR_USB_DEVICE_UNLOCK_ERROR = 0x000000D1;
		public const uint EDS_ERR_STI_UNKNOWN_ERROR = 0x000000E0;
		public const uint EDS_ERR_STI_INTERNAL_ERROR = 0x000000E1;
		public const uint EDS_ERR_STI_DEVICE_CREATE_ERROR = 0x000000E2;
		public const uint EDS_ERR_STI_DEVICE_RELEASE_ERROR = 0x000000E3;
		public const uint EDS_ERR_DEVICE_NOT_LAUNCHED = 0x000000E4;
		public const uint EDS_ERR_ENUM_NA = 0x000000F0;
		public const uint EDS_ERR_INVALID_FN_CALL = 0x000000F1;
		public const uint EDS_ERR_HANDLE_NOT_FOUND = 0x000000F2;
		public const uint EDS_ERR_INVALID_ID = 0x000000F3;
		public const uint EDS_ERR_WAIT_TIMEOUT_ERROR = 0x000000F4;
		/// <summary>
		/// The 0x20xx block is not contiguous; 0x2005, 0x2006, 0x2009 and others have no name, and
		/// GetErrorName prints them with its default text.
		/// </summary>
		public const uint EDS_ERR_SESSION_NOT_OPEN = 0x00002003;
		public const uint EDS_ERR_INVALID_TRANSACTIONID = 0x00002004;
		public const uint EDS_ERR_INCOMPLETE_TRANSFER = 0x00002007;
		public const uint EDS_ERR_INVALID_STRAGEID = 0x00002008;
		public const uint EDS_ERR_DEVICEPROP_NOT_SUPPORTED = 0x0000200A;
		public const uint EDS_ERR_INVALID_OBJECTFORMATCODE = 0x0000200B;
		public const uint EDS_ERR_SELF_TEST_FAILED = 0x00002011;
		public const uint EDS_ERR_PARTIAL_DELETION = 0x00002012;
		public const uint EDS_ERR_SPECIFICATION_BY_FORMAT_UNSUPPORTED = 0x00002014;
		public const uint EDS_ERR_NO_VALID_OBJECTINFO = 0x00002015;
		public const uint EDS_ERR_INVALID_CODE_FORMAT = 0x00002016;
		public const uint EDS_ERR_UNKNOWN_VENDER_CODE = 0x00002017;
		public const uint EDS_ERR_CAPTURE_ALREADY_TERMINATED = 0x00002018;
		public const uint EDS_ERR_INVALID_PARENTOBJECT = 0x0000201A;
		public const uint EDS_ERR_INVALID_DEVICEPROP_FORMAT = 0x0000201B;
		public const uint EDS_ERR_INVALID_DEVICEPROP_VALUE = 0x0000201C;
		public const uint EDS_ERR_SESSION_ALREADY_OPEN = 0x0000201E;
		public const uint EDS_ERR_TRANSACTION_CANCELLED = 0x0000201F;
		public const uint EDS_ERR_SPECIFICATION_OF_DESTINATION_UNSUPPORTED = 0x00002020;
		public const uint EDS_ERR_UNKNOWN_COMMAND = 0x0000A001;
		public const uint EDS_ERR_OPERATION_REFUSED = 0x0000A005;
		public const uint EDS_ERR_LENS_COVER_CLOSE = 0x0000A006;
		public const uint EDS_ERR_LOW_BATTERY = 0x0000A101;
		public const uint EDS_ERR_OBJECT_NOTREADY = 0x0000A102;
		/// <summary>
		/// These eight run from 0x8D01 to 0x8D08. For 4 to 8, the low byte equals the ShootingError
		/// value whose name matches (sensor cleaning, silent, no card, card, write protect).
		/// </summary>
		public const uint EDS_ERR_TAKE_PICTURE_AF_NG = 0x00008D01;
		public const uint EDS_ERR_TAKE_PICTURE_RESERVED = 0x00008D02;
		public const uint EDS_ERR_TAKE_PICTURE_MIRROR_UP_NG = 0x00008D03;
		public const uint EDS_ERR_TAKE_PICTURE_SENSOR_CLEANING_NG = 0x00008D04;
		public const uint EDS_ERR_TAKE_PICTURE_SILENCE_NG = 0x00008D05;
		public const uint EDS_ERR_TAKE_PICTURE_NO_CARD_NG = 0x00008D06;
		public const uint EDS_ERR_TAKE_PICTURE_CARD_NG = 0x00008D07;
		public const uint EDS_ERR_TAKE_PICTURE_CARD_PROTECT_NG = 0x00008D08;
		/// <summary>
		/// 0xF5 is one above the highest generic code, EDS_ERR_WAIT_TIMEOUT_ERROR (0xF4), even
		/// though it is declared after the larger codes. GetErrorName gives it its own case, so it
		/// prints by name.
		/// </summary>
		public const uint EDS_ERR_LAST_GENERIC_ERROR_PLUS_ONE = 0x000000F5;

		#endregion

		#region Further property IDs

		/// <summary>
		/// These fill numbers left open in the first block: 0x0A, 0x0F, 0x11 to 0x13, 0x21, 0x22,
		/// 0x30, 0x31, 0x50 to 0x59, 0x201 to 0x204, 0x415, 0x505, 0x506, 0x540 and 0x541. None of
		/// them has a member in the PropertyId enum, so casting one of these numbers to PropertyId
		/// yields an unnamed value.
		/// </summary>
		public const uint PropID_PFn = 0x0000000A;
		public const uint PropID_QuickReviewTime = 0x0000000F;
		public const uint PropID_BatteryShutterCount = 0x00000011;
		public const uint PropID_BatteryCalibration = 0x00000012;
		public const uint PropID_BatteryName = 0x00000013;
		public const uint PropID_ShutterCounter = 0x00000022;
		public const uint PropID_WFTStatus = 0x00000021;
		public const uint PropID_PhotoStudioMode = 0x00000030;
		public const uint PropID_SpecialOption = 0x00000031;
		public const uint PropID_DataInputTransmission = 0x00000050;
		public const uint PropID_Wft_ProfileLockConfig = 0x00000052;
		public const uint PropID_Wft_TransmissionConfig = 0x00000053;
		public const uint PropID_Wft_TCPIPConfig = 0x00000054;
		public const uint PropID_Wft_FTPConfig = 0x00000055;
		public const uint PropID_Wft_WirelessConfig = 0x00000056;
		public const uint PropID_Wft_WiredConfig = 0x00000057;
		public const uint PropID_Wft_SettingsName = 0x00000058;
		public const uint PropID_Wft_Info = 0x00000059;
		public const uint PropID_UserWhiteBalanceData = 0x00000201;
		public const uint PropID_UserToneCurveData = 0x00000202;
		public const uint PropID_UserPictureStyleData = 0x00000203;
		public const uint PropID_UserManualWhiteBalanceData = 0x00000204;
		public const uint PropID_TempStatus = 0x00000415;
		public const uint PropID_Evf_Sharpness = 0x00000505;
		public const uint PropID_Evf_ClickWBCoeffs = 0x00000506;
		public const uint ReservedCode1 = 3;
		public const uint ReservedCode2 = 10;
		public const uint ReservedCode3 = 19;
		/// <summary>
		/// 0x540 and 0x541 stand apart from the other Evf_ IDs, which stop at 0x50E. A range check
		/// for Evf_ IDs therefore has to reach 0x541.
		/// </summary>
		public const uint PropID_Evf_CoordinateSystem = 0x00000540;
		public const uint PropID_Evf_ZoomRect = 0x00000541;

		#endregion

		#region Name lookup

		/// <summary>
		/// Returns a readable name for a state event code.
		/// </summary>
		public static string GetStateEventName(uint stateEvent)
		{
			// Each case assigns name and breaks, and the default covers every unlisted value,
			// including 0. The method therefore always returns a non-null string and has no path
			// that throws.
			string name;
			// The case labels are the constants above, so the switch needs them to be distinct;
			// giving two state events the same number would stop it compiling.
			switch (stateEvent)
			{
				case StateEvent_All: name = "StateEvent_All"; break;
				case StateEvent_Shutdown: name = "StateEvent_Shutdown"; break;
				case StateEvent_JobStatusChanged: name = "StateEvent_JobStatusChanged"; break;
				case StateEvent_WillSoonShutDown: name = "StateEvent_WillSoonShutDown"; break;
				case StateEvent_ShutDownTimerUpdate: name = "StateEvent_ShutDownTimerUpdate"; break;
				case StateEvent_CaptureError: name = "StateEvent_CaptureError"; break;
				case StateEvent_InternalError: name = "StateEvent_InternalError"; break;
				case StateEvent_AfResult: name = "StateEvent_AfResult"; break;
				case StateEvent_BulbExposureTime: name = "StateEvent_BulbExposureTime"; break;
				// Codes from other groups land here too; for example,
				// PropertyEvent_PropertyChanged (0x101) returns "unknown state event". Route a
				// code by its group before choosing a lookup.
				default: name = "unknown state event"; break;
			}
			return name;
		}

		/// <summary>
		/// Returns a readable name for an object event code.
		/// </summary>
		public static string GetObjectEventName(uint objectEvent)
		{
			// Uses the same switch-and-default pattern as GetStateEventName, over the 0x2xx object
			// codes. The whole value is compared, with no masking.
			string name;
			switch (objectEvent)
			{
				case ObjectEvent_All: name = "ObjectEvent_All"; break;
				case ObjectEvent_VolumeInfoChanged: name = "ObjectEvent_VolumeInfoChanged"; break;
				case ObjectEvent_VolumeUpdateItems: name = "ObjectEvent_VolumeUpdateItems"; break;
				case ObjectEvent_FolderUpdateItems: name = "ObjectEvent_FolderUpdateItems"; break;
				case ObjectEvent_DirItemCreated: name = "ObjectEvent_DirItemCreated"; break;
				case ObjectEvent_DirItemRemoved: name = "ObjectEvent_DirItemRemoved"; break;
				case ObjectEvent_DirItemInfoChanged: name = "ObjectEvent_DirItemInfoChanged"; break;
				case ObjectEvent_DirItemContentChanged: name = "ObjectEvent_DirItemContentChanged"; break;
				case ObjectEvent_DirItemRequestTransfer: name = "ObjectEvent_DirItemRequestTransfer"; break;
				case ObjectEvent_DirItemRequestTransferDT: name = "ObjectEvent_DirItemRequestTransferDT"; break;
				case ObjectEvent_DirItemCancelTransferDT: name = "ObjectEvent_DirItemCancelTransferDT"; break;
				case ObjectEvent_VolumeAdded: name = "ObjectEvent_VolumeAdded"; break;
				case ObjectEvent_VolumeRemoved: name = "ObjectEvent_VolumeRemoved"; break;
				// 0x20B, which has no constant, returns this text, as does every code outside
				// 0x200 to 0x20D.
				default: name = "unknown object event"; break;
			}
			return name;
		}

		/// <summary>
		/// Returns a readable name for a property event code.
		/// </summary>
		public static string GetPropertyEventName(uint propertyEvent)
		{
			// Only the three 0x1xx codes have cases; everything else, including object and state
			// codes, returns the default text.
			string name;
			switch (propertyEvent)
			{
				case PropertyEvent_All: name = "PropertyEvent_All"; break;
				case PropertyEvent_PropertyChanged: name = "PropertyEvent_PropertyChanged"; break;
				case PropertyEvent_PropertyDescChanged: name = "PropertyEvent_PropertyDescChanged"; break;
				default: name = "unknown property event"; break;
			}
			return name;
		}

		/// <summary>
		/// Returns a short readable name for a property ID.
		/// </summary>
		public static string GetPropertyIdName(uint propertyId)
		{
			// In several cases this returns a short display label rather than the constant's name:
			// PropID_ProductName gives "Camera", PropID_ISOSpeed gives "ISO" and PropID_Evf_Mode
			// gives "LiveView". The labels are therefore not a reverse map of the constant names.
			string name;
			// Matches the whole 32-bit ID, with nothing masked first, unlike GetErrorName, so any
			// extra bit set on an ID sends it to the default.
			switch (propertyId)
			{
				// Both property blocks appear here, interleaved by value (e.g. PropID_PFn right
				// after PropID_CFn). An ID added to either block needs a case here to get a label.
				case PropID_ProductName: name = "Camera"; break;
				case PropID_BodyID: name = "BodySN"; break;
				case PropID_OwnerName: name = "Owner"; break;
				case PropID_MakerName: name = "Maker"; break;
				case PropID_DateTime: name = "DateTime"; break;
				case PropID_FirmwareVersion: name = "Firmware"; break;
				case PropID_BatteryLevel: name = "BatteryLevel"; break;
				case PropID_CFn: name = "CFn"; break;
				case PropID_PFn: name = "PFn"; break;
				case PropID_SaveTo: name = "SaveTo"; break;
				case PropID_CurrentStorage: name = "CamStorage"; break;
				case PropID_CurrentFolder: name = "CamFolder"; break;
				case PropID_MyMenu: name = "MyMenu"; break;
				case PropID_QuickReviewTime: name = "QuickReviewTime"; break;
				case PropID_BatteryQuality: name = "BatteryQual"; break;
				case PropID_BatteryShutterCount: name = "BatteryShutterCount"; break;
				case PropID_BatteryCalibration: name = "BatteryCalibration"; break;
				case PropID_BatteryName: name = "BatteryName"; break;
				case PropID_HDDirectoryStructure: name = "HDDirStruct"; break;
				case PropID_WFTStatus: name = "WFTStatus"; break;
				case PropID_ShutterCounter: name = "ShutterCounter"; break;
				case PropID_PhotoStudioMode: name = "PhotoStudioMode"; break;
				case PropID_SpecialOption: name = "SpecialOption"; break;
				case PropID_DataInputTransmission: name = "DataInputTransmission"; break;
				case PropID_Wft_ProfileLockConfig: name = "Wft_ProfileLockConfig"; break;
				case PropID_Wft_TransmissionConfig: name = "Wft_TransmissionConfig"; break;
				case PropID_Wft_TCPIPConfig: name = "Wft_TCPIPConfig"; break;
				case PropID_Wft_FTPConfig: name = "Wft_FTPConfig"; break;
				case PropID_Wft_WirelessConfig: name = "Wft_WirelessConfig"; break;
				case PropID_Wft_WiredConfig: name = "Wft_WiredConfig"; break;
				case PropID_Wft_SettingsName: name = "Wft_SettingsName"; break;
				case PropID_Wft_Info: name = "Wft_Info"; break;
				case PropID_ImageQuality: name = "ImageQuality"; break;
				case PropID_JpegQuality: name = "JpegQuality"; break;
				case PropID_Orientation: name = "Orientation"; break;
				case PropID_ICCProfile: name = "ICCProfile"; break;
				case PropID_FocusInfo: name = "FocusInfo"; break;
				case PropID_DigitalExposure: name = "DigitalExposure"; break;
				case PropID_WhiteBalance: name = "WhiteBal"; break;
				case PropID_ColorTemperature: name = "ColorTemp"; break;
				case PropID_WhiteBalanceShift: name = "WhiteBalanceShift"; break;
				case PropID_Contrast: name = "Contrast"; break;
				case PropID_ColorSaturation: name = "ColorSaturation"; break;
				case PropID_ColorTone: name = "ColorTone"; break;
				case PropID_Sharpness: name = "Sharpness"; break;
				case PropID_ColorSpace: name = "ColorSpace"; break;
				case PropID_ToneCurve: name = "ToneCurve"; break;
				case PropID_PhotoEffect: name = "PhotoEffect"; break;
				case PropID_FilterEffect: name = "FilterEffect"; break;
				case PropID_ToningEffect: name = "ToningEffect"; break;
				case PropID_ParameterSet: name = "ParameterSet"; break;
				case PropID_ColorMatrix: name = "ColorMatrix"; break;
				case PropID_PictureStyle: name = "PictureStyle"; break;
				case PropID_PictureStyleDesc: name = "PictureStyleDesc"; break;
				case PropID_PictureStyleCaption: name = "PictureStyleCaption"; break;
				case PropID_UserWhiteBalanceData: name = "UserWhiteBalanceData"; break;
				case PropID_UserToneCurveData: name = "UserToneCurveData"; break;
				case PropID_UserPictureStyleData: name = "UserPictureStyleData"; break;
				case PropID_UserManualWhiteBalanceData: name = "UserManualWhiteBalanceData"; break;
				case PropID_Linear: name = "Linear"; break;
				case PropID_ClickWBPoint: name = "ClickWBPoint"; break;
				case PropID_WBCoeffs: name = "WBCoeffs"; break;
				// This case matches only the exact value 0x80000000, not IDs that merely carry
				// that bit.
				case PropID_AtCapture_Flag: name = "AtCapture_Flag"; break;
				case PropID_AEMode: name = "AEMode"; break;
				case PropID_DriveMode: name = "DriveMode"; break;
				case PropID_ISOSpeed: name = "ISO"; break;
				case PropID_MeteringMode: name = "Metering"; break;
				case PropID_AFMode: name = "AFMode"; break;
				case PropID_Av: name = "Av"; break;
				case PropID_Tv: name = "Tv"; break;
				case PropID_ExposureCompensation: name = "ExpComp"; break;
				case PropID_FlashCompensation: name = "FlashComp"; break;
				case PropID_FocalLength: name = "FocalLength"; break;
				case PropID_AvailableShots: name = "AvailShots"; break;
				case PropID_Bracket: name = "Bracket"; break;
				case PropID_WhiteBalanceBracket: name = "WhiteBalanceBracket"; break;
				case PropID_LensName: name = "LensName"; break;
				case PropID_AEBracket: name = "AEBracket"; break;
				case PropID_FEBracket: name = "FEBracket"; break;
				case PropID_ISOBracket: name = "ISOBracket"; break;
				case PropID_NoiseReduction: name = "NoiseReduction"; break;
				case PropID_FlashOn: name = "FlashOn"; break;
				case PropID_RedEye: name = "RedEye"; break;
				case PropID_FlashMode: name = "FlashMode"; break;
				case PropID_TempStatus: name = "TempStatus"; break;
				case PropID_LensStatus: name = "LensStatus"; break;
				case PropID_Artist: name = "Artist"; break;
				case PropID_Copyright: name = "Copyright"; break;
				case PropID_DepthOfField: name = "DepthOfField"; break;
				case PropID_Evf_OutputDevice: name = "Evf_OutputDevice"; break;
				case PropID_Evf_Mode: name = "LiveView"; break;
				case PropID_Evf_WhiteBalance: name = "Evf_WhiteBalance"; break;
				case PropID_Evf_ColorTemperature: name = "Evf_ColorTemperature"; break;
				case PropID_Evf_DepthOfFieldPreview: name = "Evf_DepthOfFieldPreview"; break;
				case PropID_Evf_Sharpness: name = "Evf_Sharpness"; break;
				case PropID_Evf_ClickWBCoeffs: name = "Evf_ClickWBCoeffs"; break;
				case PropID_Evf_Zoom: name = "Evf_Zoom"; break;
				case PropID_Evf_ZoomPosition: name = "Evf_ZoomPosition"; break;
				case PropID_Evf_FocusAid: name = "Evf_FocusAid"; break;
				case PropID_Evf_Histogram: name = "Evf_Histogram"; break;
				case PropID_Evf_ImagePosition: name = "Evf_ImagePosition"; break;
				case PropID_Evf_HistogramStatus: name = "Evf_HistogramStatus"; break;
				case PropID_Evf_AFMode: name = "Evf_AFMode"; break;
				case PropID_Evf_CoordinateSystem: name = "Evf_CoordinateSystem"; break;
				case PropID_Evf_ZoomRect: name = "Evf_ZoomRect"; break;
				// PropID_Unknown (0xFFFF) gets its own label, "Unknown", so in logs it can be told
				// apart from IDs that have no case.
				case PropID_Unknown: name = "Unknown"; break;
				// Undeclared IDs and declared ones without a case, such as the GPS IDs and
				// PropID_EFCompensation, all return this same text. The number itself does not
				// appear in the result.
				default: name = "unknown property ID"; break;
			}
			return name;
		}

		/// <summary>
		/// Returns a readable name for an error code. Only the error ID part of the code is examined.
		/// </summary>
		public static string GetErrorName(uint error)
		{
			string name;
			// Only the low 16 bits choose the case, so the component and specific bits never
			// change the name: 0x02000081 and 0x00000081 both return "EDS_ERR_DEVICE_BUSY". A code
			// whose low 16 bits are zero returns "OK" whatever its upper bits hold.
			uint errorId = error & ErrorIdMask;
			switch (errorId)
			{
				// This case returns "OK" rather than the constant's name; the other cases return
				// the constant's own name as text.
				case EDS_ERR_OK: name = "OK"; break;
				case EDS_ERR_UNIMPLEMENTED: name = "EDS_ERR_UNIMPLEMENTED"; break;
				case EDS_ERR_INTERNAL_ERROR: name = "EDS_ERR_INTERNAL_ERROR"; break;
				case EDS_ERR_MEM_ALLOC_FAILED: name = "EDS_ERR_MEM_ALLOC_FAILED"; break;
				case EDS_ERR_MEM_FREE_FAILED: name = "EDS_ERR_MEM_FREE_FAILED"; break;
				case EDS_ERR_OPERATION_CANCELLED: name = "EDS_ERR_OPERATION_CANCELLED"; break;
				case EDS_ERR_INCOMPATIBLE_VERSION: name = "EDS_ERR_INCOMPATIBLE_VERSION"; break;
				case EDS_ERR_NOT_SUPPORTED: name = "EDS_ERR_NOT_SUPPORTED"; break;
				case EDS_ERR_UNEXPECTED_EXCEPTION: name = "EDS_ERR_UNEXPECTED_EXCEPTION"; break;
				case EDS_ERR_PROTECTION_VIOLATION: name = "EDS_ERR_PROTECTION_VIOLATION"; break;
				case EDS_ERR_MISSING_SUBCOMPONENT: name = "EDS_ERR_MISSING_SUBCOMPONENT"; break;
				case EDS_ERR_SELECTION_UNAVAILABLE: name = "EDS_ERR_SELECTION_UNAVAILABLE"; break;
				case EDS_ERR_FILE_IO_ERROR: name = "EDS_ERR_FILE_IO_ERROR"; break;
				case EDS_ERR_FILE_TOO_MANY_OPEN: name = "EDS_ERR_FILE_TOO_MANY_OPEN"; break;
				case EDS_ERR_FILE_NOT_FOUND: name = "EDS_ERR_FILE_NOT_FOUND"; break;
				case EDS_ERR_FILE_OPEN_ERROR: name = "EDS_ERR_FILE_OPEN_ERROR"; break;
				case EDS_ERR_FILE_CLOSE_ERROR: name = "EDS_ERR_FILE_CLOSE_ERROR"; break;
				case EDS_ERR_FILE_SEEK_ERROR: name = "EDS_ERR_FILE_SEEK_ERROR"; break;
				case EDS_ERR_FILE_TELL_ERROR: name = "EDS_ERR_FILE_TELL_ERROR"; break;
				case EDS_ERR_FILE_READ_ERROR: name = "EDS_ERR_FILE_READ_ERROR"; break;
				case EDS_ERR_FILE_WRITE_ERROR: name = "EDS_ERR_FILE_WRITE_ERROR"; break;
				case EDS_ERR_FILE_PERMISSION_ERROR: name = "EDS_ERR_FILE_PERMISSION_ERROR"; break;
				case EDS_ERR_FILE_DISK_FULL_ERROR: name = "EDS_ERR_FILE_DISK_FULL_ERROR"; break;
				case EDS_ERR_FILE_ALREADY_EXISTS: name = "EDS_ERR_FILE_ALREADY_EXISTS"; break;
				case EDS_ERR_FILE_FORMAT_UNRECOGNIZED: name = "EDS_ERR_FILE_FORMAT_UNRECOGNIZED"; break;
				case EDS_ERR_FILE_DATA_CORRUPT: name = "EDS_ERR_FILE_DATA_CORRUPT"; break;
				case EDS_ERR_FILE_NAMING_NA: name = "EDS_ERR_FILE_NAMING_NA"; break;
				case EDS_ERR_DIR_NOT_FOUND: name = "EDS_ERR_DIR_NOT_FOUND"; break;
				case EDS_ERR_DIR_IO_ERROR: name = "EDS_ERR_DIR_IO_ERROR"; break;
				case EDS_ERR_DIR_ENTRY_NOT_FOUND: name = "EDS_ERR_DIR_ENTRY_NOT_FOUND"; break;
				case EDS_ERR_DIR_ENTRY_EXISTS: name = "EDS_ERR_DIR_ENTRY_EXISTS"; break;
				case EDS_ERR_DIR_NOT_EMPTY: name = "EDS_ERR_DIR_NOT_EMPTY"; break;
				case EDS_ERR_PROPERTIES_UNAVAILABLE: name = "EDS_ERR_PROPERTIES_UNAVAILABLE"; break;
				case EDS_ERR_PROPERTIES_MISMATCH: name = "EDS_ERR_PROPERTIES_MISMATCH"; break;
				case EDS_ERR_PROPERTIES_NOT_LOADED: name = "EDS_ERR_PROPERTIES_NOT_LOADED"; break;
				case EDS_ERR_INVALID_PARAMETER: name = "EDS_ERR_INVALID_PARAMETER"; break;
				case EDS_ERR_INVALID_HANDLE: name = "EDS_ERR_INVALID_HANDLE"; break;
				case EDS_ERR_INVALID_POINTER: name = "EDS_ERR_INVALID_POINTER"; break;
				case EDS_ERR_INVALID_INDEX: name = "EDS_ERR_INVALID_INDEX"; break;
				case EDS_ERR_INVALID_LENGTH: name = "EDS_ERR_INVALID_LENGTH"; break;
				case EDS_ERR_INVALID_FN_POINTER: name = "EDS_ERR_INVALID_FN_POINTER"; break;
				case EDS_ERR_INVALID_SORT_FN: name = "EDS_ERR_INVALID_SORT_FN"; break;
				case EDS_ERR_DEVICE_NOT_FOUND: name = "EDS_ERR_DEVICE_NOT_FOUND"; break;
				case EDS_ERR_DEVICE_BUSY: name = "EDS_ERR_DEVICE_BUSY"; break;
				case EDS_ERR_DEVICE_INVALID: name = "EDS_ERR_DEVICE_INVALID"; break;
				case EDS_ERR_DEVICE_EMERGENCY: name = "EDS_ERR_DEVICE_EMERGENCY"; break;
				case EDS_ERR_DEVICE_MEMORY_FULL: name = "EDS_ERR_DEVICE_MEMORY_FULL"; break;
				case EDS_ERR_DEVICE_INTERNAL_ERROR: name = "EDS_ERR_DEVICE_INTERNAL_ERROR"; break;
				case EDS_ERR_DEVICE_INVALID_PARAMETER: name = "EDS_ERR_DEVICE_INVALID_PARAMETER"; break;
				case EDS_ERR_DEVICE_NO_DISK: name = "EDS_ERR_DEVICE_NO_DISK"; break;
				case EDS_ERR_DEVICE_DISK_ERROR: name = "EDS_ERR_DEVICE_DISK_ERROR"; break;
				case EDS_ERR_DEVICE_CF_GATE_CHANGED: name = "EDS_ERR_DEVICE_CF_GATE_CHANGED"; break;
				case EDS_ERR_DEVICE_DIAL_CHANGED: name = "EDS_ERR_DEVICE_DIAL_CHANGED"; break;
				case EDS_ERR_DEVICE_NOT_INSTALLED: name = "EDS_ERR_DEVICE_NOT_INSTALLED"; break;
				case EDS_ERR_DEVICE_STAY_AWAKE: name = "EDS_ERR_DEVICE_STAY_AWAKE"; break;
				case EDS_ERR_DEVICE_NOT_RELEASED: name = "EDS_ERR_DEVICE_NOT_RELEASED"; break;
				case EDS_ERR_STREAM_IO_ERROR: name = "EDS_ERR_STREAM_IO_ERROR"; break;
				case EDS_ERR_STREAM_NOT_OPEN: name = "EDS_ERR_STREAM_NOT_OPEN"; break;
				case EDS_ERR_STREAM_ALREADY_OPEN: name = "EDS_ERR_STREAM_ALREADY_OPEN"; break;
				case EDS_ERR_STREAM_OPEN_ERROR: name = "EDS_ERR_STREAM_OPEN_ERROR"; break;
				case EDS_ERR_STREAM_CLOSE_ERROR: name = "EDS_ERR_STREAM_CLOSE_ERROR"; break;
				case EDS_ERR_STREAM_SEEK_ERROR: name = "EDS_ERR_STREAM_SEEK_ERROR"; break;
				case EDS_ERR_STREAM_TELL_ERROR: name = "EDS_ERR_STREAM_TELL_ERROR"; break;
				case EDS_ERR_STREAM_READ_ERROR: name = "EDS_ERR_STREAM_READ_ERROR"; break;
				case EDS_ERR_STREAM_WRITE_ERROR: name = "EDS_ERR_STREAM_WRITE_ERROR"; break;
				case EDS_ERR_STREAM_PERMISSION_ERROR: name = "EDS_ERR_STREAM_PERMISSION_ERROR"; break;
				case EDS_ERR_STREAM_COULDNT_BEGIN_THREAD: name = "EDS_ERR_STREAM_COULDNT_BEGIN_THREAD"; break;
				case EDS_ERR_STREAM_BAD_OPTIONS: name = "EDS_ERR_STREAM_BAD_OPTIONS"; break;
				case EDS_ERR_STREAM_END_OF_STREAM: name = "EDS_ERR_STREAM_END_OF_STREAM"; break;
				case EDS_ERR_COMM_PORT_IS_IN_USE: name = "EDS_ERR_COMM_PORT_IS_IN_USE"; break;
				case EDS_ERR_COMM_DISCONNECTED: name = "EDS_ERR_COMM_DISCONNECTED"; break;
				case EDS_ERR_COMM_DEVICE_INCOMPATIBLE: name = "EDS_ERR_COMM_DEVICE_INCOMPATIBLE"; break;
				case EDS_ERR_COMM_BUFFER_FULL: name = "EDS_ERR_COMM_BUFFER_FULL"; break;
				case EDS_ERR_COMM_USB_BUS_ERR: name = "EDS_ERR_COMM_USB_BUS_ERR"; break;
				case EDS_ERR_USB_DEVICE_LOCK_ERROR: name = "EDS_ERR_USB_DEVICE_LOCK_ERROR"; break;
				case EDS_ERR_USB_DEVICE_UNLOCK_ERROR: name = "EDS_ERR_USB_DEVICE_UNLOCK_ERROR"; break;
				case EDS_ERR_STI_UNKNOWN_ERROR: name = "EDS_ERR_STI_UNKNOWN_ERROR"; break;
				case EDS_ERR_STI_INTERNAL_ERROR: name = "EDS_ERR_STI_INTERNAL_ERROR"; break;
				case EDS_ERR_STI_DEVICE_CREATE_ERROR: name = "EDS_ERR_STI_DEVICE_CREATE_ERROR"; break;
				case EDS_ERR_STI_DEVICE_RELEASE_ERROR: name = "EDS_ERR_STI_DEVICE_RELEASE_ERROR"; break;
				case EDS_ERR_DEVICE_NOT_LAUNCHED: name = "EDS_ERR_DEVICE_NOT_LAUNCHED"; break;
				case EDS_ERR_ENUM_NA: name = "EDS_ERR_ENUM_NA"; break;
				case EDS_ERR_INVALID_FN_CALL: name = "EDS_ERR_INVALID_FN_CALL"; break;
				case EDS_ERR_HANDLE_NOT_FOUND: name = "EDS_ERR_HANDLE_NOT_FOUND"; break;
				case EDS_ERR_INVALID_ID: name = "EDS_ERR_INVALID_ID"; break;
				case EDS_ERR_WAIT_TIMEOUT_ERROR: name = "EDS_ERR_WAIT_TIMEOUT_ERROR"; break;
				// This is declared among the later codes, but the switch compares values, so the
				// order of the cases has no effect on which one matches.
				case EDS_ERR_LAST_GENERIC_ERROR_PLUS_ONE: name = "EDS_ERR_LAST_GENERIC_ERROR_PLUS_ONE"; break;
				case EDS_ERR_SESSION_NOT_OPEN: name = "EDS_ERR_SESSION_NOT_OPEN"; break;
				case EDS_ERR_INVALID_TRANSACTIONID: name = "EDS_ERR_INVALID_TRANSACTIONID"; break;
				case EDS_ERR_INCOMPLETE_TRANSFER: name = "EDS_ERR_INCOMPLETE_TRANSFER"; break;
				case EDS_ERR_INVALID_STRAGEID: name = "EDS_ERR_INVALID_STRAGEID"; break;
				case EDS_ERR_DEVICEPROP_NOT_SUPPORTED: name = "EDS_ERR_DEVICEPROP_NOT_SUPPORTED"; break;
				case EDS_ERR_INVALID_OBJECTFORMATCODE: name = "EDS_ERR_INVALID_OBJECTFORMATCODE"; break;
				case EDS_ERR_SELF_TEST_FAILED: name = "EDS_ERR_SELF_TEST_FAILED"; break;
				case EDS_ERR_PARTIAL_DELETION: name = "EDS_ERR_PARTIAL_DELETION"; break;
				case EDS_ERR_SPECIFICATION_BY_FORMAT_UNSUPPORTED: name = "EDS_ERR_SPECIFICATION_BY_FORMAT_UNSUPPORTED"; break;
				case EDS_ERR_NO_VALID_OBJECTINFO: name = "EDS_ERR_NO_VALID_OBJECTINFO"; break;
				case EDS_ERR_INVALID_CODE_FORMAT: name = "EDS_ERR_INVALID_CODE_FORMAT"; break;
				case EDS_ERR_UNKNOWN_VENDER_CODE: name = "EDS_ERR_UNKNOWN_VENDER_CODE"; break;
				case EDS_ERR_CAPTURE_ALREADY_TERMINATED: name = "EDS_ERR_CAPTURE_ALREADY_TERMINATED"; break;
				case EDS_ERR_INVALID_PARENTOBJECT: name = "EDS_ERR_INVALID_PARENTOBJECT"; break;
				case EDS_ERR_INVALID_DEVICEPROP_FORMAT: name = "EDS_ERR_INVALID_DEVICEPROP_FORMAT"; break;
				case EDS_ERR_INVALID_DEVICEPROP_VALUE: name = "EDS_ERR_INVALID_DEVICEPROP_VALUE"; break;
				case EDS_ERR_SESSION_ALREADY_OPEN: name = "EDS_ERR_SESSION_ALREADY_OPEN"; break;
				case EDS_ERR_TRANSACTION_CANCELLED: name = "EDS_ERR_TRANSACTION_CANCELLED"; break;
				case EDS_ERR_SPECIFICATION_OF_DESTINATION_UNSUPPORTED: name = "EDS_ERR_SPECIFICATION_OF_DESTINATION_UNSUPPORTED"; break;
				case EDS_ERR_TAKE_PICTURE_AF_NG: name = "EDS_ERR_TAKE_PICTURE_AF_NG"; break;
				case EDS_ERR_TAKE_PICTURE_RESERVED: name = "EDS_ERR_TAKE_PICTURE_RESERVED"; break;
				case EDS_ERR_TAKE_PICTURE_MIRROR_UP_NG: name = "EDS_ERR_TAKE_PICTURE_MIRROR_UP_NG"; break;
				case EDS_ERR_TAKE_PICTURE_SENSOR_CLEANING_NG: name = "EDS_ERR_TAKE_PICTURE_SENSOR_CLEANING_NG"; break;
				case EDS_ERR_TAKE_PICTURE_SILENCE_NG: name = "EDS_ERR_TAKE_PICTURE_SILENCE_NG"; break;
				case EDS_ERR_TAKE_PICTURE_NO_CARD_NG: name = "EDS_ERR_TAKE_PICTURE_NO_CARD_NG"; break;
				case EDS_ERR_TAKE_PICTURE_CARD_NG: name = "EDS_ERR_TAKE_PICTURE_CARD_NG"; break;
				case EDS_ERR_TAKE_PICTURE_CARD_PROTECT_NG: name = "EDS_ERR_TAKE_PICTURE_CARD_PROTECT_NG"; break;
				case EDS_ERR_UNKNOWN_COMMAND: name = "EDS_ERR_UNKNOWN_COMMAND"; break;
				case EDS_ERR_OPERATION_REFUSED: name = "EDS_ERR_OPERATION_REFUSED"; break;
				case EDS_ERR_LENS_COVER_CLOSE: name = "EDS_ERR_LENS_COVER_CLOSE"; break;
				case EDS_ERR_LOW_BATTERY: name = "EDS_ERR_LOW_BATTERY"; break;
				case EDS_ERR_OBJECT_NOTREADY: name = "EDS_ERR_OBJECT_NOTREADY"; break;
				// The default formats the full input rather than the masked ID, as lowercase hex
				// with no prefix or leading zeros. For example, 0x0200ABCD gives "unknown error ID
				// (200abcd)", so the component bits stay visible in the text.
				default: name = string.Format("unknown error ID ({0:x})", error); break;
			}
			return name;
		}

		#endregion

		#region Callbacks

		/// <summary>
		/// If one of these delegates is handed to native code as a function pointer, that pointer
		/// does not keep the delegate alive, so the caller must hold a reference for as long as
		/// calls can arrive. No calling convention is declared, so the platform default applies
		/// (StdCall on Windows). Here outCancel is passed by reference, which default marshalling
		/// turns into a pointer to a 4-byte Win32 BOOL.
		/// </summary>
		public delegate uint DataCallback(uint uInPercent, IntPtr inContext, ref bool outCancel);

		public delegate uint StatusCallback(uint uInSize, uint uBytesWritten, uint uWriteInterval, IntPtr inContext);

		/// <summary>
		/// pBulbTime arrives as a raw pointer, so reading its target needs a Marshal call such as
		/// Marshal.ReadInt32, and the width read must match what the native side writes.
		/// </summary>
		public delegate uint ItemCallback(uint inCameraRef, uint lUnknown, IntPtr pBulbTime);

		public delegate uint ContextCallback(IntPtr inContext);

		public delegate uint TransferCallback(uint inEvent, IntPtr inRef, IntPtr inContext);

		#endregion

		/// <summary>
		/// Live view output target
		/// </summary>
		public enum OutputTarget : uint
		{
			/// <summary>None</summary>
			None = 0x0,
			/// <summary>Camera screen</summary>
			TFT = 0x1,
			/// <summary>PC</summary>
			PC = 0x2,
			/// <summary>Camera screen and PC</summary>
			BOTH = (PC | TFT),
		};

		#region Exposure compensation

		/// <summary>
		/// Exposure compensation steps
		/// </summary>
		public enum ExposureCompensation : uint
		{
			/// <summary>
			/// Positive members run from P3 down to ZERO, and every positive code is below 0x80.
			/// After the 0xFF mask, each negative member therefore lands at 0x80 or above, and no
			/// two members collide; for example, P3 is 0x18 and M3 is 0xE8.
			/// </summary>
			P3 = 0x18,
			P2_2_3 = 0x15,
			P2_1_2 = 0x14,
			P2_1_3 = 0x13,
			P2 = 0x10,
			P1_2_3 = 0xd,
			P1_1_2 = 0xc,
			P1_1_3 = 0x0b,
			P1 = 0x08,
			P2_3 = 0x05,
			P1_2 = 0x04,
			P1_3 = 0x03,
			ZERO = 0x00,
			/// <summary>
			/// Each negative member is the low byte of its positive code, negated. For M1_3, -3 as
			/// an int is 0xFFFFFFFD, and masking with 0xFF leaves 0xFD. A value matches a negative
			/// member only as that single byte, so 0xFFFFFFFD equals none of them. The cast to int
			/// comes before the negation because negating a uint constant would produce a long.
			/// </summary>
			M1_3 = (uint)(-(int)0x03 & 0xFF),
			M1_2 = (uint)(-(int)0x04 & 0xFF),
			M2_3 = (uint)(-(int)0x05 & 0xFF),
			M1 = (uint)(-(int)0x08 & 0xFF),
			M1_1_3 = (uint)(-(int)0x0b & 0xFF),
			M1_1_2 = (uint)(-(int)0x0c & 0xFF),
			M1_2_3 = (uint)(-(int)0x0d & 0xFF),
			M2 = (uint)(-(int)0x10 & 0xFF),
			M2_1_3 = (uint)(-(int)0x13 & 0xFF),
			M2_1_2 = (uint)(-(int)0x14 & 0xFF),
			M2_2_3 = (uint)(-(int)0x15 & 0xFF),
			M3 = (uint)(-(int)0x18 & 0xFF),
			/// <summary>Not available</summary>
			NA = 0xFFFFFFFF,
		};

		#endregion

		#region ImageQuality

		/// <summary>
		/// ImageQuality
		/// </summary>
		public enum ImageQuality : uint
		{
			/// <summary>Large JPEG</summary>
			Large = 0x0010,
			/// <summary>Middle JPEG</summary>
			Medium1 = 0x0510,
			/// <summary>Middle2 JPEG</summary>
			Medium2 = 0x0610,
			/// <summary>Small JPEG</summary>
			Small = 0x0210,
			/// <summary>Large JPEG Fine</summary>
			Large_Fine = 0x0013,
			/// <summary>Middle JPEG Fine</summary>
			Medium_Fine = 0x0113,
			/// <summary>Small JPEG Fine</summary>
			Small_Fine = 0x0213,
			/// <summary>Large JPEG Normal</summary>
			Large_Normal = 0x0012,
			/// <summary>Middle JPEG Normal</summary>
			Medium_Normal = 0x0112,
			/// <summary>Small JPEG Normal</summary>
			Small_Normal = 0x0212,
			/// <summary>RAW</summary>
			RAW = 0x0064,
			/// <summary>smallRAW1</summary>
			SRAW1 = 0x0164,
			/// <summary>smallRAW2</summary>
			SRAW2 = 0x0264,
			/// <summary>
			/// L_, M1_, M2_ and RAWx equal the upper 16 bits of ImageSizeCode.Large, Medium1,
			/// Medium2 and RAW. RAW_ equals the upper 16 bits of RawQualityCode.RAW, and S_
			/// (0x21FF) matches no upper half listed here.
			/// </summary>
			L_ = 0x001F,
			M1_ = 0x051F,
			M2_ = 0x061F,
			S_ = 0x21FF,
			RAW_ = 0x0024,
			RAWx = 0x002F,
		};


		/// <summary>
		/// ImageQuality
		/// </summary>
		public enum ImageQualityCode : uint
		{
			/// <summary>Large JPEG</summary>
			Large = 0x0010FF0F,
			/// <summary>Medium1 JPEG</summary>
			Medium1 = 0x0510FF0F,
			/// <summary>Medium2 JPEG</summary>
			Medium2 = 0x0610FF0F,
			/// <summary>Small JPEG</summary>
			Small = 0x0210FF0F,
			/// <summary>Large Jpeg Fine</summary>
			Large_Fine = 0x0013FF0F,
			/// <summary>Medium Jpeg Fine</summary>
			Medium_Fine = 0x0113FF0F,
			/// <summary>Large Jpeg Normal</summary>
			Large_Normal = 0x0012FF0F,
			/// <summary>Medium Jpeg Normal</summary>
			Medium_Normal = 0x0112FF0F,
			/// <summary>Small Jpeg Fine</summary>
			Small_Fine = 0x0213FF0F,
			/// <summary>Small Jpeg Normal</summary>
			Small_Normal = 0x0212FF0F,
			/// <summary>Small1 Jpeg Fine</summary>
			Small1_Fine = 0x0E13FF0F,
			/// <summary>Small1 Jpeg Normal</summary>
			Small1_Normal = 0x0E12FF0F,
			/// <summary>Small2</summary>
			Small2 = 0x0F13FF0F,
			/// <summary>Small3</summary>
			Small3 = 0x1013FF0F,

			/// <summary>RAW</summary>
			RAW = 0x0064FF0F,

			/// <summary>RAW + Large Jpeg</summary>
			RAWpLarge = 0x00640010,
			/// <summary>RAW + Medium1 Jpeg</summary>
			RAWpMedium1 = 0x00640510,
			/// <summary>RAW + Medium2 Jpeg</summary>
			RAWpMedium2 = 0x00640610,
			/// <summary>RAW + Small Jpeg</summary>
			RAWpSmall = 0x00640210,
			/// <summary>RAW + Large Jpeg Fine </summary>
			RAWpLarge_Fine = 0x00640013,
			/// <summary>RAW + Large Jpeg Normal</summary>
			RAWpLarge_Normal = 0x00640012,
			/// <summary>RAW + Medium Jpeg Fine</summary>
			RAWpMedium_Fine = 0x00640113,
			/// <summary>RAW + Medium Jpeg Normal</summary>
			RAWpMedium_Normal = 0x00640112,
			/// <summary>RAW + Small Jpeg Fine</summary>
			RAWpSmall_Fine = 0x00640213,
			/// <summary>RAW + Small Jpeg Normal</summary>
			RAWpSmall_Normal = 0x00640212,
			/// <summary>RAW + Small1 Jpeg Normal</summary>
			RAWpS1_Normal = 0x00640E12,
			/// <summary>RAW + Small1 Jpeg Fine</summary>
			RAWpS1_Fine = 0x00640E13,
			/// <summary>RAW + Small2</summary>
			RAWpS2 = 0x00640F13,
			/// <summary>RAW + Small3</summary>
			RAWpS3 = 0x00641013,

			/// <summary>mRAW</summary>
			MRAW = 0x0164FF0F,

			/// <summary>mRAW + Large Jpeg</summary>
			MRAWpLarge = 0x01640010,
			/// <summary>mRAW + Medium1 Jpeg</summary>
			MRAWpMedium1 = 0x01640510,
			/// <summary>mRAW + Medium2 Jpeg</summary>
			MRAWpMedium2 = 0x01640610,
			/// <summary>mRAW + Small Jpeg</summary>
			MRAWpSmall = 0x01640210,
			/// <summary>mRAW + Large Jpeg Fine </summary>
			MRAWpLarge_Fine = 0x01640013,
			/// <summary>mRAW + Large Jpeg Normal</summary>
			MRAWpLarge_Normal = 0x01640012,
			/// <summary>mRAW + Medium Jpeg Fine</summary>
			MRAWpMedium_Fine = 0x01640113,
			/// <summary>mRAW + Medium Jpeg Normal</summary>
			MRAWpMedium_Normal = 0x01640112,
			/// <summary>mRAW + Small Jpeg Fine</summary>
			MRAWpSmall_Fine = 0x01640213,
			/// <summary>mRAW + Small Jpeg Normal</summary>
			MRAWpSmall_Normal = 0x01640212,
			/// <summary>mRAW + Small1 Jpeg Normal</summary>
			MRAWpS1_Normal = 0x01640E12,
			/// <summary>mRAW + Small1 Jpeg Fine</summary>
			MRAWpS1_Fine = 0x01640E13,
			/// <summary>mRAW + Small2</summary>
			MRAWpS2 = 0x01640F13,
			/// <summary>mRAW + Small3</summary>
			MRAWpS3 = 0x01641013,

			/// <summary>SRAW</summary>
			SRAW = 0x0264FF0F,

			/// <summary>SRAW + Large Jpeg</summary>
			SRAWpLarge = 0x02640010,
			/// <summary>SRAW + Medium1 Jpeg</summary>
			SRAWpMedium1 = 0x02640510,
			/// <summary>SRAW + Medium2 Jpeg</summary>
			SRAWpMedium2 = 0x02640610,
			/// <summary>SRAW + Small Jpeg</summary>
			SRAWpSmall = 0x02640210,
			/// <summary>SRAW + Large Jpeg Fine </summary>
			SRAWpLarge_Fine = 0x02640013,
			/// <summary>SRAW + Large Jpeg Normal</summary>
			SRAWpLarge_Normal = 0x02640012,
			/// <summary>SRAW + Medium Jpeg Fine</summary>
			SRAWpMedium_Fine = 0x02640113,
			/// <summary>SRAW + Medium Jpeg Normal</summary>
			SRAWpMedium_Normal = 0x02640112,
			/// <summary>SRAW + Small Jpeg Fine</summary>
			SRAWpSmall_Fine = 0x02640213,
			/// <summary>SRAW + Small Jpeg Normal</summary>
			SRAWpSmall_Normal = 0x02640212,
			/// <summary>SRAW + Small1 Jpeg Normal</summary>
			SRAWpS1_Normal = 0x02640E12,
			/// <summary>SRAW + Small1 Jpeg Fine</summary>
			SRAWpS1_Fine = 0x02640E13,
			/// <summary>SRAW + Small2</summary>
			SRAWpS2 = 0x02640F13,
			/// <summary>SRAW + Small3</summary>
			SRAWpS3 = 0x02641013,
		};

		#endregion

		#region Camera Focus EVF

		/// <summary>
		/// Camera Focus EVF
		/// </summary>
		public enum EvfAfCommand : uint
		{
			/// <summary>End Evf AF</summary>
			CameraCommand_EvfAf_OFF = 0,
			/// <summary>Evf AF ON</summary>
			CameraCommand_EvfAf_ON = 1,
		};

		#endregion

		#region Seek origin

		/// <summary>
		/// Stream seek origin
		/// </summary>
		public enum SeekOrigin : uint
		{
			/// <summary>Current position</summary>
			Cur = 0x00000000,
			/// <summary>Start of the stream</summary>
			Begin = 0x00000001,
			/// <summary>End of the stream</summary>
			End = 0x00000002,
		};

		#endregion

		/// <summary>
		/// RAW image quality
		/// </summary>
		public enum RawImageQuality : uint
		{
			/// <summary>
			/// This uses the same layout as ImageQualityCode. A single format puts its 16-bit code
			/// in the upper half with filler 0xFF0F below, and a RAW + JPEG pair puts the RAW code
			/// above and the JPEG code below; for example, RAWpLarge_Fine 0x00640013 is RAW 0x0064
			/// over Large_Fine 0x0013. SRAW1 and SRAW2 carry the numbers that ImageQualityCode
			/// names MRAW and SRAW.
			/// </summary>
			Large_Fine = 0x0013FF0F,
			Medium_Fine = 0x0113FF0F,
			Large_Normal = 0x0012FF0F,
			Medium_Normal = 0x0112FF0F,
			Small_Fine = 0x0213FF0F,
			Small_Normal = 0x0212FF0F,
			RAW = 0x0064FF0F,
			RAWpLarge_Fine = 0x00640013,
			RAWpLarge_Normal = 0x00640012,
			RAWpMedium_Fine = 0x00640113,
			RAWpMedium_Normal = 0x00640112,
			RAWpSmall_Fine = 0x00640213,
			RAWpSmall_Normal = 0x00640212,
			SRAW1 = 0x0164FF0F,
			SRAW1pLarge_Fine = 0x01640013,
			SRAW1pLarge_Normal = 0x01640012,
			SRAW1pMedium_Fine = 0x01640113,
			SRAW1pMedium_Normal = 0x01640112,
			SRAW1pSmall_Fine = 0x01640213,
			SRAW1pSmall_Normal = 0x01640212,
			SRAW2 = 0x0264FF0F,
			SRAW2pLarge_Fine = 0x02640013,
			SRAW2pLarge_Normal = 0x02640012,
			SRAW2pMedium_Fine = 0x02640113,
			SRAW2pMedium_Normal = 0x02640112,
			SRAW2pSmall_Fine = 0x02640213,
			SRAW2pSmall_Normal = 0x02640212,
		};

		/// <summary>
		/// File creation disposition
		/// </summary>
		public enum FileCreateDisposition : uint
		{
			/// <summary>
			/// Values run from 0 to 4 in declaration order. CreateNew is 0, so a
			/// default-initialised value of this type selects it.
			/// </summary>
			CreateNew = 0,
			CreateAlways = 1,
			OpenExisting = 2,
			OpenAlways = 3,
			TruncateExsisting = 4,
		};

		/// <summary>
		/// Image size codes
		/// </summary>
		public enum ImageSizeCode : uint
		{
			/// <summary>
			/// Each single size has its code in the upper half and 0x000F below. Each RAW pair
			/// keeps RAW's 0x002F above and puts the size's upper half below; for example,
			/// RAWpMedium1 is 0x002F051F, RAW over Medium1's 0x051F. RawQualityCode repeats all
			/// nine numbers, with RAW renamed RAWx there.
			/// </summary>
			Large = 0x001F000F,
			Medium1 = 0x051F000F,
			Medium2 = 0x061F000F,
			Small = 0x021F000F,
			RAW = 0x002F000F,
			RAWpLarge = 0x002F001F,
			RAWpMedium1 = 0x002F051F,
			RAWpMedium2 = 0x002F061F,
			RAWpSmall = 0x002F021F,
		};

		/// <summary>
		/// Progress report mode
		/// </summary>
		public enum ReportMode : uint
		{
			/// <summary>
			/// NoReport is 0, so a zeroed value selects it; Periodically (2) is the only other
			/// non-zero choice besides Done.
			/// </summary>
			NoReport = 0,
			Done = 1,
			Periodically = 2,
		};

		/// <summary>
		/// Image quality codes
		/// </summary>
		public enum ImageQualityDirectCode : uint
		{
			/// <summary>
			/// Here a single format sits in the upper half with zeros below, not 0xFF0F or 0x0F0F,
			/// and RAW is 0x0024 rather than 0x0064, so these values equal no member of
			/// ImageQualityCode. ImageQualityCodeNormal, ImageQualityCodeRaw and RawQualityCode
			/// reuse these numbers.
			/// </summary>
			Large_Fine = 0x00130000,
			Medium_Fine = 0x01130000,
			Large_Normal = 0x00120000,
			Medium_Normal = 0x01120000,
			Small_Fine = 0x02130000,
			Small_Normal = 0x02120000,
			RAW = 0x00240000,
			/// <summary>
			/// This is the only RAW + JPEG pair in the list: RAW's 0x0024 in the upper half over
			/// Large_Fine's 0x0013.
			/// </summary>
			RAWpLarge_Fine = 0x00240013,
		};

		/// <summary>
		/// Save destination
		/// </summary>
		public enum SaveDestination : uint
		{
			/// <summary>
			/// These are the same numbers as SaveTo_Camera, SaveTo_Host and SaveTo_Both, so a uint
			/// holding one of those constants casts straight to this enum, where Host is named
			/// Computer.
			/// </summary>
			Camera = 1,
			Computer = 2,
			Both = 3,
		};

		/// <summary>
		/// ISO speed
		/// </summary>
		public enum IsoSpeed : uint
		{
			/// <summary>
			/// The numbers are codes, not the ISO values in the names, though they rise with them;
			/// ISO_100, for instance, is 0x48 (72), not 100. Auto is 0, so a zeroed value reads as
			/// Auto.
			/// </summary>
			Auto = 0x00,
			ISO_6 = 0x1C,
			ISO_12 = 0x30,
			ISO_25 = 0x38,
			ISO_50 = 0x40,
			ISO_100 = 0x48,
			ISO_125 = 0x4B,
			ISO_160 = 0x4D,
			ISO_200 = 0x50,
			ISO_250 = 0x53,
			ISO_320 = 0x55,
			ISO_400 = 0x58,
			ISO_500 = 0x5B,
			ISO_640 = 0x5D,
			ISO_800 = 0x60,
			ISO_1000 = 0x63,
			ISO_1250 = 0x65,
			ISO_1600 = 0x68,
			ISO_2000 = 0x6B,
			ISO_2500 = 0x6D,
			ISO_3200 = 0x70,
			ISO_4000 = 0x73,
			ISO_5000 = 0x75,
			ISO_6400 = 0x78,
			ISO_12800 = 0x80,
			ISO_25600 = 0x88,
			ISO_51200 = 0x90,
			ISO_102400 = 0x98,
		};

		/// <summary>
		/// Transfer option
		/// </summary>
		public enum TransferOption : uint
		{
			/// <summary>
			/// ByDirectTransfer (1) and ByRelease (2) are single bits, and ToDesktop is 0x100.
			/// ToDesktop therefore ORs with either of the first two without overlap: ByRelease |
			/// ToDesktop = 0x102.
			/// </summary>
			ByDirectTransfer = 1,
			ByRelease = 2,
			ToDesktop = 0x100,
		};

		#region Switch state

		/// <summary>
		/// Off/On switch
		/// </summary>
		public enum SwitchState : uint
		{
			/// <summary>Off</summary>
			Off = 0x0,
			/// <summary>On</summary>
			On = 0x1,
		};
		#endregion

		#region ETTL2 Mode

		/// <summary>
		/// ETTL2 Mode
		/// </summary>
		public enum Ettl2Mode : int
		{
			/// <summary>Evaluative</summary>
			kEdsETTL2ModeEvaluative = 0x00000000,
			/// <summary>Average</summary>
			kEdsETTL2ModeAverage = 0x00000001,
		};
		#endregion


		#region Picture Style

		/// <summary> 
		/// Picture Style
		/// </summary>
		public enum PictureStyle : uint
		{
			/// <summary>Standard</summary>
			Standard = 0x0081,
			/// <summary>Portrait</summary>
			Portrait = 0x0082,
			/// <summary>Landscape</summary>
			Landscape = 0x0083,
			/// <summary>Neutral</summary>
			Neutral = 0x0084,
			/// <summary>Faithful</summary>
			Faithful = 0x0085,
			/// <summary>Monochrome</summary>
			Monochrome = 0x0086,
		};

		#endregion

		/// <summary>
		/// Rectangle
		/// </summary>
		public struct Rect2
		{
			/// <summary>
			/// Field order is memory order under the default sequential layout: four 4-byte ints,
			/// 16 bytes, with Left at offset 0 and Bottom at 12. Rect2 is embedded in ShutterInfo,
			/// FocusPointInfo and Header, so reordering these fields shifts their layouts too.
			/// </summary>
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		};

		#region Yes/No

		/// <summary>
		/// Yes/No
		/// </summary>
		public enum YesNo2 : uint
		{
			/// <summary>No</summary>
			No = 0,
			/// <summary>Yes</summary>
			Yes = 1,
		};
		#endregion

		/// <summary>
		/// Rational property value
		/// </summary>
		public struct PropertyValue
		{
			/// <summary>
			/// Two 4-byte fields make 8 bytes; Numerator is signed while Denominator is unsigned, so
			/// a negative numerator survives but a denominator above int.MaxValue needs the uint.
			/// </summary>
			public int Numerator;
			public uint Denominator;
		};

		#region Property ID

		/// <summary>
		/// The members have the same numbers as the PropID_ constants of the first block, so
		/// (PropertyId)PropID_Av equals PropertyId.PropID_Av. IDs from the later block (PFn,
		/// TempStatus, Evf_Sharpness and others) have no member here. Nothing ties the enum to the
		/// constants, so a number changed in one place silently disagrees with the other.
		/// </summary>
		public enum PropertyId : uint
		{
			#region EOS Capture
			/// <summary>Camera Model Name</summary>
			PropID_ProductName = 0x00000002,
			/// <summary>Body ID</summary>
			PropID_BodyID = 0x00000003,
			/// <summary>Owner's Name</summary>
			PropID_OwnerName = 0x00000004,
			/// <summary>Camera Manufacturer Name</summary>
			PropID_MakerName = 0x00000005,
			/// <summary>Date/Time</summary>
			PropID_DateTime = 0x00000006,
			/// <summary>Camera Firmware Version</summary>
			PropID_FirmwareVersion = 0x00000007,
			/// <summary>Battery Level</summary>
			PropID_BatteryLevel = 0x00000008,
			/// <summary>Custom Functions</summary>
			PropID_CFn = 0x00000009,
			/// <summary>Save Destination</summary>
			PropID_SaveTo = 0x0000000b,
			/// <summary>Current save storage media</summary>
			PropID_CurrentStorage = 0x0000000c,
			/// <summary>Current save folder</summary>
			PropID_CurrentFolder = 0x0000000d,
			/// <summary>MyMenu registration</summary>
			PropID_MyMenu = 0x0000000e,
			/// <summary>Battery Quality</summary>
			PropID_BatteryQuality = 0x00000010,
			#endregion

			#region EOS Shooting Settings
			/// <summary>HD Directory Structure</summary>
			PropID_HDDirectoryStructure = 0x00000020,
			/// <summary>Image Quality</summary>
			PropID_ImageQuality = 0x00000100,
			/// <summary>Jpeg Quality</summary>
			PropID_JpegQuality = 0x00000101,
			/// <summary>Orientation</summary>
			PropID_Orientation = 0x00000102,
			/// <summary>ICC Profile</summary>
			PropID_ICCProfile = 0x00000103,
			/// <summary>Focus information</summary>
			PropID_FocusInfo = 0x00000104,
			/// <summary>Digital exposure</summary>
			PropID_DigitalExposure = 0x00000105,
			/// <summary>WB Setting</summary>
			PropID_WhiteBalance = 0x00000106,
			/// <summary>Color Temperature</summary>
			PropID_ColorTemperature = 0x00000107,
			/// <summary>WB Shift</summary>
			PropID_WhiteBalanceShift = 0x00000108,
			/// <summary>Contrast</summary>
			PropID_Contrast = 0x00000109,
			/// <summary>Saturation</summary>
			PropID_ColorSaturation = 0x0000010a,
			/// <summary>Color Tone</summary>
			PropID_ColorTone = 0x0000010b,
			/// <summary>Sharpness</summary>
			PropID_Sharpness = 0x0000010c,
			/// <summary>Color Space</summary>
			PropID_ColorSpace = 0x0000010d,
			/// <summary>Tone Curve</summary>
			PropID_ToneCurve = 0x0000010e,
			/// <summary>Photo Effect</summary>
			PropID_PhotoEffect = 0x0000010f,
			/// <summary>Filter Effect</summary>
			PropID_FilterEffect = 0x00000110,
			/// <summary>Toning Effect</summary>
			PropID_ToningEffect = 0x00000111,
			/// <summary>Parameter Set</summary>
			PropID_ParameterSet = 0x00000112,
			/// <summary>Color matrix</summary>
			PropID_ColorMatrix = 0x00000113,
			/// <summary>PictureStyle</summary>
			PropID_PictureStyle = 0x00000114,
			/// <summary>PictureStyle Description</summary>
			PropID_PictureStyleDesc = 0x00000115,
			/// <summary>PictureStyle caption</summary>
			PropID_PictureStyleCaption = 0x00000200,
			/// <summary>Linear</summary>
			PropID_Linear = 0x00000300,
			/// <summary>Click WB</summary>
			PropID_ClickWBPoint = 0x00000301,
			/// <summary>WB Coefficients</summary>
			PropID_WBCoeffs = 0x00000302,
			/// <summary>At capture flag</summary>
			PropID_AtCapture_Flag = 0x80000000,
			/// <summary>Auto Exposure Setting</summary>
			PropID_AEMode = 0x00000400,
			/// <summary>Drive Mode</summary>
			PropID_DriveMode = 0x00000401,
			/// <summary>ISO</summary>
			PropID_ISOSpeed = 0x00000402,
			/// <summary>Metering Mode</summary>
			PropID_MeteringMode = 0x00000403,
			/// <summary>AF Mode</summary>
			PropID_AFMode = 0x00000404,
			/// <summary>Av</summary>
			PropID_Av = 0x00000405,
			/// <summary>Tv</summary>
			PropID_Tv = 0x00000406,
			/// <summary>Exposure Compensation</summary>
			PropID_ExposureCompensation = 0x00000407,
			/// <summary>Flash exposure compensation</summary>
			PropID_FlashCompensation = 0x00000408,
			/// <summary>Focal Length</summary>
			PropID_FocalLength = 0x00000409,
			/// <summary>Available shots</summary>
			PropID_AvailableShots = 0x0000040a,
			/// <summary>Bracket</summary>
			PropID_Bracket = 0x0000040b,
			/// <summary>WB Bracketing</summary>
			PropID_WhiteBalanceBracket = 0x0000040c,
			/// <summary>Lens Name</summary>
			PropID_LensName = 0x0000040d,
			/// <summary>AEB Setting</summary>
			PropID_AEBracket = 0x0000040e,
			/// <summary>FEB Setting</summary>
			PropID_FEBracket = 0x0000040f,
			/// <summary>ISOB Setting</summary>
			PropID_ISOBracket = 0x00000410,
			/// <summary>Noise reduction</summary>
			PropID_NoiseReduction = 0x00000411,
			/// <summary>Flash On/Off</summary>
			PropID_FlashOn = 0x00000412,
			/// <summary>Red-Eye On/Off</summary>
			PropID_RedEye = 0x00000413,
			/// <summary>Flash mode</summary>
			PropID_FlashMode = 0x00000414,
			/// <summary>Lens attachment status</summary>
			PropID_LensStatus = 0x00000416,
			/// <summary>Artist</summary>
			PropID_Artist = 0x00000418,
			/// <summary>Copyright</summary>
			PropID_Copyright = 0x00000419,
			/// <summary>Depth of Field</summary>
			PropID_DepthOfField = 0x0000041b,
			/// <summary>EF Compensation</summary>
			PropID_EFCompensation = 0x0000041e,
			#endregion

			#region EOS Live View
			/// <summary>Live View Output Device</summary>
			PropID_Evf_OutputDevice = 0x00000500,
			/// <summary>Live View Mode</summary>
			PropID_Evf_Mode = 0x00000501,
			/// <summary>Live View White Balance</summary>
			PropID_Evf_WhiteBalance = 0x00000502,
			/// <summary>Live View Color Temperature</summary>
			PropID_Evf_ColorTemperature = 0x00000503,
			/// <summary>Live View Depth of Field Preview</summary>
			PropID_Evf_DepthOfFieldPreview = 0x00000504,
			/// <summary>Live View Zoom Scaling Factor</summary>
			PropID_Evf_Zoom = 0x00000507,
			/// <summary>Live View Zoom Position</summary>
			PropID_Evf_ZoomPosition = 0x00000508,
			/// <summary>Live View Focus Aid</summary>
			PropID_Evf_FocusAid = 0x00000509,
			/// <summary>Live View Histogram Information</summary>
			PropID_Evf_Histogram = 0x0000050A,
			/// <summary>Live View Image Position</summary>
			PropID_Evf_ImagePosition = 0x0000050B,
			/// <summary>Live View Histogram Display Status</summary>
			PropID_Evf_HistogramStatus = 0x0000050C,
			/// <summary>Evf AF Mode</summary>
			PropID_Evf_AFMode = 0x0000050e,
			#endregion

			#region EOS Variable (GPS)
			/// <summary>GPS Version</summary>
			PropID_GPSVersionID = 0x00000800,
			/// <summary>GPS Latitude Reference</summary>
			PropID_GPSLatitudeRef = 0x00000801,
			/// <summary>GPS Latitude</summary>
			PropID_GPSLatitude = 0x00000802,
			/// <summary>GPS Longitude Reference</summary>
			PropID_GPSLongitudeRef = 0x00000803,
			/// <summary>GPS Longitude</summary>
			PropID_GPSLongitude = 0x00000804,
			/// <summary>GPS Altitude Reference</summary>
			PropID_GPSAltitudeRef = 0x00000805,
			/// <summary>GPS Altitude</summary>
			PropID_GPSAltitude = 0x00000806,
			/// <summary>GPS Time</summary>
			PropID_GPSTimeStamp = 0x00000807,
			/// <summary>GPS Satellites</summary>
			PropID_GPSSatellites = 0x00000808,
			/// <summary>GPS Receiver Status</summary>
			PropID_GPSStatus = 0x00000809,
			/// <summary>GPS Map Datum</summary>
			PropID_GPSMapDatum = 0x00000812,
			/// <summary>GPS Date</summary>
			PropID_GPSDateStamp = 0x0000081D,
			#endregion

			/// <summary>Unknown property</summary>
			PropID_Unknown = 0x0000ffff,
		};

		#endregion

		/// <summary>
		/// Device information
		/// </summary>
		public struct DeviceInfo
		{
			/// <summary>
			/// ByValTStr with SizeConst 256 embeds a fixed 256-character buffer in the struct. With
			/// the default ANSI character set that is 256 bytes per string, longer text is cut to
			/// leave room for the terminator, and the struct totals 256 + 256 + 4 + 4 = 520 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string ProductName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string OwnerName;
			public uint Reserved1;
			public uint Reserved2;
		};

		/// <summary>
		/// The fields are laid out in declaration order: Width, Height, ComponentCount and
		/// ComponentDepth at offsets 0 to 12, Bounds from 16 to 31, then Flags at 32 and Count at
		/// 36, for 40 bytes in all.
		/// </summary>
		public struct ShutterInfo
		{
			public uint Width;
			public uint Height;
			public uint ComponentCount;
			public uint ComponentDepth;
			public Rect2 Bounds;
			public uint Flags;
			public uint Count;
		};

		/// <summary>
		/// Values is an inline array of exactly 128 ints (512 bytes), so the struct is 12 + 512 =
		/// 524 bytes. ByValArray needs the managed array to hold 128 elements when it is marshalled
		/// to native memory; a shorter array makes the marshaller throw.
		/// </summary>
		public struct PictureStyleInfo
		{
			public int Mode;
			public uint Flags;
			public int Contrast;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public int[] Values;
		};

		/// <summary>
		/// Three uints, a 16-byte Rect2 and one more uint make 32 bytes, which sets the 128 × 32 =
		/// 4096-byte span of Header.Points.
		/// </summary>
		public struct FocusPointInfo
		{
			public uint X6;
			public uint Y6;
			public uint Weight;
			public Rect2 Region;
			public uint Status;
		};

		/// <summary>
		/// Pack = 2 caps field alignment at 2 bytes. Three ints still make 12 bytes with no
		/// padding, but a FocusFrame embedded in another struct is aligned on 2 rather than 4,
		/// which moves the offsets of whatever follows it. Removing the attribute would change
		/// those offsets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 2)]
		public struct FocusFrame
		{
			public int Top;
			public int Left;
			public int Index;
		};

		/// <summary>
		/// Four uints make 16 bytes; Frame embeds 256 of these, 4096 bytes in total.
		/// </summary>
		public struct ExposureFrame
		{
			public uint Intensity;
			public uint Red;
			public uint Green;
			public uint Blue;
		};

		#region Exposure program

		/// <summary>
		/// Exposure program
		/// </summary>
		public enum ExposureProgram : uint
		{
			/// <summary>Program</summary>
			Program = 0,
			/// <summary>Tv</summary>
			Tv = 1,
			/// <summary>Av</summary>
			Av = 2,
			/// <summary>Manual</summary>
			Manual = 3,
			/// <summary>Bulb</summary>
			Bulb = 4,
			/// <summary>A/DEP</summary>
			A_DEP = 5,
			/// <summary>DEP</summary>
			DEP = 6,
			/// <summary>Camera settings registered</summary>
			Camera_settings_registered = 7,
			/// <summary>Lock</summary>
			Lock = 8,
			/// <summary>Auto</summary>
			Auto = 9,
			/// <summary>Night scene portrait</summary>
			Night_scene_portrait = 10,
			/// <summary>Sports</summary>
			Sports = 11,
			/// <summary>Portrait</summary>
			Portrait = 12,
			/// <summary>Landscape</summary>
			Landscape = 13,
			/// <summary>Close Up</summary>
			Close_Up = 14,
			/// <summary>Flash Off</summary>
			Flash_Off = 15,
			/// <summary>Creative Auto</summary>
			Creative_Auto = 19,
			/// <summary>Movie</summary>
			Movie = 20,
			/// <summary>Photo In Movie</summary>
			Photo_In_Movie = 21,
		};

		#endregion

		#region Aperture
		/// <summary>
		/// Aperture
		/// </summary>
		public enum Aperture : uint
		{
			/// <summary>Not available</summary>
			NA = 0x00,
			/// <summary>F Number</summary>
			f1 = 0x08,
			/// <summary>F Number</summary>
			f1_1 = 0x0b,
			/// <summary>F Number</summary>
			f1_2_1_2 = 0x0c,
			/// <summary>F Number</summary>
			f1_2 = 0x0d,
			/// <summary>F Number</summary>
			f1_4 = 0x10,
			/// <summary>F Number</summary>
			f1_6 = 0x13,
			/// <summary>F Number</summary>
			f1_8_1_2 = 0x14,
			/// <summary>F Number</summary>
			f1_8 = 0x15,
			/// <summary>F Number</summary>
			f2 = 0x18,
			/// <summary>F Number</summary>
			f2_2 = 0x1b,
			/// <summary>F Number</summary>
			f2_5_1_2 = 0x1c,
			/// <summary>F Number</summary>
			f2_5 = 0x1d,
			/// <summary>F Number</summary>
			f2_8 = 0x20,
			/// <summary>F Number</summary>
			f3_2 = 0x23,
			/// <summary>F Number</summary>
			f3_5_1_2 = 0x24,
			/// <summary>F Number</summary>
			f3_5 = 0x25,
			/// <summary>F Number</summary>
			f4 = 0x28,
			/// <summary>F Number</summary>
			f4_5 = 0x2b,
			/// <summary>F Number</summary>
			f4_5_1_2 = 0x2c,
			/// <summary>F Number</summary>
			f5_0 = 0x2d,
			/// <summary>F Number</summary>
			f5_6 = 0x30,
			/// <summary>F Number</summary>
			f6_3 = 0x33,
			/// <summary>F Number</summary>
			f6_7 = 0x34,
			/// <summary>F Number</summary>
			f7_1 = 0x35,
			/// <summary>F Number</summary>
			f8 = 0x38,
			/// <summary>F Number</summary>
			f9 = 0x3b,
			/// <summary>F Number</summary>
			f9_5 = 0x3c,
			/// <summary>F Number</summary>
			f10 = 0x3d,
			/// <summary>F Number</summary>
			f11 = 0x40,
			/// <summary>F Number</summary>
			f13 = 0x43,
			/// <summary>F Number</summary>
			f13_1_2 = 0x44,
			/// <summary>F Number</summary>
			f14 = 0x45,
			/// <summary>F Number</summary>
			f16 = 0x48,
			/// <summary>F Number</summary>
			f18 = 0x4b,
			/// <summary>F Number</summary>
			f19 = 0x4c,
			/// <summary>F Number</summary>
			f20 = 0x4d,
			/// <summary>F Number</summary>
			f22 = 0x50,
			/// <summary>F Number</summary>
			f25 = 0x53,
			/// <summary>F Number</summary>
			f27 = 0x54,
			/// <summary>F Number</summary>
			f29 = 0x55,
			/// <summary>F Number</summary>
			f32 = 0x58,
			/// <summary>F Number</summary>
			f36 = 0x5b,
			/// <summary>F Number</summary>
			f38 = 0x5c,
			/// <summary>F Number</summary>
			f40 = 0x5d,
			/// <summary>F Number</summary>
			f45 = 0x60,
			/// <summary>F Number</summary>
			f51 = 0x63,
			/// <summary>F Number</summary>
			f54 = 0x64,
			/// <summary>F Number</summary>
			f57 = 0x65,
			/// <summary>F Number</summary>
			f64 = 0x68,
			/// <summary>F Number</summary>
			f72 = 0x6b,
			/// <summary>F Number</summary>
			f76 = 0x6c,
			/// <summary>F Number</summary>
			f80 = 0x6d,
			/// <summary>F Number</summary>
			f91 = 0x70,
			/// <summary>
			/// NA (0) and NV (all bits set) both mark a missing aperture, at opposite ends of the
			/// range. The codes between them rise with the f-number in the name, from f1 at 0x08 to
			/// f91 at 0x70, so comparing codes orders apertures the same way.
			/// </summary>
			NV = 0xffffffff,
		};
		#endregion

		#region Bracket flags

		/// <summary>
		/// Bracket flags
		/// </summary>
		public enum AfModeFlags : uint
		{
			/// <summary>
			/// The members are bracket bits: AE 1, ISO 2, WB 4 and FE 8 equal Bracket_AEB,
			/// Bracket_ISOB, Bracket_WBB and Bracket_FEB. Each combined member is the OR of its
			/// parts; for example, AE_WB_FE = 1 | 4 | 8 = 13, and AE_ISO_WB_FE is 15.
			/// </summary>
			Off = 0x00,
			AE = 0x01,
			ISO = 0x02,
			AE_ISO = (AE | ISO),
			WB = 0x04,
			AE_WB = (AE | WB),
			ISO_WB = (ISO | WB),
			AE_ISO_WB = (AE | ISO | WB),
			FE = 0x08,
			AE_FE = (AE | FE),
			ISO_FE = (ISO | FE),
			AE_ISO_FE = (AE | ISO | FE),
			WB_FE = (WB | FE),
			AE_WB_FE = (AE | WB | FE),
			ISO_WB_FE = (ISO | WB | FE),
			AE_ISO_WB_FE = (AE | ISO | WB | FE),
			/// <summary>
			/// OFF (all bits set) and Off (0) differ only in letter case. OFF equals
			/// Bracket_Unknown and has every bit on, so every flag test passes for it, while Off
			/// has no bits set.
			/// </summary>
			OFF = 0xffffffff,
		};

		/// <summary>
		/// Color space
		/// </summary>
		public enum ColorSpace : uint
		{
			/// <summary>sRGB</summary>
			sRGB = 1,
			/// <summary>AdobeRGB</summary>
			AdobeRGB = 2,
		};

		#endregion


		#region Drive modes
		/// <summary> 
		/// Drive mode
		/// </summary>
		public enum DriveModeSingle : uint
		{
			/// <summary>Single shot</summary>
			Single = 0,
			/// <summary>High speed Continuous shooting</summary>
			High_Speed_Cont = 4,
			/// <summary>Low speed continuous shooting</summary>
			Low_Speed_Cont = 5,
			/// <summary>10-sec. self-timer</summary>
			_10s_Timer = 16,
		};

		/// <summary>
		/// Drive mode with timers
		/// </summary>
		public enum DriveModeTimer : uint
		{
			/// <summary>Single shot</summary>
			Single = 0,
			/// <summary>Continuous shooting</summary>
			Continuous = 1,
			/// <summary>10-sec. self-timer</summary>
			_10s_Timer = 16,
			/// <summary>2-sec. self-timer</summary>
			_2s_Timer = 17,
		};

		/// <summary>
		/// Drive mode with continuous shooting speeds
		/// </summary>
		public enum DriveModeSpeed : uint
		{
			/// <summary>Single shot</summary>
			Single = 0,
			/// <summary>High speed continuous shooting</summary>
			High_Speed_Cont = 4,
			/// <summary>Low speed continuous shooting</summary>
			Low_Speed_Cont = 5,
			/// <summary>10-sec. self-timer</summary>
			_10s_Timer = 16,
			/// <summary>2-sec. self-timer</summary>
			_2s_Timer = 17,
		};
		#endregion

		#region View state

		/// <summary>
		/// Display state of an item
		/// </summary>
		public enum ViewState : uint
		{
			/// <summary>Hide </summary>
			Hide = 0,
			/// <summary>Normal setting</summary>
			Normal = 1,
			/// <summary>Display grayed out</summary>
			Grayout = 2,
		};
		#endregion

		#region Zoom

		/// <summary>
		/// Live view zoom level
		/// </summary>
		public enum ZoomLevel : uint
		{
			/// <summary>
			/// These are the same numbers as EvfZoom_Fit, EvfZoom_x5 and EvfZoom_x10. There is no
			/// member for 0, so a zeroed value is unnamed.
			/// </summary>
			Zoom_to_fit = 0x1,
			Zoom_x5 = 0x5,
			Zoom_x10 = 0xA,
		};
		#endregion

		/// <summary>
		/// Image type
		/// </summary>
		public enum ImageType : uint
		{
			/// <summary>
			/// Numbered from 0 to 4 starting at FullView, so a default-initialised ImageType
			/// selects FullView. These are separate from the ImageType_ int constants above, which
			/// use 1 for Jpeg.
			/// </summary>
			FullView = 0,
			Thumbnail = 1,
			Preview = 2,
			RAWThumbnail = 3,
			RAWFullView = 4,
		};

		#region Data Type
		/// <summary>
		/// Data Type
		/// </summary>
		public enum DataType : uint
		{
			/// <summary>Unknown Type</summary>
			Unknown = 0,
			/// <summary>Boolean</summary>
			Bool = 1,
			/// <summary>String (Null-Terminated)</summary>
			String = 2,
			/// <summary>Signed 8-Bit Integer</summary>
			Int8 = 3,
			/// <summary>Unsigned 8-Bit Integer</summary>
			UInt8 = 6,
			/// <summary>Signed 16-Bit Integer</summary>
			Int16 = 4,
			/// <summary>Unsigned 16-Bit Integer</summary>
			UInt16 = 7,
			/// <summary>Signed 32-Bit Integer</summary>
			Int32 = 8,
			/// <summary>Unsigned 32-Bit Integer</summary>
			UInt32 = 9,
			/// <summary>Signed 64-Bit Integer</summary>
			Int64 = 10,
			/// <summary>Unsigned 64-Bit Integer</summary>
			UInt64 = 11,
			/// <summary>32-Bit Floating-Point</summary>
			Float = 12,
			/// <summary>64-Bit Floating-Point</summary>
			Double = 13,
			/// <summary>Block of Bytes</summary>
			ByteBlock = 14,
			/// <summary>Rational</summary>
			Rational = 20,
			/// <summary>Coordinate</summary>
			Point = 21,
			/// <summary>Rectangle</summary>
			Rect = 22,
			/// <summary>Time</summary>
			Time = 23,

			/// <summary>Boolean Array</summary>
			Bool_Array = 30,
			/// <summary>8-Bit Signed Integer Array</summary>
			Int8_Array = 31,
			/// <summary>16-Bit Signed Integer Array</summary>
			Int16_Array = 32,
			/// <summary>32-Bit Signed Integer Array</summary>
			Int32_Array = 33,
			/// <summary>8-Bit Unsigned Integer Array</summary>
			UInt8_Array = 34,
			/// <summary>16-Bit Unsigned Integer Array</summary>
			UInt16_Array = 35,
			/// <summary>32-Bit Unsigned Integer Array</summary>
			UInt32_Array = 36,
			/// <summary>Rational Array</summary>
			Rational_Array = 37,

			/// <summary>Focus Information</summary>
			FocusInfo = 101,
			/// <summary>PictureStyle Description(PSD)</summary>
			PictureStyleDesc = 102,
		};
		#endregion

		#region Image quality codes

		/// <summary>
		/// Image quality codes
		/// </summary>
		public enum ImageQualityCodeCompact : uint
		{
			/// <summary>
			/// The numbers match ImageQualityCode for every RAW + JPEG pair, but single formats end
			/// in 0x0F0F here instead of 0xFF0F; Large, for instance, is 0x00100F0F here and
			/// 0x0010FF0F there. Casting a single-format value between the two enums therefore
			/// gives an unnamed member, while pairs cast across unchanged.
			/// </summary>
			Large = 0x00100F0F,
			Medium1 = 0x05100F0F,
			Medium2 = 0x06100F0F,
			Small = 0x02100F0F,
			Large_Fine = 0x00130F0F,
			Medium_Fine = 0x01130F0F,
			Large_Normal = 0x00120F0F,
			Medium_Normal = 0x01120F0F,
			Small_Fine = 0x02130F0F,
			Small_Normal = 0x02120F0F,

			RAW = 0x00640F0F,

			RAWpLarge = 0x00640010,
			RAWpMedium1 = 0x00640510,
			RAWpMedium2 = 0x00640610,
			RAWpSmall = 0x00640210,
			RAWpLarge_Fine = 0x00640013,
			RAWpLarge_Normal = 0x00640012,
			RAWpMedium_Fine = 0x00640113,
			RAWpMedium_Normal = 0x00640112,
			RAWpSmall_Fine = 0x00640213,
			RAWpSmall_Normal = 0x00640212,

			MRAW = 0x01640F0F,

			MRAWpLarge = 0x01640010,
			MRAWpMedium1 = 0x01640510,
			MRAWpMedium2 = 0x01640610,
			MRAWpSmall = 0x01640210,
			MRAWpLarge_Fine = 0x01640013,
			MRAWpLarge_Normal = 0x01640012,
			MRAWpMedium_Fine = 0x01640113,
			MRAWpMedium_Normal = 0x01640112,
			MRAWpSmall_Fine = 0x01640213,
			MRAWpSmall_Normal = 0x01640212,

			SRAW = 0x02640F0F,

			SRAWpLarge = 0x02640010,
			SRAWpMedium1 = 0x02640510,
			SRAWpMedium2 = 0x02640610,
			SRAWpSmall = 0x02640210,
			SRAWpLarge_Fine = 0x02640013,
			SRAWpLarge_Normal = 0x02640012,
			SRAWpMedium_Fine = 0x02640113,
			SRAWpMedium_Normal = 0x02640112,
			SRAWpSmall_Fine = 0x02640213,
			SRAWpSmall_Normal = 0x02640212,
		};

		/// <summary>
		/// Shutter button commands
		/// </summary>
		public enum CameraCommand : uint
		{
			/// <summary>
			/// Halfway is 1 and Completely is 3, and each _NonAF member is the plain value with bit
			/// 16 set: 0x00010001 = 0x00010000 | Halfway. The enum shares its name with the
			/// CameraCommand_ constants' prefix, but its values are a different set.
			/// </summary>
			CameraCommand_ShutterButton_OFF = 0x00000000,
			CameraCommand_ShutterButton_Halfway = 0x00000001,
			CameraCommand_ShutterButton_Completely = 0x00000003,
			CameraCommand_ShutterButton_Halfway_NonAF = 0x00010001,
			CameraCommand_ShutterButton_Completely_NonAF = 0x00010003,
		};

		/// <summary>
		/// Image quality codes
		/// </summary>
		public enum ImageQualityCodeFine : uint
		{
			/// <summary>
			/// The numbers are identical to RawImageQuality, except that single formats use 0x0F0F
			/// filler where RawImageQuality uses 0xFF0F. RAW, for instance, is 0x00640F0F here and
			/// 0x0064FF0F there, while all RAW + JPEG members match exactly.
			/// </summary>
			Large_Fine = 0x00130F0F,
			Medium_Fine = 0x01130F0F,
			Large_Normal = 0x00120F0F,
			Medium_Normal = 0x01120F0F,
			Small_Fine = 0x02130F0F,
			Small_Normal = 0x02120F0F,
			RAW = 0x00640F0F,
			RAWpLarge_Fine = 0x00640013,
			RAWpLarge_Normal = 0x00640012,
			RAWpMedium_Fine = 0x00640113,
			RAWpMedium_Normal = 0x00640112,
			RAWpSmall_Fine = 0x00640213,
			RAWpSmall_Normal = 0x00640212,
			SRAW1 = 0x01640F0F,
			SRAW1pLarge_Fine = 0x01640013,
			SRAW1pLarge_Normal = 0x01640012,
			SRAW1pMedium_Fine = 0x01640113,
			SRAW1pMedium_Normal = 0x01640112,
			SRAW1pSmall_Fine = 0x01640213,
			SRAW1pSmall_Normal = 0x01640212,
			SRAW2 = 0x02640F0F,
			SRAW2pLarge_Fine = 0x02640013,
			SRAW2pLarge_Normal = 0x02640012,
			SRAW2pMedium_Fine = 0x02640113,
			SRAW2pMedium_Normal = 0x02640112,
			SRAW2pSmall_Fine = 0x02640213,
			SRAW2pSmall_Normal = 0x02640212,
		};

		#endregion

		/// <summary>
		/// Stream access mode
		/// </summary>
		public enum AccessMode : uint
		{
			/// <summary>
			/// Read is 0, so a zeroed value means read access, and Error has all bits set.
			/// FileInfo2.Access stores this type as a 4-byte field.
			/// </summary>
			Read = 0,
			Write = 1,
			ReadWrite = 2,
			Error = 0xFFFFFFFF,
		};

		/// <summary>
		/// RAW quality codes
		/// </summary>
		public enum RawQualityCode : uint
		{
			/// <summary>
			/// This list carries two number sets side by side. The first four and the RAWp/RAWx
			/// entries copy ImageSizeCode (0x000F or 0x1F filler), while the Fine/Normal entries
			/// copy ImageQualityDirectCode (zero filler, RAW as 0x0024). Which set a member belongs
			/// to shows in its value's low half, not its name.
			/// </summary>
			Large = 0x001F000F,
			Medium1 = 0x051F000F,
			Medium2 = 0x061F000F,
			Small = 0x021F000F,
			Large_Fine = 0x00130000,
			Medium_Fine = 0x01130000,
			Large_Normal = 0x00120000,
			Medium_Normal = 0x01120000,
			Small_Fine = 0x02130000,
			Small_Normal = 0x02120000,
			RAW = 0x00240000,
			RAWpLarge = 0x002F001F,
			RAWpMedium1 = 0x002F051F,
			RAWpMedium2 = 0x002F061F,
			RAWpSmall = 0x002F021F,
			RAWx = 0x002F000F,
			RAWpLarge_Fine = 0x00240013,
			RAWpLarge_Normal = 0x00240012,
			RAWpMedium_Fine = 0x00240113,
			RAWpMedium_Normal = 0x00240112,
			RAWpSmall_Fine = 0x00240213,
			RAWpSmall_Normal = 0x00240212,
		};

		/// <summary>
		/// File format
		/// </summary>
		public enum FileFormat : uint
		{
			/// <summary>
			/// Unknown is 0, and codes 2 to 6 have no member, so the numbers jump from Jpeg to
			/// TIFF.
			/// </summary>
			Unknown = 0,
			Jpeg = 1,
			TIFF = 7,
			TIFF16 = 8,
			RGB = 9,
			RGB16 = 10,
		};

		/// <summary>
		/// Image quality codes
		/// </summary>
		public enum ImageQualityCodeNormal : uint
		{
			/// <summary>
			/// The names and numbers are the same, member for member, as ImageQualityCodeRaw, and
			/// the first eight match ImageQualityDirectCode, so a value casts between these enums
			/// unchanged.
			/// </summary>
			Large_Fine = 0x00130000,
			Medium_Fine = 0x01130000,
			Large_Normal = 0x00120000,
			Medium_Normal = 0x01120000,
			Small_Fine = 0x02130000,
			Small_Normal = 0x02120000,
			RAW = 0x00240000,
			RAWpLarge_Fine = 0x00240013,
			RAWpLarge_Normal = 0x00240012,
			RAWpMedium_Fine = 0x00240113,
			RAWpMedium_Normal = 0x00240112,
			RAWpSmall_Fine = 0x00240213,
			RAWpSmall_Normal = 0x00240212,
		};

		/// <summary>
		/// File attributes
		/// </summary>
		public enum FileAttributes : uint
		{
			/// <summary>
			/// The non-zero members are single bits (1, 2, 4 and 0x20), so they combine with OR:
			/// ReadOnly | Hidden is 3. Normal is 0, meaning no bit is set, so test for it with
			/// equality rather than with &amp;.
			/// </summary>
			Normal = 0x00,
			ReadOnly = 0x01,
			Hidden = 0x02,
			System = 0x04,
			Archive = 0x20,
		};

		/// <summary>
		/// Image quality codes
		/// </summary>
		public enum ImageQualityCodeRaw : uint
		{
			Large_Fine = 0x00130000,
			Medium_Fine = 0x01130000,
			Large_Normal = 0x00120000,
			Medium_Normal = 0x01120000,
			Small_Fine = 0x02130000,
			Small_Normal = 0x02120000,
			RAW = 0x00240000,
			RAWpLarge_Fine = 0x00240013,
			RAWpLarge_Normal = 0x00240012,
			RAWpMedium_Fine = 0x00240113,
			RAWpMedium_Normal = 0x00240112,
			RAWpSmall_Fine = 0x00240213,
			RAWpSmall_Normal = 0x00240212,
		};

		/// <summary>
		/// Storage media type
		/// </summary>
		public enum StorageKind : uint
		{
			/// <summary>
			/// Non is 0, so a zeroed FileInfo2.Storage reads as no media.
			/// </summary>
			Non = 0,
			CF = 1,
			SD = 2,
		};

		/// <summary>
		/// Metering mode
		/// </summary>
		public enum MeteringMode : uint
		{
			/// <summary>
			/// Only 1, 3, 4 and 5 are named; 0 and 2 have no member, so a zeroed value is not a
			/// named mode.
			/// </summary>
			Spot = 1,
			Evaluative = 3,
			Partial = 4,
			Center_Weighted = 5,
		};

		/// <summary>
		/// Strobe mode
		/// </summary>
		public enum StrobeMode : int
		{
			/// <summary>
			/// The underlying type is int rather than uint, and the values run from 0 to 6 in
			/// declaration order, so an int field can hold them directly.
			/// </summary>
			kEdsStroboModeInternal = 0,
			kEdsStroboModeExternalETTL = 1,
			kEdsStroboModeExternalATTL = 2,
			kEdsStroboModeExternalTTL = 3,
			kEdsStroboModeExternalAuto = 4,
			kEdsStroboModeExternalManual = 5,
			kEdsStroboModeManual = 6,
		};

		/// <summary>
		/// Image orientation
		/// </summary>
		public enum Orientation : uint
		{
			/// <summary>
			/// Only 1, 3, 6 and 8 are named; any other value reads back as an unnamed member.
			/// </summary>
			Landscape = 1,
			UpsideDown = 3,
			PortraitRight = 6,
			PortraitLeft = 8,
		};

		/// <summary>
		/// Integer division of Numerator by Denominator truncates (1 / 3 gives 0) and throws
		/// DivideByZeroException when Denominator is 0, so convert to double and check for zero
		/// before dividing.
		/// </summary>
		public struct Size2
		{
			public int Numerator;
			public int Denominator;
		};

		/// <summary>
		/// Shutter speed
		/// </summary>
		public enum ShutterSpeed : uint
		{
			/// <summary>
			/// As in Aperture, NA is 0 and NV has all bits set. Bulb is 0x0C, and the timed codes
			/// run from T30s at 0x10 to T1_8000 at 0xA0, so a larger code means a shorter exposure.
			/// </summary>
			NA = 0x00,
			Bulb = 0x0C,
			T30s = 0x10,
			T25s = 0x13,
			T20s_1_2 = 0x14,
			T20s = 0x15,
			T15s = 0x18,
			T13s = 0x1B,
			T10s_1_2 = 0x1C,
			T10s = 0x1D,
			T8s = 0x20,
			T6s = 0x23,
			T6s_1_2 = 0x24,
			T5s = 0x25,
			T4s = 0x28,
			T3s2 = 0x2B,
			T3s = 0x2C,
			T2s5 = 0x2D,
			T2s = 0x30,
			T1s6 = 0x33,
			T1s5 = 0x34,
			T1s3 = 0x35,
			T1s = 0x38,
			T0s8 = 0x3B,
			T0s7 = 0x3C,
			T0s6 = 0x3D,
			T0s5 = 0x40,
			T0s4 = 0x43,
			T0s3_1_2 = 0x44,
			T0s3 = 0x45,
			T1_4 = 0x48,
			T1_5 = 0x4B,
			T1_6_1_2 = 0x4C,
			T1_6 = 0x4D,
			T1_8 = 0x50,
			T1_10 = 0x53,
			T1_10_1_2 = 0x54,
			T1_13 = 0x55,
			T1_15 = 0x58,
			T1_20 = 0x5B,
			T1_20_1_2 = 0x5C,
			T1_25 = 0x5D,
			T1_30 = 0x60,
			T1_40 = 0x63,
			T1_45 = 0x64,
			T1_50 = 0x65,
			T1_60 = 0x68,
			T1_80 = 0x6B,
			T1_90 = 0x6C,
			T1_100 = 0x6D,
			T1_125 = 0x70,
			T1_160 = 0x73,
			T1_180 = 0x74,
			T1_200 = 0x75,
			T1_250 = 0x78,
			T1_320 = 0x7B,
			T1_350 = 0x7C,
			T1_400 = 0x7D,
			T1_500 = 0x80,
			T1_640 = 0x83,
			T1_750 = 0x84,
			T1_800 = 0x85,
			T1_1000 = 0x88,
			T1_1250 = 0x8B,
			T1_1500 = 0x8C,
			T1_1600 = 0x8D,
			T1_2000 = 0x90,
			T1_2500 = 0x93,
			T1_3000 = 0x94,
			T1_3200 = 0x95,
			T1_4000 = 0x98,
			T1_5000 = 0x9B,
			T1_6000 = 0x9C,
			T1_6400 = 0x9D,
			T1_8000 = 0xA0,
			NV = 0xFFFFFFFF,
		};

		public struct Dimension
		{
			public int Width;
			public int Height;
		};

		/// <summary>
		/// White balance
		/// </summary>
		public enum WhiteBalance : uint
		{
			/// <summary>
			/// Values 0 to 12 match the WhiteBalance_ int constants, but -1 (Click) has no member
			/// here. 7, 13, 14 and 17 have no name, and the Manual_ and Custom_PC entries from 15
			/// upward have no counterpart in that constant list.
			/// </summary>
			AWB = 0,
			Daylight = 1,
			Cloudy = 2,
			Tungsten = 3,
			Fluorescent = 4,
			Flash = 5,
			Manual = 6,
			Shade = 8,
			Color_Temp = 9,
			Custom_PC1 = 10,
			Custom_PC2 = 11,
			Custom_PC3 = 12,
			Manual_2 = 15,
			Manual_3 = 16,
			Manual_4 = 18,
			Manual_5 = 19,
			Custom_PC4 = 20,
			Custom_PC5 = 21,
		};

		/// <summary>
		/// Seven ints in declaration order make 28 bytes, so Value1 through Value7 sit at offsets 0
		/// to 24.
		/// </summary>
		public struct ColorData
		{
			public int Value1;
			public int Value2;
			public int Value3;
			public int Value4;
			public int Value5;
			public int Value6;
			public int Value7;
		};

		/// <summary>
		/// Exposure step
		/// </summary>
		public enum ExposureStep : uint
		{
			/// <summary>
			/// 0 is the third-stop step, so a zeroed value selects it.
			/// </summary>
			One_Third_Stop = 0,
			One_Half_Stop = 1,
		};

		/// <summary>
		/// Four 4-byte fields followed by a 256-character inline text buffer make 16 + 256 = 272
		/// bytes with default ANSI strings. Text longer than 255 characters is cut to leave room
		/// for the terminator.
		/// </summary>
		public struct Descriptor
		{
			public uint Name;
			public int Status;
			public uint Label;
			public uint Size;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string Text;
		};

		/// <summary>
		/// The pointer makes the size depend on the process. In a 32-bit process the struct is 4 +
		/// 4 + 4 = 12 bytes with Flags at offset 8; in a 64-bit process it is 4 + 4 padding + 8 + 4
		/// + 4 padding = 24 bytes with Flags at offset 16.
		/// </summary>
		public struct Handle
		{
			public uint Kind;
			private IntPtr pointer;
			public uint Flags;
		};

		/// <summary>
		/// Six 4-byte fields make 24 bytes, from Mode at offset 0 to Reserved2 at 20.
		/// </summary>
		public struct Info
		{
			public int Mode;
			public uint Flags;
			public int Width;
			public int Height;
			public uint Reserved1;
			public uint Reserved2;
		};

		/// <summary>
		/// Bounds (16 bytes), Count (4), Points as 128 inline FocusPointInfo of 32 bytes each
		/// (4096) and Flags (4) make 4120 bytes. Flags sits after the whole array, at offset 4116,
		/// whatever Count holds. Points must have exactly 128 elements when marshalled to native
		/// memory.
		/// </summary>
		public struct Header
		{
			public Rect2 Bounds;
			public uint Count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public FocusPointInfo[] Points;
			public uint Flags;
		};

		/// <summary>
		/// Under the default sequential layout Capacity is 8-byte aligned: Storage at 0, Access at
		/// 4, Capacity at 8, FreeSpace at 16, and Description's 256 ANSI bytes at 24, for 280 bytes
		/// in all. Adding or removing one 4-byte field before Capacity would add or remove 4 bytes
		/// of padding.
		/// </summary>
		public struct FileInfo2
		{
			public StorageKind Storage;
			public AccessMode Access;
			public ulong Capacity;
			public ulong FreeSpace;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string Description;
		};

		/// <summary>
		/// This single field holds 256 ExposureFrame of 16 bytes each, so the struct is 4096 bytes,
		/// and the array must have exactly 256 elements when marshalled to native memory.
		/// </summary>
		public struct Frame
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public ExposureFrame[] Frames;
		};

		/// <summary>
		/// AF mode
		/// </summary>
		public enum AfMode : uint
		{
			/// <summary>
			/// One_Shot is 0, so a zeroed value selects it; the list stops at Manual_RO, 3.
			/// </summary>
			One_Shot = 0,
			AI_Servo = 1,
			AI_Focus = 2,
			Manual_RO = 3,
		};

		/// <summary>
		/// Ordered from Low (0) to Full (3), so a numeric comparison follows the order of the
		/// names.
		/// </summary>
		public enum Level : uint
		{
			Low = 0,
			Half = 1,
			High = 2,
			Full = 3,
		};

		/// <summary>
		/// Shooting errors
		/// </summary>
		public enum ShootingError : uint
		{
			/// <summary>
			/// Numbered from 1 to 8 with no 0, so a zeroed value is not a listed error.
			/// </summary>
			Shooting_failure = 1,
			Lens_closed = 2,
			General_shooting_mode_error = 3,
			Sensor_cleaning = 4,
			Silent_operation = 5,
			Prohibited_setting_CFn2_no_card = 6,
			Card_error = 7,
			Write_protected = 8,
		};

		/// <summary>
		/// Drive mode
		/// </summary>
		public enum DriveMode : uint
		{
			/// <summary>
			/// This is the widest drive list. DriveModeSingle, DriveModeTimer, DriveModeSpeed,
			/// DriveModeBasic and DriveModeExtended are each subsets of these numbers under the
			/// same names, so any of them casts to DriveMode and keeps its name.
			/// </summary>
			Single = 0,
			Continuous = 1,
			Video_RO = 2,
			High_Speed_Cont = 4,
			Low_Speed_Cont = 5,
			Silent_Single = 6,
			_10s_Cont = 7,
			_10s_Timer = 16,
			_2s_Timer = 17,
		};

		public enum DriveModeBasic : uint
		{
			Single = 0,
			Continuous = 1,
			_10s_Timer = 16,
		};

		public enum DriveModeExtended : uint
		{
			Single = 0,
			Continuous = 1,
			_10s_Cont = 7,
			_10s_Timer = 16,
			_2s_Timer = 17,
		};

		/// <summary>
		/// Live view AF mode
		/// </summary>
		public enum EvfMode : uint
		{
			/// <summary>
			/// Quick is 0, so a zeroed value selects it.
			/// </summary>
			Quick = 0,
			Live = 1,
			Live_Face = 2,
		};

		/// <summary>
		/// This has the same 0/1 shape as SwitchState and YesNo2, but the three are separate types,
		/// so a value moves between them only by an explicit cast.
		/// </summary>
		public enum EnableState : uint
		{
			Disable = 0,
			Enable = 1,
		};
	}
}
