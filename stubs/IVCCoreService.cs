// Stand-in for the native video core service (a camera driver and video renderer that is not
// rebuilt here). It simulates one camera and keeps the state the program drives: display mode,
// rects, manual focus and present rects, base offset, image settings. The camera's traits are set
// per run, without a code change, in the environment variable DALTELIO_CAMERA as comma-separated
// key=value pairs (defaults in brackets): attached [1], occupied [0], width [3840], height [1080],
// fov360 [0], vfov [1] (adjustable vertical FOV), beamforming [1], firmware [1.0.0],
// virtual_driver (unset: no hardware status event), render_error [0].
// It paints the two windows plainly: a fill, the rects' outlines and the mode's name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

public abstract class EventCallback
{
    public virtual void EnableOneClickDetect() { }
    public virtual void AutoDetectDone() { }
    public virtual void VideoDeviceLost() { }
    public virtual void FirstVideoFrameArrived() { }
    public virtual void UVCCameraNotWorking() { }
    public virtual void HasRects() { }
    public virtual void NomoreRects() { }
    public virtual void RectPropOrCountChanged() { }
    public virtual void LatencyUpdated(long latency_ms) { }
    public virtual void CurrentOutputResolution(int width, int height) { }
    public virtual void InputFPSUpdated(float fps) { }
    public virtual void OutputFPSUpdated(float fps) { }
    public virtual void IsVirtualDriverRunning(bool running) { }
    public virtual void OnVideoRendererError() { }
}

public enum DisplayMode
{
    ComposeMode, TwoGroupMode, FocusMode, GridMode, PIPMode, SpeakerMode, SingleSpeakerMode, TopdownMode, PanoramaMode
}

public enum FocusMode_Pattern
{
    Focus_Manual, Focus_BodyFit, Focus_AudioFit
}

public class IVCCoreService
{
    class CoreRect
    {
        public Rectangle bounds;
        public bool tracked;
        public bool pinned;
        public bool detected;
    }

    // Where the simulated room's two people sit, as fractions of the frame.
    static readonly RectangleF[] c_people = { new RectangleF(0.2f, 0.3f, 0.12f, 0.35f), new RectangleF(0.62f, 0.28f, 0.12f, 0.35f) };

    readonly object m_lock = new object();
    readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
    readonly List<CoreRect> m_rects = new List<CoreRect>();
    Dictionary<string, string> m_traits = new Dictionary<string, string>();
    EventCallback m_callback;
    IntPtr m_edit_hwnd = IntPtr.Zero;
    IntPtr m_display_hwnd = IntPtr.Zero;
    Thread m_worker;
    volatile bool m_running = false;
    int m_width = 0, m_height = 0;
    string m_firmware = "";
    DisplayMode m_display_mode = DisplayMode.ComposeMode;
    bool m_draw_rect = true;
    bool m_draw_ref_line = false;
    bool m_auto_detect = false;
    bool m_auto_tracking = false;
    volatile bool m_detect_once = false;
    int m_transform_idx = -1;
    int m_base_offset = 0;
    int m_qos_level = 3;
    Rectangle m_manual_rect, m_present_rect;
    Point m_draw_start;
    bool m_is_drawing = false;
    Rectangle m_drawing = Rectangle.Empty;

    public IVCCoreService(string app_name)
    {
        m_values["app_name"] = app_name;
    }

    public void SetEventCallbackPtr(EventCallback callback)
    {
        m_callback = callback;
    }

    public void SetWindowHandles(IntPtr edit_hwnd, IntPtr display_hwnd)
    {
        m_edit_hwnd = edit_hwnd;
        m_display_hwnd = display_hwnd;
    }

    /// <summary>
    /// The last value the program set for a setting, by the setter's name (null when never set).
    /// </summary>
    public object GetValue(string name)
    {
        lock (m_lock)
        {
            object value;
            return m_values.TryGetValue(name, out value) ? value : null;
        }
    }

    void Store(string name, object value)
    {
        lock (m_lock)
        {
            m_values[name] = value;
        }
    }

    string Trait(string key, string default_value)
    {
        string value;
        return m_traits.TryGetValue(key, out value) ? value : default_value;
    }

    void ReadTraits()
    {
        m_traits = new Dictionary<string, string>();
        string spec = Environment.GetEnvironmentVariable("DALTELIO_CAMERA") ?? "";
        foreach (string pair in spec.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = pair.Split('=');
            m_traits[kv[0].Trim()] = kv.Length > 1 ? kv[1].Trim() : "1";
        }
        m_width = int.Parse(Trait("width", "3840"));
        m_height = int.Parse(Trait("height", "1080"));
        m_firmware = Trait("firmware", "1.0.0");
    }

    #region connection
    /// <summary>
    /// Connects the USB camera. False when no camera is attached; an occupied camera connects but
    /// then reports that it is not working.
    /// </summary>
    public bool ConnectUVCCamera(string name, string vid, string pid)
    {
        DisconnectCamera();
        ReadTraits();
        if (Trait("attached", "1") != "1")
        {
            return false;
        }
        Store("ConnectUVCCamera", name + " " + vid + ":" + pid);
        StartStreaming();
        return true;
    }

    /// <summary>
    /// Connects a LAN camera. It succeeds only where a camera answers its info request at ip.
    /// </summary>
    public bool ConnectLANCamera(string ip)
    {
        DisconnectCamera();
        ReadTraits();
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ip + "/osc/info");
            request.Timeout = 3000;
            using (WebResponse response = request.GetResponse())
            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                m_firmware = (string)JObject.Parse(reader.ReadToEnd())["firmwareVersion"] ?? m_firmware;
            }
        }
        catch (Exception)
        {
            return false;
        }
        Store("ConnectLANCamera", ip);
        StartStreaming();
        return true;
    }

    public void DisconnectCamera()
    {
        m_running = false;
        if (m_worker != null && m_worker.IsAlive && m_worker != Thread.CurrentThread)
        {
            m_worker.Join();
        }
        m_worker = null;
        lock (m_lock)
        {
            m_rects.Clear();
            m_transform_idx = -1;
        }
    }

    public string GetFirmwareVersion()
    {
        return m_firmware;
    }

    void StartStreaming()
    {
        m_running = true;
        m_worker = new Thread(StreamLoop);
        m_worker.IsBackground = true;
        m_worker.Start();
    }

    /// <summary>
    /// The camera's frame loop: about 30 frames a second, the first one announced, the measured
    /// rates reported every second, and a detection pass when one is due.
    /// </summary>
    void StreamLoop()
    {
        // The stream starts (or fails, on an occupied camera) a moment after the connect.
        Thread.Sleep(200);
        if (Trait("occupied", "0") == "1")
        {
            m_callback.UVCCameraNotWorking();
            return;
        }
        m_callback.FirstVideoFrameArrived();
        if (Trait("render_error", "0") == "1")
        {
            m_callback.OnVideoRendererError();
        }
        string virtual_driver = Trait("virtual_driver", null);
        if (virtual_driver != null)
        {
            m_callback.IsVirtualDriverRunning(virtual_driver == "1");
        }
        DateTime second_start = DateTime.Now;
        DateTime last_detect = DateTime.MinValue;
        int frames = 0;
        long late_ms = 0;
        while (m_running)
        {
            DateTime frame_due = DateTime.Now.AddMilliseconds(33);
            Thread.Sleep(33);
            late_ms += (long)(DateTime.Now - frame_due).TotalMilliseconds;
            frames++;
            double elapsed = (DateTime.Now - second_start).TotalSeconds;
            if (elapsed >= 1.0)
            {
                int qos;
                lock (m_lock)
                {
                    qos = m_qos_level;
                }
                float in_fps = (float)(frames / elapsed);
                m_callback.InputFPSUpdated(in_fps);
                // Each QoS level below 3 drops a quarter of the output frames and size.
                m_callback.OutputFPSUpdated(in_fps * (qos + 1) / 4);
                m_callback.LatencyUpdated(33 + late_ms / frames);
                m_callback.CurrentOutputResolution(m_width * (qos + 1) / 4, m_height * (qos + 1) / 4);
                frames = 0;
                late_ms = 0;
                second_start = DateTime.Now;
            }
            int interval = Convert.ToInt32(GetValue("SetDetectParams") ?? 500);
            bool continuous = m_auto_detect || m_auto_tracking;
            if (m_detect_once || (continuous && (DateTime.Now - last_detect).TotalMilliseconds >= interval))
            {
                m_detect_once = false;
                last_detect = DateTime.Now;
                DetectPeople();
                m_callback.AutoDetectDone();
            }
        }
    }

    /// <summary>
    /// One detection pass: the untracked detected rects are replaced by the people found now;
    /// with tracking on, the found people are tracked.
    /// </summary>
    void DetectPeople()
    {
        lock (m_lock)
        {
            m_rects.RemoveAll(r => r.detected && !r.tracked && !r.pinned);
            foreach (RectangleF person in c_people)
            {
                Rectangle found = new Rectangle((int)(person.X * m_width), (int)(person.Y * m_height),
                                                (int)(person.Width * m_width), (int)(person.Height * m_height));
                if (m_rects.Exists(r => r.detected && r.bounds.IntersectsWith(found)))
                {
                    continue;
                }
                m_rects.Add(new CoreRect { bounds = found, detected = true, tracked = m_auto_tracking });
            }
        }
        RectsChanged();
    }
    #endregion

    #region traits and camera settings
    public void GetCurrentVideoWidthHeight(ref int width, ref int height)
    {
        width = m_width;
        height = m_height;
    }

    public bool GetIs360FOV()
    {
        return Trait("fov360", "0") == "1";
    }

    public bool GetIsVerticalFOVAdjustable()
    {
        return Trait("vfov", "1") == "1";
    }

    public bool IsBeamformingAvailable()
    {
        return Trait("beamforming", "1") == "1";
    }

    public int GetFlickerDefaultValue()
    {
        return 0;
    }

    /// <summary>
    /// The camera's own gamma default, inside its 2..10 range.
    /// </summary>
    public int GetGammaDefaultValue()
    {
        return 5;
    }

    public void SetCameraEV(float ev) { Store("SetCameraEV", ev); }
    public void SetCameraGamma(int value) { Store("SetCameraGamma", value); }
    public void SetPowerlineFrequency(int level) { Store("SetPowerlineFrequency", level); }
    public void SetMirror(bool enable) { Store("SetMirror", enable); Repaint(); }
    public void SetGammaRatio(bool enable, float ratio) { Store("SetGammaRatio", enable ? ratio : 1f); }
    public void SetLightRatio(bool enable, float ratio) { Store("SetLightRatio", enable ? ratio : 0f); }
    public void SetDenoiseLevel(bool enable, int level) { Store("SetDenoiseLevel", enable ? level : 0); }
    public void SetVoiceAngleOffset(int offset) { Store("SetVoiceAngleOffset", offset); }
    public void EnableBeamforming(bool enable) { Store("EnableBeamforming", enable); }
    public void SetCameraVerticalFOV(int value) { Store("SetCameraVerticalFOV", value); Repaint(); }
    public void Set180VideoHeightOffset(int offset) { Store("Set180VideoHeightOffset", offset); Repaint(); }
    public void SetFocusModePolicy(FocusMode_Pattern policy) { Store("SetFocusModePolicy", policy); }

    public void SetQoSLevel(int level)
    {
        Store("SetQoSLevel", level);
        lock (m_lock)
        {
            m_qos_level = level;
        }
    }

    public void SetNewBasePositionOffset(int offset)
    {
        Store("SetNewBasePositionOffset", offset);
        m_base_offset = offset;
        Repaint();
    }

    // Tuning values, kept as given (the detect interval paces the detection passes).
    public void SetStableROIMinMax(int min, int max) { Store("SetStableROIMinMax", new[] { min, max }); }
    public void SetBeamformingParams(int lasting_ms, int tolerance) { Store("SetBeamformingParams", new[] { lasting_ms, tolerance }); }
    public void SetSpeakerLastingTime(int ms) { Store("SetSpeakerLastingTime", ms); }
    public void SetRectSideLength(int min, int max_detect) { Store("SetRectSideLength", new[] { min, max_detect }); }
    public void SetAutoFitRectWidthPixels(int pixels) { Store("SetAutoFitRectWidthPixels", pixels); }
    public void SetDetectParams(int interval_ms, float conf_threshold, float overlap_ratio, int remove_threshold)
    {
        Store("SetDetectParams", interval_ms);
        Store("SetDetectThresholds", new[] { conf_threshold, overlap_ratio, remove_threshold });
    }
    public void SetMaxStretchRatio(float ratio) { Store("SetMaxStretchRatio", ratio); }
    public void SetTrackType(int type) { Store("SetTrackType", type); }
    public void SetDOAParams(int pull_source, bool flip, bool enable_statistics, int statistics_threshold)
    {
        Store("SetDOAParams", new object[] { pull_source, flip, enable_statistics, statistics_threshold });
    }
    public void SetGridModeROIMerge(bool enable) { Store("SetGridModeROIMerge", enable); }
    public void SetFaceEnlargeRatio(float ratio) { Store("SetFaceEnlargeRatio", ratio); }
    public void SetTransitionParams(int frame_count, bool always_in_speaker_mode, float video_pan_weight)
    {
        Store("SetTransitionParams", new object[] { frame_count, always_in_speaker_mode, video_pan_weight });
    }
    public void SetMinSrcHeightScale(float scale) { Store("SetMinSrcHeightScale", scale); }
    public void SetPresenterSizeLevel(int level) { Store("SetPresenterSizeLevel", level); }
    #endregion

    #region display mode and detection
    public void SetDisplaymode(DisplayMode mode)
    {
        Store("SetDisplaymode", mode);
        m_display_mode = mode;
        Repaint();
    }

    public void EnableDrawRect(bool enable)
    {
        m_draw_rect = enable;
    }

    public void EnableDrawRefLine(bool enable)
    {
        m_draw_ref_line = enable;
        Repaint();
    }

    public void EnableAutoDetect(bool enable)
    {
        Store("EnableAutoDetect", enable);
        m_auto_detect = enable;
    }

    public void EnableAutoTracking(bool enable)
    {
        Store("EnableAutoTracking", enable);
        lock (m_lock)
        {
            m_auto_tracking = enable;
            foreach (CoreRect r in m_rects)
            {
                if (r.detected)
                {
                    r.tracked = enable;
                }
            }
        }
        RectsChanged();
    }

    public void DoOneClickDetect()
    {
        Store("DoOneClickDetect", true);
        m_detect_once = true;
    }
    #endregion

    #region rects
    public void SetManualFocusRectInitPlace(int x, int y, int width, int height)
    {
        m_manual_rect = new Rectangle(x, y, width, height);
    }

    public void SetPresentRectInitPlace(int x, int y, int width, int height)
    {
        m_present_rect = new Rectangle(x, y, width, height);
    }

    /// <summary>
    /// In presentation mode the manual rect is the present rect.
    /// </summary>
    public void GetFocusModeManualRect(ref int x, ref int y, ref int width, ref int height)
    {
        Rectangle r = m_display_mode == DisplayMode.PIPMode ? m_present_rect : m_manual_rect;
        x = r.X;
        y = r.Y;
        width = r.Width;
        height = r.Height;
    }

    public void SetFocusModeManualRect(int x, int y, int width, int height)
    {
        if (m_display_mode == DisplayMode.PIPMode)
        {
            m_present_rect = new Rectangle(x, y, width, height);
        }
        else
        {
            m_manual_rect = new Rectangle(x, y, width, height);
        }
        Repaint();
    }

    public void GetViewMoveIconRect(ref int x, ref int y, ref int width, ref int height)
    {
        width = m_width / 20;
        height = width;
        x = m_width - width * 2;
        y = (m_height - height) / 2;
    }

    public bool IsRectPinned(int idx)
    {
        lock (m_lock)
        {
            return idx >= 0 && idx < m_rects.Count && m_rects[idx].pinned;
        }
    }

    /// <summary>
    /// In presentation mode, the presenter is the rect holding the present rect's centre.
    /// </summary>
    public bool IsRectFocusedInPIPMode(int idx)
    {
        lock (m_lock)
        {
            Point centre = new Point(m_present_rect.X + m_present_rect.Width / 2, m_present_rect.Y + m_present_rect.Height / 2);
            return m_display_mode == DisplayMode.PIPMode && idx >= 0 && idx < m_rects.Count && m_rects[idx].bounds.Contains(centre);
        }
    }

    public void PinRect(int idx)
    {
        lock (m_lock)
        {
            m_rects[idx].pinned = !m_rects[idx].pinned;
        }
        RectsChanged();
    }

    /// <summary>
    /// is_tracked is the rect's current state; the call flips it.
    /// </summary>
    public void ChangeRectTracked(bool is_tracked, int idx)
    {
        lock (m_lock)
        {
            m_rects[idx].tracked = !is_tracked;
        }
        RectsChanged();
    }

    public void RemoveRect(bool is_tracked, int idx)
    {
        lock (m_lock)
        {
            m_rects.RemoveAt(idx);
        }
        RectsChanged();
    }

    public void ClearAllRects()
    {
        lock (m_lock)
        {
            m_rects.Clear();
            m_transform_idx = -1;
        }
        RectsChanged();
    }

    public bool StartTransformRect(bool is_tracked, int idx)
    {
        lock (m_lock)
        {
            m_transform_idx = (idx >= 0 && idx < m_rects.Count && !m_rects[idx].tracked) ? idx : -1;
        }
        Repaint();
        return m_transform_idx != -1;
    }

    public void EndTransformRect()
    {
        m_transform_idx = -1;
        Repaint();
    }

    public void GetTransformingRect(ref int x, ref int y, ref int width, ref int height)
    {
        lock (m_lock)
        {
            if (m_transform_idx == -1)
            {
                return;
            }
            Rectangle r = m_rects[m_transform_idx].bounds;
            x = r.X;
            y = r.Y;
            width = r.Width;
            height = r.Height;
        }
    }

    public void SetTransformingRect(int x, int y, int width, int height)
    {
        lock (m_lock)
        {
            if (m_transform_idx != -1)
            {
                m_rects[m_transform_idx].bounds = new Rectangle(x, y, width, height);
            }
        }
        Repaint();
    }

    void RectsChanged()
    {
        int count;
        lock (m_lock)
        {
            count = m_rects.Count;
        }
        if (m_callback != null)
        {
            m_callback.RectPropOrCountChanged();
            if (count > 0)
            {
                m_callback.HasRects();
            }
            else
            {
                m_callback.NomoreRects();
            }
        }
        Repaint();
    }
    #endregion

    #region windows
    /// <summary>
    /// Window pixels of the edit window to camera pixels.
    /// </summary>
    Point ToCamera(int x, int y)
    {
        Control window = Control.FromHandle(m_edit_hwnd);
        if (window == null || window.ClientSize.Width == 0 || window.ClientSize.Height == 0)
        {
            return new Point(x, y);
        }
        return new Point(x * m_width / window.ClientSize.Width, y * m_height / window.ClientSize.Height);
    }

    public void EditWindowMouseLDown(int x, int y)
    {
        m_draw_start = ToCamera(x, y);
        m_is_drawing = m_draw_rect;
        m_drawing = Rectangle.Empty;
    }

    public void EditWindowMouseMove(int x, int y)
    {
        if (!m_is_drawing)
        {
            return;
        }
        Point p = ToCamera(x, y);
        m_drawing = Rectangle.FromLTRB(Math.Min(p.X, m_draw_start.X), Math.Min(p.Y, m_draw_start.Y),
                                       Math.Max(p.X, m_draw_start.X), Math.Max(p.Y, m_draw_start.Y));
        Repaint();
    }

    /// <summary>
    /// A left drag draws a new rect; a drag shorter than 1/100 of the frame is a click and draws
    /// nothing.
    /// </summary>
    public void EditWindowMouseLUp(int x, int y)
    {
        EditWindowMouseMove(x, y);
        Rectangle drawn = Rectangle.Intersect(m_drawing, new Rectangle(0, 0, m_width, m_height));
        m_drawing = Rectangle.Empty;
        if (m_is_drawing && drawn.Width > m_width / 100 && drawn.Height > m_height / 100)
        {
            lock (m_lock)
            {
                m_rects.Add(new CoreRect { bounds = drawn });
            }
            RectsChanged();
        }
        m_is_drawing = false;
        Repaint();
    }

    /// <summary>
    /// Hit test of a right click: the topmost rect under the point.
    /// </summary>
    public bool EditWindowMouseRDown(int x, int y, ref bool is_tracked, ref bool is_detect, ref int rect_idx)
    {
        Point p = ToCamera(x, y);
        lock (m_lock)
        {
            for (int i = m_rects.Count - 1; i >= 0; i--)
            {
                if (m_rects[i].bounds.Contains(p))
                {
                    is_tracked = m_rects[i].tracked;
                    is_detect = m_rects[i].detected;
                    rect_idx = i;
                    return true;
                }
            }
        }
        return false;
    }

    public void DisplayWindowMouseLDown(int x, int y) { }
    public void DisplayWindowMouseMove(int x, int y) { }
    public void DisplayWindowMouseLUp(int x, int y) { }

    public void EditWindowRepaint() { Paint(m_edit_hwnd, true); }
    public void EditWindowResize() { Repaint(); }
    public void DisplayWindowRepaint() { Paint(m_display_hwnd, false); }
    public void DisplayWindowResize() { Repaint(); }

    void Repaint()
    {
        foreach (IntPtr hwnd in new[] { m_edit_hwnd, m_display_hwnd })
        {
            Control window = Control.FromHandle(hwnd);
            if (window != null && window.IsHandleCreated)
            {
                window.BeginInvoke((MethodInvoker)(() => window.Invalidate()));
            }
        }
    }

    void Paint(IntPtr hwnd, bool edit)
    {
        Control window = Control.FromHandle(hwnd);
        if (window == null || !m_running || m_width == 0)
        {
            return;
        }
        float sx = (float)window.ClientSize.Width / m_width;
        float sy = (float)window.ClientSize.Height / m_height;
        using (Graphics g = window.CreateGraphics())
        {
            g.Clear(Color.FromArgb(60, 66, 78));
            foreach (RectangleF person in c_people)
            {
                g.FillEllipse(Brushes.SlateGray, person.X * window.ClientSize.Width, person.Y * window.ClientSize.Height,
                              person.Width * window.ClientSize.Width, person.Height * window.ClientSize.Height);
            }
            g.DrawString(m_display_mode.ToString(), SystemFonts.DefaultFont, Brushes.White, 4, 4);
            lock (m_lock)
            {
                for (int i = 0; i < m_rects.Count; i++)
                {
                    CoreRect r = m_rects[i];
                    Color color = r.tracked ? Color.Orange : (r.detected ? Color.LimeGreen : Color.White);
                    using (Pen pen = new Pen(color, r.pinned ? 4 : 2))
                    {
                        if (i == m_transform_idx)
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        }
                        g.DrawRectangle(pen, r.bounds.X * sx, r.bounds.Y * sy, r.bounds.Width * sx, r.bounds.Height * sy);
                    }
                }
            }
            if (!edit)
            {
                return;
            }
            if (m_drawing.Width > 0)
            {
                g.DrawRectangle(Pens.Yellow, m_drawing.X * sx, m_drawing.Y * sy, m_drawing.Width * sx, m_drawing.Height * sy);
            }
            if (m_display_mode == DisplayMode.FocusMode || m_display_mode == DisplayMode.PIPMode)
            {
                int x = 0, y = 0, w = 0, h = 0;
                GetFocusModeManualRect(ref x, ref y, ref w, ref h);
                g.DrawRectangle(Pens.Cyan, x * sx, y * sy, w * sx, h * sy);
            }
            if (m_draw_ref_line)
            {
                float line_x = (m_width / 2 + m_base_offset) % m_width * sx;
                g.DrawLine(Pens.Red, line_x, 0, line_x, window.ClientSize.Height);
            }
        }
    }
    #endregion
}
