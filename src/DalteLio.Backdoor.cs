/*
 * Tuning values are copied from the config into the form's fields, and then passed to the core
 * service in grouped setter calls. The read block must come first, because every setter reads
 * those fields. The QoS level is held between 0 and 3 and moves one step per call. The core hears
 * only of real changes, and a step past either end returns false without a call.
 */
using System;

namespace DalteLio
{
    public partial class DalteLio
    {
        /// <summary>
        /// Fills the tuning values from the config and hands them to the core service. The camera
        /// ids are the first configured ones.
        /// </summary>
        private void SetBackdoorDefaultValues()
        {
            // Only index 0 is read, so the config must list at least one vid and one pid; an empty
            // array throws IndexOutOfRangeException. These ids are kept on the form and not sent
            // to the core here.
            camera_vid = json_handler_inst.GetCameraVids()[0];
            camera_pid = json_handler_inst.GetCameraPids()[0];
            // One call fills both ROI bounds through ref.
            json_handler_inst.GetStableROIMinMax(ref roi_min, ref roi_max);
            beamforming_ms = json_handler_inst.GetBeamformingLastingTime();
            speaker_ms = json_handler_inst.GetSpeakerLastingTime();
            min_rect_side_length = json_handler_inst.GetMinRectSideLength();
            max_detect_rect_side_length = json_handler_inst.GetMaxDetetRectSideLength();
            auto_fit_rect_width_pixels = json_handler_inst.GetAutoFitRectWidthPixels();
            beamforming_tolerance = json_handler_inst.GetBeamFormingTolerance();
            detect_interval = json_handler_inst.GetDetectInterval();
            detect_conf_threshold = json_handler_inst.GetDetectConfThreshold();
            detect_overlap_ratio = json_handler_inst.GetAutoDetectOverlapRatio();
            detect_remove_threshold = json_handler_inst.GetDetectRemoveThreshold();
            max_stretch_ratio = json_handler_inst.GetMaxStretchRatio();
            track_type = json_handler_inst.GetDefaultTrackType();
            doa_pull_source = json_handler_inst.GetDOAPullSource();
            doa_offset = json_handler_inst.GetDOAoffset();
            grid_mode_roi_merge = json_handler_inst.GetGridModeROIMerge();
            flip_doa = json_handler_inst.GetEnableFlipDOA();
            enable_statistics_voa = json_handler_inst.GetEnableStatisticsVOA();
            statistics_voa_threshold = json_handler_inst.GetStatisticsVOAThreshold();
            face_enalrge_ratio = json_handler_inst.GetFaceEnlargeRatio();
            transition_frame_count = json_handler_inst.GetTransitionFrameCount();
            video_pan_weight = json_handler_inst.GetVideoPanWeight();
            always_trans_speaker_mode = json_handler_inst.GetAlwaysTransSpeakerMode();
            min_src_height_scale = json_handler_inst.GetMinSrcHeightScale();
            presenter_mode_presenter_size = json_handler_inst.GetPresentationModeSizeLevel();

            // Several setters bundle related fields. Detect interval, confidence threshold,
            // overlap ratio and remove threshold go in one call, and the DOA source, flip flag and
            // statistics settings in another. Reading a value after its setter has run would send
            // the field's earlier value.
            IVCCoreService_inst.SetStableROIMinMax(roi_min, roi_max);
            IVCCoreService_inst.SetBeamformingParams(beamforming_ms, beamforming_tolerance);
            IVCCoreService_inst.SetSpeakerLastingTime(speaker_ms);
            IVCCoreService_inst.SetRectSideLength(min_rect_side_length, max_detect_rect_side_length);
            IVCCoreService_inst.SetAutoFitRectWidthPixels(auto_fit_rect_width_pixels);
            IVCCoreService_inst.SetDetectParams(detect_interval, detect_conf_threshold, detect_overlap_ratio, detect_remove_threshold);
            IVCCoreService_inst.SetMaxStretchRatio(max_stretch_ratio);
            IVCCoreService_inst.SetTrackType(track_type);
            IVCCoreService_inst.SetDOAParams(doa_pull_source, flip_doa, enable_statistics_voa, statistics_voa_threshold);
            IVCCoreService_inst.SetGridModeROIMerge(grid_mode_roi_merge);
            IVCCoreService_inst.SetFaceEnlargeRatio(face_enalrge_ratio);
            IVCCoreService_inst.SetTransitionParams(transition_frame_count, always_trans_speaker_mode, video_pan_weight);
            IVCCoreService_inst.SetMinSrcHeightScale(min_src_height_scale);
            IVCCoreService_inst.SetPresenterSizeLevel(presenter_mode_presenter_size);
        }

        /// <summary>
        /// One QoS level down (0 is the lowest). False when already at the bottom.
        /// </summary>
        public bool OnQoSDegrade()
        {
            // Using <= instead of == also turns away a negative level. Example: at 1 the level
            // drops to 0, the core is sent 0 and the result is true; at 0 the result is false and
            // the core is not called.
            if (m_qos_level <= 0)
            {
                return false;
            }
            m_qos_level--;
            // The core is told only after a real change, so it never receives a level outside 0 to
            // 3 from here.
            IVCCoreService_inst.SetQoSLevel(m_qos_level);
            return true;
        }

        /// <summary>
        /// One QoS level up (3 is the best). False when already at the top.
        /// </summary>
        public bool OnQoSUpgrade()
        {
            // Using >= also turns away anything above 3. Example: at 2 the level rises to 3, the
            // core is sent 3 and the result is true; at 3 the result is false with no call.
            if (m_qos_level >= 3)
            {
                return false;
            }
            m_qos_level++;
            IVCCoreService_inst.SetQoSLevel(m_qos_level);
            return true;
        }
    }
}
