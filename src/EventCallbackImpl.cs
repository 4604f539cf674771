/*
 * Relays notifications from the base EventCallback to the single DalteLio object held in
 * DalteLio.static_inst, which must be set before any callback fires. Lifecycle and error events
 * call its methods directly on the calling thread. Latency, resolution, frame-rate and
 * render-error updates are instead queued with BeginInvoke through stored delegates, so the caller
 * does not wait for the handler. Overrides with empty bodies accept the event and do nothing.
 */
namespace DalteLio
{
    class EventCallbackImpl : EventCallback
    {
        public override void EnableOneClickDetect()
        {
        }

        public override void AutoDetectDone()
        {
            DalteLio.static_inst.OnAutoDetectDone();
        }

        public override void VideoDeviceLost()
        {
            DalteLio.static_inst.DebugPrint("VideoDeviceLost");
        }

        public override void FirstVideoFrameArrived()
        {
            DalteLio.static_inst.DebugPrint("FirstVideoFrameArrived");
            DalteLio.static_inst.InitFocusModeParam();
        }

        public override void UVCCameraNotWorking()
        {
            DalteLio.static_inst.DebugPrint("UVCCameraNotWorking");
            DalteLio.static_inst.OnUVCCameraErrorOccur();
        }

        public override void HasRects()
        {
        }

        public override void NomoreRects()
        {
        }

        public override void RectPropOrCountChanged()
        {
            DalteLio.static_inst.RectsGotChanged();
        }

        public override void LatencyUpdated(long latency_ms)
        {
            // BeginInvoke passes latency_ms as the delegate's argument, so delegate_update_latency
            // must take one long; the same pairing of delegate and arguments holds for the other
            // queued updates below.
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_update_latency, latency_ms);
        }

        public override void CurrentOutputResolution(int width, int height)
        {
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_update_output_resolution, width, height);
        }

        public override void InputFPSUpdated(float fps)
        {
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_update_input_fps, fps);
        }

        public override void OutputFPSUpdated(float fps)
        {
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_update_output_fps, fps);
        }

        public override void IsVirtualDriverRunning(bool running)
        {
            DalteLio.static_inst.ChangeUIStateWithHWStatus(running);
        }

        public override void OnVideoRendererError()
        {
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_show_render_error_notify);
        }
    }
}
