/*
 * Loads, holds and saves three sets of JSON settings with Newtonsoft.Json: the custom
 * configuration, a list of image presets and the localized UI strings. All three live in static
 * fields, so every JSONHandler instance shares the same data. Each Read method tries the given
 * path, then a fixed file under customfiles in the working directory, and for the configuration
 * and strings falls back to built-in initializers. The getters, setters and preset helpers use the
 * fields without null checks, so the matching Read must run first. The Save methods rewrite only
 * files that already exist.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace DalteLio
{
    public class JSONHandler
    {
        /// <summary>
        /// Stays null until ReadPresets finds a presets file; the preset helpers below read Count
        /// directly, so they need a loaded list.
        /// </summary>
        private static List<PresetItems> preset_items = null;

        /// <summary>
        /// Replaced as a whole by each ReadCustomConfigFile call; every setter changes only this
        /// in-memory object until SaveCustomConfigFile writes it.
        /// </summary>
        private static CustomConfigs custom_config = null;

        /// <summary>
        /// Null until ReadLocalizedStrings runs; afterwards it holds the file's strings or the
        /// built-in English defaults.
        /// </summary>
        private static StringLocalizations string_localizations = null;

        /// <summary>
        /// One named preset as stored in the presets JSON; the entry named exactly Custom is the
        /// one SetNewCustomPresetValue replaces.
        /// </summary>
        public class PresetItems
        {
            public string name;
            public float ev_value;
            /// <summary>
            /// Written to every preset at once by SetPresetsFlickerValue.
            /// </summary>
            public int flickr_level;
            public int lighting_value;
            /// <summary>
            /// Likewise overwritten for all presets at once by SetPresetsGammaValue.
            /// </summary>
            public int gamma_value;
            public int nr_value;
        }

        /// <summary>
        /// GetUpdateLink picks an entry by substring match of name against a culture name, or
        /// against default as the fallback.
        /// </summary>
        public class UpdateLinkItems
        {
            public string name;
            public string link;
        }

        /// <summary>
        /// Fractions of the frame rather than pixels; the defaults give a centred box, since x plus
        /// w is 0.25 + 0.5 = 0.75, leaving 0.25 on each side, and the same holds vertically.
        /// </summary>
        public class FocusRect
        {
            public float x = 0.25f;
            public float y = 0.25f;
            public float w = 0.5f;
            public float h = 0.5f;
        }

        /// <summary>
        /// Public field names are the JSON keys. Newtonsoft builds the object with its
        /// parameterless constructor and then sets only the keys the file contains, so any key left
        /// out keeps the initializer shown here; the same initializers are the whole configuration
        /// when no file exists.
        /// </summary>
        public class CustomConfigs
        {
            public float version = 1.0f;

            public int doa_pull_source = 0;

            /// <summary>
            /// Read and written through the StatisticsVOA accessors below, which work on these two
            /// doa fields.
            /// </summary>
            public bool enable_statistics_doa = false;
            public int statistics_doa_threshold = 3;

            // for base position
            public int DOA_offset = 0;
            /// <summary>
            /// Stored and returned by the FlipDOA accessors only; this class does not apply it to
            /// DOA_offset.
            /// </summary>
            public bool enable_flip_doa = false;

            public bool Enable_system_tray = false;

            public int beamforming_tolerance = 15;
            /// <summary>
            /// Passed through unchanged by the lasting-time getters and setters below; no range is
            /// enforced.
            /// </summary>
            public int beamforming_lasting_ms = 1000;
            public int speaker_lasting_ms = 1500;

            /// <summary>
            /// The mode flags are only read through their getters; of them, only
            /// is_single_speaker_mode has a setter here, so the rest change only by editing the
            /// file.
            /// </summary>
            public bool grid_compose_mode = true;
            public bool group_compose_mode = false;
            public bool focus_mode = true;
            public bool body_fit_mode = true;
            public bool audio_fit_mode = true;
            public bool grid_mode = true;
            /// <summary>
            /// Returned by GetGridModeMaxCount, with no setter in this class.
            /// </summary>
            public int grid_mode_max_count = 4;
            public bool grid_mode_roi_merge = true;
            public bool presentation_mode = true;
            /// <summary>
            /// Stored as given by SetPresentationModeSizeLevel; no bounds are checked.
            /// </summary>
            public int presentation_mode_presenter_size_level = 1;
            public bool speaker_mode = true;
            public bool single_speaker_mode = true;
            public bool is_single_speaker_mode = false;
            public bool topdown_mode = true;
            public bool panorama_mode = true;
            public int display_modes_per_row = 3;

            /// <summary>
            /// Stored by SetDefaultDisplayMode, so a value chosen at runtime survives a restart
            /// only after SaveCustomConfigFile.
            /// </summary>
            public int default_display_mode = 0;

            /// <summary>
            /// Detection tuning values are copied in and out by plain getters and setters; none of
            /// them validates its argument.
            /// </summary>
            public int detect_interval = 500;
            public bool default_auto_detect = true;
            /// <summary>
            /// Confidence and overlap ratios are floats, 0.6 and 0.2 by default; their setters
            /// accept any value.
            /// </summary>
            public float detect_conf_threshold = 0.6f;
            public float detect_overlap_ratio = 0.2f;
            public int detect_remove_threshold = 2;
            /// <summary>
            /// Read together by GetStableROIMinMax and written together by SetStableROIMinMax,
            /// which does not check that min stays at or below max; defaults are 20 and 50.
            /// </summary>
            public int stable_roi_min = 20;
            public int stable_roi_max = 50;
            public int min_rect_side_length = 320;
            public int max_detect_rect_side_length = 800;

            public float face_enlarge_ratio = 1.4f;
            public int auto_fit_rect_width_pixels = 250;

            /// <summary>
            /// No initializer, so it is null unless the file has an update_link array;
            /// GetUpdateLink calls Find on it.
            /// </summary>
            public List<UpdateLinkItems> update_link;

            public int fov1_value = 256;
            /// <summary>
            /// No initializer, so it is 0 unless set; with defaults GetVFOVvalues then yields 256,
            /// 0 and -256.
            /// </summary>
            public int fov2_value;
            public int fov3_value = -256;

            /// <summary>
            /// Kept as raw JSON arrays; the GetCamera methods convert each element with an explicit
            /// string cast and return a one-slot array when the key is absent.
            /// </summary>
            public JArray camera_name;
            public JArray camera_pid;
            public JArray camera_vid;
            public bool default_simple_ui = false;
            public bool enable_button_tips = false;
            public bool default_large_navigator = false;
            public bool always_do_transition_in_speaker_mode = false;
            public bool disable_auto_flicker = false;

            public bool enable_new_detect_layout = false;

            public float max_stretch_ratio = 1.5f;

            public float video_pan_weight = 0.2f;

            public int transition_frame_count = 10;

            // manual focus rect in fixed area ratio
            public List<FocusRect> manual_focus_rect;
            // presentation rect in fixed area ratio
            public List<FocusRect> present_rect;

            public int default_track_type = 2;

            public int connect_retry_time = 20;

            public float min_src_height_scale = 1.0f;

            /// <summary>
            /// Read by GetEnableTutorial; it has no setter, so only the file can turn it off.
            /// </summary>
            public bool enable_tutorial = true;

            // address of a camera in direct mode (connected straight to this computer)
            public string direct_mode_camera_ip = "192.168.47.1";
        }

        /// <summary>
        /// Text for every label, menu and message; the initializers are the English defaults used
        /// when no localization file exists and for any key a file leaves out.
        /// </summary>
        public class StringLocalizations
        {
            /// <summary>
            /// Raw JSON array with no initializer, so null unless the file supplies it; this class
            /// exposes it only through GetLocalizedStrings.
            /// </summary>
            public JArray presets_name;
            public string font_style = "Yu Gothic UI";
            public string ap_display_name = "DalteLio";
            public string version_text = "Version";

            public string menu_edit_name = "Edit";
            public string menu_edit_remove_name = "Clean all";
            public string menu_edit_trackall_name = "Track all ROIs";
            public string menu_edit_untrackall_name = "Untrack all";

            public string menu_help_name = "Help";
            public string menu_help_update_name = "Check update";
            public string menu_help_report_name = "Issue report";
            public string menu_help_manual_name = "Manual";
            public string menu_help_about_name = "About";

            public string rect_menu_tracking_name = "Auto tracking";
            public string rect_menu_pin_name = "Pin";
            public string rect_menu_transform_name = "Transform";
            public string rect_menu_delete_name = "Delete";

            public string system_tray_menu_restore_name = "Restore";
            public string system_tray_menu_exit_name = "Exit";

            public string connect_msg = "Connecting";
            public string error_msg_not_find = "Cannot find camera";
            public string error_msg_occupied = "Camera may be occupied...";
            public string msg_searching = "Searching Quatador Camera";
            public string button_retry_name = "Try again";

            public string Navigator_panel_name = "Navigator";
            public string control_panel_name = "Control";
            public string control_panel_detect_name = "Auto-detect";
            public string control_panel_mirror_name = "Image mirror";
            public string control_panel_tracking_name = "Face tracking";
            public string display_panel_name = "Display";
            public string effect_panel_name = "Effect";
            public string effect_panel_setting_name = "Advanced setting";
            public string effect_panel_ev_name = "EV";
            public string effect_panel_flicker_name = "Flicker";
            public string effect_panel_auto_name = "Auto";
            public string effect_panel_50hz_name = "50Hz";
            public string effect_panel_60hz_name = "60Hz";
            public string effect_panel_lighting_name = "Lighting";
            public string effect_panel_3dnr_name = "3DNR";
            public string effect_panel_gamma_name = "Gamma";

            public string button_baseposition_name = "Edit base position";
            public string button_fov1_name = "Up";
            public string button_fov2_name = "Center";
            public string button_fov3_name = "Down";

            public string button_ok_name = "OK";
            public string button_cancel_name = "Cancel";
            public string copyright_text = "©2020 Quatador Technology Inc. All rights reserved.";

            public string tips_grid_compose_mode = "Grid compose mode";
            public string tips_group_compose_mode = "Group compose mode";
            public string tips_focus_manual_mode = "Focus manual mode";
            public string tips_focus_body_fit_mode = "Focus body fit mode";
            public string tips_focus_audio_fit_mode = "Focus audio fit mode";
            public string tips_grid_mode = "Grid mode";
            public string tips_presentation_mode = "Presentation mode";
            public string tips_speaker_mode = "Speaker mode";
            public string tips_topdown_mode = "Topdown mode";
            public string tips_360_mode = "360 mode";
            public string tips_to_simple_ui = "Go to simple app";
            public string tips_to_general_ui = "Go to general app";
            public string tips_larger_navigator = "Larger navigator";
            public string tips_smaller_navigator = "Smaller navigator";

            public string tips_detected_rect = "Detected rect";
            public string fixed_rect_hint = "Major viewport";
            public string presentation_rect_hint = "Speaker view";



            public string update_latest_version_fw_name = "Latest version of firmware is available now.";
            public string update_latest_version_app_name = "Latest version of studio is available now.";
            public string update_no_ask_name = "Don't show again.";
            public string button_update_name = "Update now";
            public string update_page_name = "Go to the download page.";
            public string update_progress_name = "Downloading update…";
            public string app_version_latest_name = "Studio is up to date.";

            public string skip_name = "Skip";
            public string start_name = "Start";

            public string render_error_description = "It Seems your VGA driver is not installed properly, please close program and check it.";
        }

        /// <summary>
        /// Falls back in order: file_path, then customfiles\Custom config.json under the current
        /// working directory, then a fresh CustomConfigs with initializer values. Malformed JSON is
        /// not caught, so the exception reaches the caller and custom_config keeps whatever it held
        /// before.
        /// </summary>
        public void ReadCustomConfigFile(string file_path)
        {
            // Built from Directory.GetCurrentDirectory, so the result follows the process working
            // directory: with working directory D it is D\customfiles\Custom config.json.
            string default_cfg_path = string.Format(@"{0}\customfiles\Custom config.json", Directory.GetCurrentDirectory());

            if (!File.Exists(file_path))
            {
                if (File.Exists(default_cfg_path))
                {
                    using (StreamReader stream_reader = new StreamReader(default_cfg_path, Encoding.UTF8))
                    {
                        custom_config = JsonConvert.DeserializeObject<CustomConfigs>(stream_reader.ReadToEnd());
                    }
                }
                else
                {
                    custom_config = new CustomConfigs();
                }

                // Return here so the missing file_path is never opened.
                return;
            }

            using (StreamReader stream_reader = new StreamReader(file_path, Encoding.UTF8))
            {
                custom_config = JsonConvert.DeserializeObject<CustomConfigs>(stream_reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Writes only over an existing file: if file_path is missing nothing is saved, even when
        /// the settings came from the default file. File.CreateText truncates it, and the default
        /// JsonSerializer writes every public field, nulls included.
        /// </summary>
        public void SaveCustomConfigFile(string file_path)
        {
            if(!File.Exists(file_path))
            {
                return;
            }

            using (StreamWriter stream_writer = File.CreateText(file_path))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(stream_writer, custom_config);
            }
        }

        /// <summary>
        /// All accessors from here to GetDirectModeCameraIP read or write custom_config directly,
        /// so ReadCustomConfigFile must have run first; setters do not persist anything by
        /// themselves.
        /// </summary>
        public bool GetEnableSystemTray()
        {
            return custom_config.Enable_system_tray;
        }

        public bool GetEnableTutorial()
        {
            return custom_config.enable_tutorial;
        }

        /// <summary>
        /// Stored as given; no wrap or range check is applied to the offset.
        /// </summary>
        public void SetDOAoffset(int offset)
        {
            custom_config.DOA_offset = offset;
        }

        public int GetDOAoffset()
        {
            return custom_config.DOA_offset;
        }

        public bool GetEnableGridComposeMode()
        {
            return custom_config.grid_compose_mode;
        }

        public bool GetEnableGroupComposeMode()
        {
            return custom_config.group_compose_mode;
        }

        public bool GetEnableFocusMode()
        {
            return custom_config.focus_mode;
        }

        public bool GetEnableBodyfitMode()
        {
            return custom_config.body_fit_mode;
        }

        public bool GetEnableAudiofitMode()
        {
            return custom_config.audio_fit_mode;
        }

        public bool GetEnableGridMode()
        {
            return custom_config.grid_mode;
        }

        public bool GetEnablePresentationMode()
        {
            return custom_config.presentation_mode;
        }

        public bool GetEnableSpeakerMode()
        {
            return custom_config.speaker_mode;
        }

        public bool GetEnableSingleSpeakerMode()
        {
            return custom_config.single_speaker_mode;
        }

        public bool GetIsSingleSpeakerMode()
        {
            return custom_config.is_single_speaker_mode;
        }

        public void SetIsSingleSpeakerMode(bool value)
        {
            custom_config.is_single_speaker_mode = value;
        }

        public bool GetEnableTopdownMode()
        {
            return custom_config.topdown_mode;
        }

        public bool GetEnablePanoramaMode()
        {
            return custom_config.panorama_mode;
        }

        public int GetDisplayModeCountsPerRow()
        {
            return custom_config.display_modes_per_row;
        }

        public bool GetEnableNewDetectLayout()
        {
            return custom_config.enable_new_detect_layout;
        }

        /// <summary>
        /// Prefers the first entry whose name contains culture_name, then the first whose name
        /// contains default, then a fixed URL. Matching is by substring, so with entries default
        /// and ja-JP, culture ja-JP gives the ja-JP link and fr-FR gives the default link. Both
        /// Find calls run on update_link, which therefore must be present in the loaded config.
        /// </summary>
        public string GetUpdateLink(string culture_name)
        {
            UpdateLinkItems target = custom_config.update_link.Find(x => x.name.Contains("default"));
            UpdateLinkItems target_selected = custom_config.update_link.Find(x => x.name.Contains(culture_name));

            if (target_selected != null)
            {
                return target_selected.link;
            }
            else if (target != null)
            {
                return target.link;
            }
            else
            {
                return "https://studio.vendor.example/";
            }
        }

        /// <summary>
        /// Copies the stored rect into the ref arguments only when the list exists and idx is below
        /// its Count; otherwise the arguments keep the caller's values, so callers should fill them
        /// with defaults first. Only the upper bound is checked, so idx must not be negative.
        /// </summary>
        public void GetManualFocusRect(int idx, ref float x, ref float y, ref float w, ref float h)
        {
            if (custom_config.manual_focus_rect != null && idx < custom_config.manual_focus_rect.Count)
            {
                x = custom_config.manual_focus_rect[idx].x;
                y = custom_config.manual_focus_rect[idx].y;
                w = custom_config.manual_focus_rect[idx].w;
                h = custom_config.manual_focus_rect[idx].h;
            }
        }

        /// <summary>
        /// Same rule as GetManualFocusRect, applied to present_rect.
        /// </summary>
        public void GetPresentRect(int idx, ref float x, ref float y, ref float w, ref float h)
        {
            if (custom_config.present_rect != null && idx < custom_config.present_rect.Count)
            {
                x = custom_config.present_rect[idx].x;
                y = custom_config.present_rect[idx].y;
                w = custom_config.present_rect[idx].w;
                h = custom_config.present_rect[idx].h;
            }
        }

        /// <summary>
        /// Updates an existing entry in place and never adds one, so the file must already list at
        /// least idx + 1 rects for the change to take; an out-of-range idx is ignored.
        /// </summary>
        public void SetManualFocusRect(int idx, float x, float y, float w, float h)
        {
            if (custom_config.manual_focus_rect != null && idx < custom_config.manual_focus_rect.Count)
            {
                custom_config.manual_focus_rect[idx].x = x;
                custom_config.manual_focus_rect[idx].y = y;
                custom_config.manual_focus_rect[idx].w = w;
                custom_config.manual_focus_rect[idx].h = h;
            }
        }

        /// <summary>
        /// Same in-place rule as SetManualFocusRect, for present_rect.
        /// </summary>
        public void SetPresentRect(int idx, float x, float y, float w, float h)
        {
            if (custom_config.present_rect != null && idx < custom_config.present_rect.Count)
            {
                custom_config.present_rect[idx].x = x;
                custom_config.present_rect[idx].y = y;
                custom_config.present_rect[idx].w = w;
                custom_config.present_rect[idx].h = h;
            }
        }

        /// <summary>
        /// Both values come back by ref and are always written, unlike the rect getters above.
        /// </summary>
        public void GetStableROIMinMax(ref int min, ref int max)
        {
            min = custom_config.stable_roi_min;
            max = custom_config.stable_roi_max;
        }

        public void SetStableROIMinMax(int min, int max)
        {
            custom_config.stable_roi_min = min;
            custom_config.stable_roi_max = max;
        }

        public int GetBeamformingLastingTime()
        {
            return custom_config.beamforming_lasting_ms;
        }

        public void SetBeamformingLastingTime(int ms)
        {
            custom_config.beamforming_lasting_ms = ms;
        }

        public int GetSpeakerLastingTime()
        {
            return custom_config.speaker_lasting_ms;
        }

        public void SetSpeakerLastingTime(int ms)
        {
            custom_config.speaker_lasting_ms = ms;
        }

        public int GetPresentationModeSizeLevel()
        {
            return custom_config.presentation_mode_presenter_size_level;
        }

        public void SetPresentationModeSizeLevel(int level)
        {
            custom_config.presentation_mode_presenter_size_level = level;
        }

        public int GetMinRectSideLength()
        {
            return custom_config.min_rect_side_length;
        }

        public void SetMinRectSideLength(int length)
        {
            custom_config.min_rect_side_length = length;
        }

        public int GetMaxDetetRectSideLength()
        {
            return custom_config.max_detect_rect_side_length;
        }

        public void SetMaxDetectRectSideLength(int length)
        {
            custom_config.max_detect_rect_side_length = length;
        }

        /// <summary>
        /// Defaults to 1.4; the setter stores any value, with no lower bound.
        /// </summary>
        public float GetFaceEnlargeRatio()
        {
            return custom_config.face_enlarge_ratio;
        }

        public void SetFaceEnlargeRatio(float ratio)
        {
            custom_config.face_enlarge_ratio = ratio;
        }

        public int GetAutoFitRectWidthPixels()
        {
            return custom_config.auto_fit_rect_width_pixels;
        }

        public void SetAutoFitRectWidthPixels(int pixels)
        {
            custom_config.auto_fit_rect_width_pixels = pixels;
        }

        public int GetBeamFormingTolerance()
        {
            return custom_config.beamforming_tolerance;
        }

        public void SetBeamFormingTolerance(int tolerance)
        {
            custom_config.beamforming_tolerance = tolerance;
        }

        public int GetDetectInterval()
        {
            return custom_config.detect_interval;
        }

        public void SetDetectInterval(int ms)
        {
            custom_config.detect_interval = ms;
        }

        public float GetDetectConfThreshold()
        {
            return custom_config.detect_conf_threshold;
        }

        public void SetDetectConfThreshold(float ratio)
        {
            custom_config.detect_conf_threshold = ratio;
        }

        public float GetAutoDetectOverlapRatio()
        {
            return custom_config.detect_overlap_ratio;
        }

        public void SetAutoDetectOverlapRatio(float ratio)
        {
            custom_config.detect_overlap_ratio = ratio;
        }

        public int GetDetectRemoveThreshold()
        {
            return custom_config.detect_remove_threshold;
        }

        public void SetDetectRemoveThreshold(int times)
        {
            custom_config.detect_remove_threshold = times;
        }

        public void GetVFOVvalues(ref int fov1, ref int fov2, ref int fov3)
        {
            fov1 = custom_config.fov1_value;
            fov2 = custom_config.fov2_value;
            fov3 = custom_config.fov3_value;
        }

        public bool GetEnableDefaultAutoDetect()
        {
            return custom_config.default_auto_detect;
        }

        public void SetEnableDefaultAutoDetect(bool enable)
        {
            custom_config.default_auto_detect = enable;
        }

        public float GetMaxStretchRatio()
        {
            return custom_config.max_stretch_ratio;
        }

        public void SetMaxStretchRatio(float ratio)
        {
            custom_config.max_stretch_ratio = ratio;
        }

        /// <summary>
        /// With no camera_name key, returns a one-element array whose only entry is null rather
        /// than an empty array, so callers see Length 1 either way; with camera_name [A, B] it
        /// returns A and B.
        /// </summary>
        public string[] GetCameraNames()
        {
            string[] names = new string[1];

            if (custom_config.camera_name != null)
            {
                names = custom_config.camera_name.Select(jv => (string)jv).ToArray();
            }

            return names;
        }

        /// <summary>
        /// Same conversion and one-null-slot fallback as GetCameraNames, over camera_pid.
        /// </summary>
        public string[] GetCameraPids()
        {
            string[] pids = new string[1];
            if (custom_config.camera_pid != null)
            {
                pids = custom_config.camera_pid.Select(jv => (string)jv).ToArray();
            }

            return pids;
        }

        /// <summary>
        /// Same again for camera_vid.
        /// </summary>
        public string[] GetCameraVids()
        {
            string[] vids = new string[1];
            if (custom_config.camera_vid != null)
            {
                vids = custom_config.camera_vid.Select(jv => (string)jv).ToArray();
            }

            return vids;
        }

        public int GetDefaultDisplayMode()
        {
            return custom_config.default_display_mode;
        }

        public void SetDefaultDisplayMode(int mode)
        {
            custom_config.default_display_mode = mode;
        }

        public void SetDOAPullSource(int source)
        {
            custom_config.doa_pull_source = source;
        }

        public int GetDOAPullSource()
        {
            return custom_config.doa_pull_source;
        }

        public bool GetDefaultSimpleUI()
        {
            return custom_config.default_simple_ui;
        }

        public void SetDefaultTrackType(int type)
        {
            custom_config.default_track_type = type;
        }

        public int GetDefaultTrackType()
        {
            return custom_config.default_track_type;
        }

        public void SetAlwaysTransSpeakerMode(bool enable)
        {
            custom_config.always_do_transition_in_speaker_mode = enable;
        }

        public bool GetAlwaysTransSpeakerMode()
        {
            return custom_config.always_do_transition_in_speaker_mode;
        }

        public void SetMinSrcHeightScale(float value)
        {
            custom_config.min_src_height_scale = value;
        }

        public float GetMinSrcHeightScale()
        {
            return custom_config.min_src_height_scale;
        }

        public void SetEnableFlipDOA(bool enable)
        {
            custom_config.enable_flip_doa = enable;
        }

        public bool GetEnableFlipDOA()
        {
            return custom_config.enable_flip_doa;
        }

        public void SetGridModeROIMerge(bool enable)
        {
            custom_config.grid_mode_roi_merge = enable;
        }

        public bool GetGridModeROIMerge()
        {
            return custom_config.grid_mode_roi_merge;
        }

        public void SetEnableStatisticsVOA(bool enable)
        {
            custom_config.enable_statistics_doa = enable;
        }

        public bool GetEnableStatisticsVOA()
        {
            return custom_config.enable_statistics_doa;
        }

        public void SetStatisticsVOAThreshold(int value)
        {
            custom_config.statistics_doa_threshold = value;
        }

        public int GetStatisticsVOAThreshold()
        {
            return custom_config.statistics_doa_threshold;
        }

        public void SetVideoPanWeight(float value)
        {
            custom_config.video_pan_weight = value;
        }

        public float GetVideoPanWeight()
        {
            return custom_config.video_pan_weight;
        }

        public void SetTransitionFrameCount(int value)
        {
            custom_config.transition_frame_count = value;
        }

        public int GetTransitionFrameCount()
        {
            return custom_config.transition_frame_count;
        }

        public int GetGridModeMaxCount()
        {
            return custom_config.grid_mode_max_count;
        }

        public int GetConnectRetryTime()
        {
            return custom_config.connect_retry_time;
        }

        public bool GetEnableTooltips()
        {
            return custom_config.enable_button_tips;
        }

        public bool GetDefaultLargeNavigator()
        {
            return custom_config.default_large_navigator;
        }

        public void SetDefaultLargeNavigator(bool enable)
        {
            custom_config.default_large_navigator = enable;
        }

        public bool GetDisableAutoFlicker()
        {
            return custom_config.disable_auto_flicker;
        }

        /// <summary>
        /// The initializer supplies the value when the file has no direct_mode_camera_ip key.
        /// </summary>
        public string GetDirectModeCameraIP()
        {
            return custom_config.direct_mode_camera_ip;
        }

        /// <summary>
        /// Same fallback order as the config, except that with no default file preset_items is left
        /// unchanged, which can be null, instead of being filled with built-in values. Returns true
        /// only when the given file was read, as ReadLocalizedStrings does.
        /// </summary>
        public bool ReadPresets(string file_path)
        {
            // Same working-directory rule as the config, giving D\customfiles\Presets.json.
            string default_presets_path = string.Format(@"{0}\customfiles\Presets.json", Directory.GetCurrentDirectory());

            if (!File.Exists(file_path))
            {
                if(File.Exists(default_presets_path))
                {
                    using (StreamReader stream_reader = new StreamReader(default_presets_path, Encoding.UTF8))
                    {
                        preset_items = JsonConvert.DeserializeObject<List<PresetItems>>(stream_reader.ReadToEnd());
                    }
                }

                return false;
            }

            using (StreamReader stream_reader = new StreamReader(file_path, Encoding.UTF8))
            {
                // PresetItems has no initializers, so a preset missing a key gets 0 for numbers or
                // null for name.
                preset_items = JsonConvert.DeserializeObject<List<PresetItems>>(stream_reader.ReadToEnd());
            }

            return true;
        }

        /// <summary>
        /// Same existing-file rule as SaveCustomConfigFile; a null preset_items is written as the
        /// JSON literal null.
        /// </summary>
        public void SavePresets(string file_path)
        {
            if (!File.Exists(file_path))
            {
                return;
            }

            using (StreamWriter stream_writer = File.CreateText(file_path))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(stream_writer, preset_items);
            }
        }

        /// <summary>
        /// Sets one flicker level on every preset, overwriting each preset's own value; changes
        /// stay in memory until SavePresets.
        /// </summary>
        public void SetPresetsFlickerValue(int level)
        {
            for (int n = 0; n < preset_items.Count; n++)
            {
                preset_items[n].flickr_level = level;
            }
        }

        /// <summary>
        /// Same whole-list overwrite, for gamma_value.
        /// </summary>
        public void SetPresetsGammaValue(int value)
        {
            for (int n = 0; n < preset_items.Count; n++)
            {
                preset_items[n].gamma_value = value;
            }
        }

        /// <summary>
        /// Replaces the first entry whose name equals Custom exactly, case included, with the
        /// caller's object itself, so later changes to item show in the list. With no such entry
        /// the list is left as is and item is not added.
        /// </summary>
        public void SetNewCustomPresetValue(PresetItems item)
        {
            for (int n = 0; n < preset_items.Count; n++)
            {
                if (preset_items[n].name == "Custom")
                {
                    preset_items[n] = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so edits by the caller change what
        /// SavePresets writes; null before any presets were read.
        /// </summary>
        public List<JSONHandler.PresetItems> GetPresets()
        {
            return preset_items;
        }

        /// <summary>
        /// Linear search for the first exact, case-sensitive name match; preset is only assigned on
        /// a hit, and gets the stored object rather than a copy.
        /// </summary>
        public bool GetPresetByName(string name, ref JSONHandler.PresetItems preset)
        {
            bool result = false;
            for (int n = 0; n < preset_items.Count; n++)
            {
                if (preset_items[n].name == name)
                {
                    result = true;
                    preset = preset_items[n];
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same fallback as the config: file_path, then customfiles\Localization.json under the
        /// working directory, then built-in defaults. Returns true only when file_path itself was
        /// read, so a false result can still leave usable strings loaded.
        /// </summary>
        public bool ReadLocalizedStrings(string file_path)
        {
            string default_json_path = string.Format(@"{0}\customfiles\Localization.json", Directory.GetCurrentDirectory());

            if (File.Exists(file_path))
            {
                using (StreamReader stream_reader = new StreamReader(file_path, Encoding.UTF8))
                {
                    // Keys missing from the file keep their English initializer values, so a
                    // partial translation still yields complete text.
                    string_localizations = JsonConvert.DeserializeObject<StringLocalizations>(stream_reader.ReadToEnd());
                }

                return true;
            }
            else
            {
                if(File.Exists(default_json_path))
                {
                    using (StreamReader stream_reader = new StreamReader(default_json_path, Encoding.UTF8))
                    {
                        string_localizations = JsonConvert.DeserializeObject<StringLocalizations>(stream_reader.ReadToEnd());
                    }
                }
                else
                {
                    string_localizations = new StringLocalizations();
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the shared object; null before ReadLocalizedStrings.
        /// </summary>
        public StringLocalizations GetLocalizedStrings()
        {
            return string_localizations;
        }
    }
}
