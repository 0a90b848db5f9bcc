// Stand-in for the Google Play Games plug-in's native layer (GooglePlayGames.Native.PInvoke:
// BaseReferenceHolder, NativeVideoCapabilities; GooglePlayGames.Native.Cwrapper: VideoManager,
// CommonErrorStatus, Types), only what GetCaptureCapabilitiesResponse uses: a device that cannot
// capture video, so the capabilities request fails and gives no capabilities.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
	public abstract class BaseReferenceHolder
	{
		readonly IntPtr puntero;

		protected BaseReferenceHolder(IntPtr pointer) { puntero = pointer; }

		protected HandleRef SelfPtr() { return new HandleRef(this, puntero); }

		protected abstract void CallDispose(HandleRef selfPointer);
	}

	public class NativeVideoCapabilities
	{
		// No capabilities behind a null pointer, the only one this device gives.
		public static NativeVideoCapabilities FromPointer(IntPtr pointer) { return null; }
	}
}

namespace GooglePlayGames.Native.Cwrapper
{
	public static class CommonErrorStatus
	{
		public enum ResponseStatus { VALID = 1, ERROR_INTERNAL = -2 }
	}

	// Named by GetCaptureCapabilitiesResponse's alias; nothing in it is used.
	public static class Types { }

	public static class VideoManager
	{
		public static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self) { }

		public static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self)
		{
			return CommonErrorStatus.ResponseStatus.ERROR_INTERNAL;
		}

		public static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
		{
			return IntPtr.Zero;
		}
	}
}
