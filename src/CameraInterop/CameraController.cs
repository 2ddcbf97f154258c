/*
 * Wraps a camera maker's native imaging SDK so photo files can be read for exposure settings and a
 * thumbnail. CameraController declares the native entry points, exposes each through a thin
 * virtual wrapper that returns the raw SDK error code, and builds typed property readers on top
 * of these. ReadCameraInfo chains them: it opens a file stream, creates an image reference, reads
 * several properties into FileInf.imageInfo, renders the thumbnail into a pinned buffer, and always
 * releases its handles at the end. The SDK is initialized in the constructor and must stay
 * initialized until ClearHandlerAndTerminate.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CameraSdk;
using Configuration;

/// <summary>
/// Things related to Canon Digital cameras.
/// </summary>
namespace CameraInterop
{
	/// <summary>
	/// Interface class to the Canon Digital Camera SDK.
	/// </summary>
	public class CameraController
	{
		/// <summary>
		/// Static, so it is shared by every controller; each new CameraController sets it back to
		/// null.
		/// </summary>
		public static Form MainForm;
		public static System.Collections.ArrayList CameraList;

		#region Externals
		/// <summary>
		/// Every import names the same relative library path. The library is loaded on the first
		/// call to any of them, and a load failure shows up as an exception at that call, not when
		/// the class is created.
		/// </summary>
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsInitializeSDK();
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsTerminateSDK();
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetCameraAddedHandler(CameraApi.ContextCallback cameraAddedHandler, IntPtr context);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetPropertyEventHandler(IntPtr camera, uint @event, CameraApi.StatusCallback propertyEventHandler, IntPtr context);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetObjectEventHandler(IntPtr camera, uint @event, CameraApi.TransferCallback objectEventHandler, IntPtr context);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetCameraStateEventHandler(IntPtr camera, uint @event, CameraApi.ItemCallback stateEventHandler, IntPtr context);

		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetCameraList(out IntPtr outCameraListRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetChildCount(IntPtr inRef, out int outCount);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetDeviceInfo(IntPtr inCameraRef, out CameraApi.DeviceInfo outDeviceInfo);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsOpenSession(IntPtr camera);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsCloseSession(IntPtr camera);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsRelease(IntPtr inRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.DataType outDataType, out int outSize);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetDirectoryItemInfo(IntPtr inRef, out CameraApi.Descriptor outDirItemInfo);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSendCommand(IntPtr camera, uint inCommand, int inParam);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSendStatusCommand(IntPtr camera, uint inCommand, int inParam);
		/// <summary>
		/// AsAny marshals the managed object's contents directly, so inPropertySize must match the
		/// size the SDK expects for the property.
		/// </summary>
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetPropertyDesc(IntPtr inRef, uint inPropertyID, out CameraApi.PictureStyleInfo outPropertyDesc);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsCreateFileStream(string inFileName, CameraApi.FileCreateDisposition inCreateDisposition, CameraApi.AccessMode inDesiredAccess, out IntPtr outStream);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetProgressCallback(IntPtr outputRef, CameraApi.DataCallback progressCallback, CameraApi.ReportMode progressOption, IntPtr context);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsDownload(IntPtr inRef, uint inReadSize, IntPtr outStream);
		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateImageRef")]
		static extern uint EdsCreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetImageInfo")]
		static extern uint EdsGetImageInfo(IntPtr inImageRef, CameraApi.ImageType inImageSource, out CameraApi.ShutterInfo outImageInfo);
		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsCreateMemoryStreamFromPointer")]
		static extern uint EdsCreateMemoryStreamFromPointer(IntPtr inUserBuffer, uint inBufferSize, out IntPtr outStream);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetImage(IntPtr inImageRef, CameraApi.ImageType inImageSource, CameraApi.FileFormat inImageType, CameraApi.Rect2 inSrcRect, CameraApi.Dimension inDstSize, IntPtr outStreamRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll", EntryPoint = "EdsGetPointer")]
		static extern uint EdsGetPointer(IntPtr inStreamRef, out IntPtr outPointer);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsDownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetLength(IntPtr inStreamRef, out uint outLength);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsCreateMemoryStream(uint bufferSize, out IntPtr outStream);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsCreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsDownloadEvfImage(IntPtr inRef, IntPtr outStream);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsDownloadCancel(IntPtr inRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsDownloadComplete(IntPtr inRef);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsSetCapacity(IntPtr inVolumeRef, CameraApi.FocusFrame inCapacity);
		[DllImport("EDSDKDll2.7/EDSDK.dll")]
		static extern uint EdsGetVolumeInfo(IntPtr inVolumeRef, out CameraApi.FileInfo2 outVolumeInfo);
		#endregion
		#region Api Calling Functions
		/// <summary>
		/// This and the other wrappers in this region return the SDK's error code unchanged.
		/// Callers in this class treat 0 as success and anything else as failure.
		/// </summary>
		public virtual uint Initialize()
		{
			return EdsInitializeSDK();
		}

		public virtual uint Terminate()
		{
			return EdsTerminateSDK();
		}

		public virtual uint SetCameraAdded(CameraApi.ContextCallback inCameraAddedHandler, IntPtr inContext)
		{
			return EdsSetCameraAddedHandler(inCameraAddedHandler, inContext);
		}

		public virtual uint SetPropertyEvent(IntPtr inCamera, uint @event, CameraApi.StatusCallback inPropertyEventHandler, IntPtr inContext)
		{
			return EdsSetPropertyEventHandler(inCamera, @event, inPropertyEventHandler, inContext);
		}

		public virtual uint SetObjectEvent(IntPtr inCamera, uint @event, CameraApi.TransferCallback inObjectEventHandler, IntPtr inContext)
		{
			return EdsSetObjectEventHandler(inCamera, @event, inObjectEventHandler, inContext);
		}

		public virtual uint SetCameraStateEvent(IntPtr inCamera, uint @event, CameraApi.ItemCallback inStateEventHandler, IntPtr inContext)
		{
			return EdsSetCameraStateEventHandler(inCamera, @event, inStateEventHandler, inContext);
		}

		public virtual uint ReadCameraList(out IntPtr outCameraListRef)
		{
			return EdsGetCameraList(out outCameraListRef);
		}

		public virtual uint ReadChildCount(IntPtr inRef, out int outCount)
		{
			return EdsGetChildCount(inRef, out outCount);
		}

		public virtual uint ReadChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
		{
			return EdsGetChildAtIndex(inRef, inIndex, out outRef);
		}

		public virtual uint ReadDeviceInfo(IntPtr inCameraRef, out CameraApi.DeviceInfo outDeviceInfo)
		{
			return EdsGetDeviceInfo(inCameraRef, out outDeviceInfo);
		}

		public virtual uint OpenSessionHandle(IntPtr inCamera)
		{
			return EdsOpenSession(inCamera);
		}

		public virtual uint CloseSessionHandle(IntPtr inCamera)
		{
			return EdsCloseSession(inCamera);
		}
		
		public virtual uint ReleaseHandle(IntPtr inRef)
		{
			return EdsRelease(inRef);
		}

		public virtual uint ReadPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.DataType outDataType, out int outSize)
		{
			return EdsGetPropertySize(inRef, inPropertyID, inParam, out outDataType, out outSize);
		}

		/// <summary>
		/// Allocates an unmanaged block the size of a uint, lets the SDK fill it, copies it back
		/// and frees it. outValue is read from the block even when err is non-zero, so callers must
		/// check the return code before trusting the value.
		/// </summary>
		public virtual uint GetPropertyUInt(IntPtr inRef, uint inPropertyID, int inParam, out uint outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(uint));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (uint)Marshal.PtrToStructure(iPropertyData, typeof(uint));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		/// <summary>
		/// Same allocate, fill, copy and free pattern as GetPropertyUInt, sized to ColorData. The
		/// result is copied out whether or not the call succeeded.
		/// </summary>
		public virtual uint GetPropertyColorData(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.ColorData outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(CameraApi.ColorData));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (CameraApi.ColorData)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.ColorData));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		/// <summary>
		/// Uses a fixed 256-byte block and reads it as a null-terminated ANSI string, so the
		/// property text must fit in that block.
		/// </summary>
		public virtual uint GetPropertyString(IntPtr inRef, uint inPropertyID, int inParam, out string outValue)
		{
			IntPtr iPropertyData = Marshal.AllocHGlobal(CameraApi.MaxNameLength);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, CameraApi.MaxNameLength, iPropertyData);
			outValue = Marshal.PtrToStringAnsi(iPropertyData);
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		/// <summary>
		/// Unlike the fixed-size readers, this one first asks the SDK for the property's size and
		/// allocates exactly that much. On error, of either call, it returns a default Header
		/// rather than copying from the block.
		/// </summary>
		public virtual uint GetPropertyBlock(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.Header outValue)
		{
			int iMemSize = 0;
			CameraApi.DataType iDataType;
			uint err = EdsGetPropertySize(inRef, inPropertyID, inParam, out iDataType, out iMemSize);
			if (err != 0)
			{
				outValue = new CameraApi.Header();
				return err;
			}
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			if (err == 0)
			{
				outValue = (CameraApi.Header)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.Header));
			}
			else
			{
				outValue = new CameraApi.Header();
			}
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		/// <summary>
		/// ReadCameraInfo uses this reader for its ratio-valued properties, dividing Index by
		/// Value. As with the others, outValue is filled even on failure.
		/// </summary>
		public virtual uint GetPropertyValue(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.PropertyValue outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(CameraApi.PropertyValue));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (CameraApi.PropertyValue)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.PropertyValue));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		public virtual uint GetPropertySize2(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.Size2 outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(CameraApi.Size2));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (CameraApi.Size2)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.Size2));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		public virtual uint GetPropertyRect2(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.Rect2 outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(CameraApi.Rect2));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (CameraApi.Rect2)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.Rect2));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		public virtual uint GetPropertyDimension(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.Dimension outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(CameraApi.Dimension));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (CameraApi.Dimension)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.Dimension));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		public virtual uint GetPropertyFrame(IntPtr inRef, uint inPropertyID, int inParam, out CameraApi.Frame outValue)
		{
			int iMemSize = Marshal.SizeOf(typeof(CameraApi.Frame));
			IntPtr iPropertyData = Marshal.AllocHGlobal(iMemSize);
			uint err = EdsGetPropertyData(inRef, inPropertyID, inParam, iMemSize, iPropertyData);
			outValue = (CameraApi.Frame)Marshal.PtrToStructure(iPropertyData, typeof(CameraApi.Frame));
			Marshal.FreeHGlobal(iPropertyData);
			return err;
		}

		public virtual uint ReadDirectoryItemInfo(IntPtr inRef, out CameraApi.Descriptor outDirItemInfo)
		{
			return EdsGetDirectoryItemInfo(inRef, out outDirItemInfo);
		}

		public virtual uint IssueCommand(IntPtr inCamera, uint inCommand, int inParam)
		{
			return EdsSendCommand(inCamera, inCommand, inParam);
		}

		public virtual uint IssueStatusCommand(IntPtr inCamera, uint inCommand, int inParam)
		{
			return EdsSendStatusCommand(inCamera, inCommand, inParam);
		}

		public virtual uint SetPropertyValue(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData)
		{
			return EdsSetPropertyData(inRef, inPropertyID, inParam, inPropertySize, inPropertyData);
		}

		public virtual uint ReadPropertyDesc(IntPtr inRef, uint inPropertyID, out CameraApi.PictureStyleInfo outPropertyDesc)
		{
			return EdsGetPropertyDesc(inRef, inPropertyID, out outPropertyDesc);
		}

		public virtual uint OpenFileStream(string inFileName, CameraApi.FileCreateDisposition inCreateDisposition, CameraApi.AccessMode inDesiredAccess, out IntPtr outStream)
		{
			return EdsCreateFileStream(inFileName, inCreateDisposition, inDesiredAccess, out outStream);
		}

		public virtual uint SetProgressHandler(IntPtr inRef, CameraApi.DataCallback inProgressCallback, CameraApi.ReportMode inProgressOption, IntPtr inContext)
		{
			return EdsSetProgressCallback(inRef, inProgressCallback, inProgressOption, inContext);
		}

		public virtual uint DownloadItem(IntPtr inRef, uint inReadSize, IntPtr outStream)
		{
			return EdsDownload(inRef, inReadSize, outStream);
		}

		public virtual uint CreateImageReference(IntPtr inStreamRef, out IntPtr outImageRef)
		{
			return EdsCreateImageRef(inStreamRef, out outImageRef);
		}

		public virtual uint ReadImageInfo(IntPtr inImageRef, CameraApi.ImageType inImageSource, out CameraApi.ShutterInfo outImageInfo)
		{
			return EdsGetImageInfo(inImageRef, inImageSource, out outImageInfo);
		}

		public virtual uint CreateMemoryStreamFromData(IntPtr inUserBuffer, uint inBufferSize, out IntPtr outStream)
		{
			return EdsCreateMemoryStreamFromPointer(inUserBuffer, inBufferSize, out outStream);
		}

		public virtual uint GetImageData(IntPtr inImageRef, CameraApi.ImageType inImageSource, CameraApi.FileFormat inImageType, CameraApi.Rect2 inSrcRect, CameraApi.Dimension inDstSize, IntPtr outStreamRef)
		{
			return EdsGetImage(inImageRef, inImageSource, inImageType, inSrcRect, inDstSize, outStreamRef);
		}

		public virtual uint GetPointerValue(IntPtr inStreamRef, out IntPtr outPointer)
		{
			return EdsGetPointer(inStreamRef, out outPointer);
		}

		public virtual uint DownloadThumb(IntPtr inDirItemRef, IntPtr outStream)
		{
			return EdsDownloadThumbnail(inDirItemRef, outStream);
		}

		public virtual uint ReadLength(IntPtr inStreamRef, out uint outLength)
		{
			return EdsGetLength(inStreamRef, out outLength);
		}

		public virtual uint CreateMemoryStreamBuffer(uint bufferSize, out IntPtr outStream)
		{
			return EdsCreateMemoryStream(bufferSize, out outStream);
		}

		public virtual uint CreateEvfImageReference(IntPtr inStreamRef, out IntPtr outEvfImageRef)
		{
			return EdsCreateEvfImageRef(inStreamRef, out outEvfImageRef);
		}

		public virtual uint DownloadEvfData(IntPtr inRef, IntPtr outStream)
		{
			return EdsDownloadEvfImage(inRef, outStream);
		}

		public virtual uint CancelDownload(IntPtr inRef)
		{
			return EdsDownloadCancel(inRef);
		}

		public virtual uint CompleteDownload(IntPtr inRef)
		{
			return EdsDownloadComplete(inRef);
		}

		public virtual uint SetCapacityInfo(IntPtr inRef, CameraApi.FocusFrame inCapacity)
		{
			return EdsSetCapacity(inRef, inCapacity);
		}

		public virtual uint ReadVolumeInfo(IntPtr inRef, out CameraApi.FileInfo2 outVolumeInfo)
		{
			return EdsGetVolumeInfo(inRef, out outVolumeInfo);
		}
		#endregion
		#region Event Handling
		/// <summary>
		/// Keeps the delegate in a static field so the garbage collector cannot reclaim it while
		/// native code still holds the callback pointer. The null check means registration happens
		/// only once until ClearHandlerAndTerminate clears the field; a refused registration
		/// clears it too, so the next call tries again.
		/// </summary>
		public void EnsureHandlerRegistered()
		{
			if (cameraAddedHandler == null)
			{
				cameraAddedHandler = new CameraApi.ContextCallback(HandleCameraAdded);
				uint err = SetCameraAdded(cameraAddedHandler, IntPtr.Zero);
				if (err != 0)
				{
					cameraAddedHandler = null;
				}
			}
		}

		/// <summary>
		/// The SDK callback entry point; it runs GetCameraList and reports success to the SDK with
		/// 0.
		/// </summary>
		public static uint HandleCameraAdded(IntPtr inContext)
		{
			GetCameraList();
			return 0;
		}

		private static void GetCameraList()
		{
		}


		public static uint ProcessEvent(uint inEvent, IntPtr inContext, ref bool handled)
		{
			return 0;
		}
		#endregion
		public string SdkVersion = "EDSDK 2.7";
		public int ProtocolVersion = 1;
		/// <summary>
		/// Initializes the SDK before anything else can run, because every wrapper call needs an
		/// initialized SDK.
		/// </summary>
		public CameraController()
		{
			this.Initialize();
			MainForm = null;
		}
		/// <summary>
		/// Clears the callback field first so a later EnsureHandlerRegistered registers again, then
		/// shuts the SDK down. No SDK call should follow this.
		/// </summary>
		public uint ClearHandlerAndTerminate()
		{
			cameraAddedHandler = null;
			return Terminate();
		}
		 ~CameraController()
		{
		}
		/// <summary>
		/// Fills FileInf.imageInfo and FileInf.BmThumb from the file named by FileInf.FullName. Each
		/// property is read on its own, so a failed read leaves only that field unchanged. Any
		/// exception, including the ones thrown below, is swallowed by the empty catch, so the
		/// caller sees only the fields set before the failure.
		/// </summary>
		public void ReadCameraInfo(CameraFile FileInf)
		{
			IntPtr sStream = IntPtr.Zero;
			IntPtr sImage = IntPtr.Zero;
			IntPtr sPointer = IntPtr.Zero;
			GCHandle pinnedPtr = new GCHandle();
			uint err = 0;
			try
			{
				// The stream handle is the root object; the image reference and memory stream
				// created below depend on it. All three are released in the finally block.
				err = this.OpenFileStream(FileInf.FullName, CameraApi.FileCreateDisposition.OpenExisting, CameraApi.AccessMode.Read, out sStream);
				if (err == 0)
				{
					err = this.CreateImageReference(sStream, out sImage);
					if (err == 0)
					{
						CameraApi.PropertyValue sRatio;
						// The Tv text is kept as the raw ratio, and the numeric value is the
						// quotient. For example, Index 1 and Value 250 give "1/250" and 0.004. A
						// zero denominator leaves TvValue unchanged.
						err = this.GetPropertyValue(sImage, CameraApi.PropID_Tv, 0, out sRatio);
						if (err == 0)
						{
							FileInf.imageInfo.Tv = string.Format("{0}/{1}", sRatio.Numerator, sRatio.Denominator);
							if (sRatio.Denominator != 0)
							{
								FileInf.imageInfo.TvValue = (double)sRatio.Numerator / (double)sRatio.Denominator;
							}
						}
						// The property is reused into sRatio. Only AvValue is guarded against a
						// zero Value; Av is then always rebuilt from AvValue. So with Value 0, Av
						// shows whatever AvValue already held. Index 56 and Value 10 would give
						// 5.6.
						err = this.GetPropertyValue(sImage, CameraApi.PropID_Av, 0, out sRatio);
						if (err == 0)
						{
							if (sRatio.Denominator != 0)
							{
								FileInf.imageInfo.AvValue = (double)sRatio.Numerator / (double)sRatio.Denominator;
							}
							FileInf.imageInfo.Av = FileInf.imageInfo.AvValue.ToString();
						}
						uint sNum;
						// The ISO is stored both as a number and as text, for example 400 and
						// "400".
						err = this.GetPropertyUInt(sImage, CameraApi.PropID_ISOSpeed, 0, out sNum);
						if (err == 0)
						{
							FileInf.imageInfo.ISOValue = sNum;
							FileInf.imageInfo.ISO = sNum.ToString();
						}
						// Stores both the quotient and the raw ratio text. For example, Index 2
						// and Value 3 give about 0.667 and "2/3".
						err = this.GetPropertyValue(sImage, CameraApi.PropID_ExposureCompensation, 0, out sRatio);
						if (err == 0)
						{
							if (sRatio.Denominator != 0)
							{
								FileInf.imageInfo.ExpCompValue = (double)sRatio.Numerator / (double)sRatio.Denominator;
							}
							FileInf.imageInfo.ExpComp = string.Format("{0}/{1}", sRatio.Numerator, sRatio.Denominator);
						}
						// Maps the white-balance code to a label. Codes with no case, such as 7,
						// 13, 14 and 17, fall to "WB NA", as does a failed read.
						err = this.GetPropertyUInt(sImage, CameraApi.PropID_WhiteBalance, 0, out sNum);
						if (err == 0)
						{
							switch (sNum)
							{
								case 0:
									FileInf.imageInfo.WB = "Auto";
									break;
								case 1:
									FileInf.imageInfo.WB = "Daylight";
									break;
								case 2:
									FileInf.imageInfo.WB = "Cloudy";
									break;
								case 3:
									FileInf.imageInfo.WB = "Tungsten";
									break;
								case 4:
									FileInf.imageInfo.WB = "Fluorescent";
									break;
								case 5:
									FileInf.imageInfo.WB = "Flash";
									break;
								case 6:
									FileInf.imageInfo.WB = "Manual";
									break;
								case 8:
									FileInf.imageInfo.WB = "Shade";
									break;
								case 9:
									// Code 9 is the only case that reads a second property, the
									// colour temperature. It stores that number as text instead of
									// a label and overwrites err and sNum.
									err = this.GetPropertyUInt(sImage, CameraApi.PropID_ColorTemperature, 0, out sNum);
									FileInf.imageInfo.WB = sNum.ToString();
									break;
								case 10:
									FileInf.imageInfo.WB = "Custom_PC1";
									break;
								case 11:
									FileInf.imageInfo.WB = "Custom_PC2";
									break;
								case 12:
									FileInf.imageInfo.WB = "Custom_PC3";
									break;
								case 15:
									FileInf.imageInfo.WB = "Manual_2";
									break;
								case 16:
									FileInf.imageInfo.WB = "Manual_3";
									break;
								case 18:
									FileInf.imageInfo.WB = "Manual_4";
									break;
								case 19:
									FileInf.imageInfo.WB = "Manual_5";
									break;
								case 20:
									FileInf.imageInfo.WB = "Custom_PC4";
									break;
								case 21:
									FileInf.imageInfo.WB = "Custom_PC5";
									break;
								default:
									FileInf.imageInfo.WB = "WB NA";
									break;

							}
						}
						else
						{
							FileInf.imageInfo.WB = "WB NA";
						}
						CameraApi.ImageType sImageSource = CameraApi.ImageType.Thumbnail;
						CameraApi.ShutterInfo sImageInfo;
						// The thumbnail's bounds drive both the target dimensions and the buffer
						// size. The result of this call is not checked before sImageInfo is used.
						err = this.ReadImageInfo(sImage, CameraApi.ImageType.Thumbnail, out sImageInfo);
						CameraApi.Dimension sThumbSize;
						// Width comes from Bounds.Right and Height from Bounds.Bottom; they also give
						// the bitmap's size.
						sThumbSize.Height = sImageInfo.Bounds.Bottom;
						sThumbSize.Width = sImageInfo.Bounds.Right;
						// The buffer size is the product of ComponentCount and both dimensions. For
						// example, 3 × 120 × 160 gives 57,600 bytes.
						UInt32 sSize = (UInt32)(sImageInfo.ComponentCount * sThumbSize.Height * sThumbSize.Width);
						Byte[] sBuffer = null;
						try
						{
							// An allocation failure is rethrown with the requested size in the
							// message, but the outer catch discards it.
							sBuffer = new Byte[sSize];
						}
						catch (Exception exp)
						{
							throw new Exception(string.Format("new Byte[{0}], {1}", sSize, exp.Message));
						}
						// Pinning stops the garbage collector from moving the array while the SDK
						// memory stream writes into its address.
						pinnedPtr = GCHandle.Alloc(sBuffer, GCHandleType.Pinned);
						IntPtr sBufferPtr = pinnedPtr.AddrOfPinnedObject();
						// Wraps the pinned array as an SDK stream, so GetImageData writes pixels
						// straight into sBuffer.
						err = this.CreateMemoryStreamFromData(sBufferPtr, sSize, out sPointer);
						if (err != 0)
						{
							throw new Exception(string.Format("EdsCreateMemoryStreamFromPointer", CameraApi.GetErrorName(err)));
						}
						// The buffer and the bitmap hold 8 bits a component, so the thumbnail is
						// requested as 8-bit RGB also when ComponentDepth says 16.
						err = this.GetImageData(sImage, sImageSource, CameraApi.FileFormat.RGB, sImageInfo.Bounds, sThumbSize, sPointer);
						// Swaps the first and third byte of every 3-byte group. GDI+ stores
						// Format24bppRgb pixels in blue, green, red order, so the SDK's red,
						// green, blue bytes must be reversed.
						for (Int32 i = 0; i < sSize; i += 3)
						{
							Byte tmp = sBuffer[i];
							sBuffer[i] = sBuffer[i + 2];
							sBuffer[i + 2] = tmp;
						}
						// Replaces sBufferPtr with the stream's own data pointer, the memory of
						// sBuffer that the bitmap's rows are copied from.
						err = this.GetPointerValue(sPointer, out sBufferPtr);
						if (err != 0)
						{
							throw new Exception(string.Format("EdsGetPointer", CameraApi.GetErrorName(err)));
						}
						// The SDK writes the rows packed, with no padding: width 161 gives rows of
						// 483 bytes. Each is copied into the bitmap's own padded row.
						int sStride = sThumbSize.Width * 3;
						// The rows are copied into a bitmap that owns its pixel memory, so BmThumb
						// stays valid after the buffer is unpinned and the stream is released (a
						// bitmap over the pinned memory copies as blank under Mono's libgdiplus).
						System.Drawing.Bitmap sBitmap = new System.Drawing.Bitmap(sThumbSize.Width, sThumbSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						System.Drawing.Imaging.BitmapData sData = sBitmap.LockBits(new System.Drawing.Rectangle(0, 0, sThumbSize.Width, sThumbSize.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						for (int y = 0; y < sThumbSize.Height; y++)
						{
							Marshal.Copy(sBuffer, y * sStride, sData.Scan0 + y * sData.Stride, sThumbSize.Width * 3);
						}
						sBitmap.UnlockBits(sData);
						FileInf.BmThumb = sBitmap;
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Handles are released in reverse order of creation. The zero checks mean a
				// failure part-way releases only what was actually created; the buffer is unpinned
				// likewise.
				if (pinnedPtr.IsAllocated) pinnedPtr.Free();
				if (sPointer != IntPtr.Zero) this.ReleaseHandle(sPointer);
				if (sImage != IntPtr.Zero) this.ReleaseHandle(sImage);
				if (sStream != IntPtr.Zero) this.ReleaseHandle(sStream);
			}
		}
		/// <summary>
		/// These static settings are shared by every controller instance.
		/// </summary>
		public static bool EnableLogging = false;
		public static bool ShowWarnings = true;
		public static bool AutoDownload = true;
		public static string CameraNameFormat = "{0}-SN{1}";
		/// <summary>
		/// Holds the registered delegate alive for as long as the SDK may call it.
		/// EnsureHandlerRegistered and ClearHandlerAndTerminate are the only code that sets it.
		/// </summary>
		private static CameraApi.ContextCallback cameraAddedHandler = null;
	}
}
