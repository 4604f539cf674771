/*
 * Loads every image once, when the loader is constructed. The fields are found by reflection, so
 * the forms read images that are already decoded and never touch the disk themselves.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace DalteLio
{
    /// <summary>
    /// Loads every image the program shows from the resources folder next to the executable.
    /// Each public field is filled from the PNG file of the same name.
    /// </summary>
    public class ResourceLoader
    {
        /// <summary>
        /// Each public field needs a matching PNG in the resources folder. Every public field is
        /// filled through reflection, so any new public field must be an Image and have its own
        /// file.
        /// </summary>
        public Image icon_add_tag, icon_app, icon_audiofit_focus, icon_audiofit_normal, icon_base_position,
            icon_bodyfit_focus, icon_bodyfit_normal, icon_checkbox_off, icon_checkbox_on, icon_close, icon_close2,
            icon_close_focus, icon_compose_focus, icon_compose_normal, icon_del_tag, icon_enlarge_normal, icon_error,
            icon_expand_less, icon_expand_more, icon_face_scan_default, icon_face_scan_active, icon_grid_focus,
            icon_grid_normal, icon_light_off, icon_light_on, icon_manualfit_focus, icon_manualfit_normal,
            icon_maximize, icon_merge_window, icon_minimize, icon_notification_back, icon_notification_bell,
            icon_panorama_focus, icon_panorama_normal, icon_present_focus, icon_present_normal, icon_shrink_normal,
            icon_singlespeaker_focus, icon_singlespeaker_multiple_focus, icon_singlespeaker_multiple_normal,
            icon_singlespeaker_normal, icon_speaker_focus, icon_speaker_multiple_focus, icon_speaker_multiple_normal,
            icon_speaker_normal, icon_split_window, icon_topdown_focus, icon_topdown_normal, icon_uvc,
            image_powered_by, image_studio_logo, image_switch_off, image_switch_on;

        public ResourceLoader()
        {
            // The path is relative to the assembly's location, not the current directory that
            // Program uses for customfiles.
            string folder = Path.Combine(Path.GetDirectoryName(typeof(ResourceLoader).Assembly.Location), "resources");
            foreach (FieldInfo field in GetType().GetFields())
            {
                // A missing file makes Image.FromFile throw, and the constructor fails.
                // Image.FromFile also keeps each file locked for as long as its image is alive.
                field.SetValue(this, Image.FromFile(Path.Combine(folder, field.Name + ".png")));
            }
        }
    }
}
