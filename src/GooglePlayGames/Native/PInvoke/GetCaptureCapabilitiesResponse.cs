/*
 * Wraps a native capture-capabilities response handle that the base class holds. Each accessor
 * passes that handle to a matching VideoManager native call to read the status or the capability
 * data, and CallDispose frees the handle through the native dispose call.
 */
using System;
using System.Runtime.InteropServices;
using GooglePlayGames.Native.Cwrapper;
using Types = GooglePlayGames.Native.Cwrapper.Types;


namespace GooglePlayGames.Native.PInvoke
{
    internal class GetCaptureCapabilitiesResponse : BaseReferenceHolder
    {
        internal GetCaptureCapabilitiesResponse(IntPtr selfPointer)
            : base(selfPointer)
        {
        }

        protected override void CallDispose(HandleRef selfPointer)
        {
            VideoManager.VideoManager_GetCaptureCapabilitiesResponse_Dispose(SelfPtr());
        }

        internal CommonErrorStatus.ResponseStatus GetStatus()
        {
            return VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetStatus(SelfPtr());
        }

        internal bool RequestSucceeded()
        {
            // Any status above zero counts as success. Zero and negative statuses count as
            // failure.
            return GetStatus() > 0;
        }

        internal NativeVideoCapabilities GetData()
        {
            return NativeVideoCapabilities.FromPointer(
                VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(
                    SelfPtr()));
        }

        internal static GetCaptureCapabilitiesResponse FromPointer(IntPtr pointer)
        {
            // A zero pointer gives null instead of a wrapper, so callers must check for null
            // before using any accessor.
            if (pointer.Equals(IntPtr.Zero))
            {
                return null;
            }
            return new GetCaptureCapabilitiesResponse(pointer);
        }
    }
}
