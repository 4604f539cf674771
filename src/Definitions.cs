namespace DalteLio
{
    /// <summary>
    /// Editing modes of the edit window. NativeWindow routes the mouse by the current mode.
    /// </summary>
    public enum EditingMode
    {
        EditingMode_Normal = 0,
        EditingMode_Manual_Focus = 2,
        EditingMode_Rect_Transform = 3,
        EditingMode_Video_Quad = 4
    }

    /// <summary>
    /// The three vertical FOV positions of an adjustable camera: Up, Center and Down.
    /// </summary>
    public enum FOV_LEVEL
    {
        FOV_IDX_1 = 1,
        FOV_IDX_2 = 2,
        FOV_IDX_3 = 3
    }

    /// <summary>
    /// Display mode ids (the ids of SetInitDisplay) that the detect controls test against.
    /// </summary>
    public static class VIDEO_WINDOW_MODE
    {
        public const int WINDOW_SPEAKER_MODE_ONE = 1;
        public const int WINDOW_IMAGE_CORRECTION_TOP_VIEW = 7;
        public const int WINDOW_PANORAMA_TOP_VIEW = 8;
    }
}

namespace GARectHandler
{
    /// <summary>
    /// Reference line flags. BODY_POS_FLAG doubles as the editing mode of base-position editing.
    /// </summary>
    public enum RefLineFlags
    {
        BODY_POS_FLAG = 0x10
    }
}
