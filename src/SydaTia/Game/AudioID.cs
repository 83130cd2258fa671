/*
 * Named string keys for sound clips, kept as constants so call sites refer to AudioID members
 * instead of repeating literal names; nothing here loads or plays audio.
 */
namespace SydaTia.Game
{
    public class AudioID
    {
        /// <summary>
        /// Being const, each value is copied into calling code at compile time, so changing a key's
        /// text means rebuilding every assembly that uses it.
        /// </summary>
        public const string BGM = "audio_bg";

        public const string CLEAR = "audio_clear";

        public const string COMBO = "audio_combo";

        public const string BUBBLE = "audio_bubble";

        public const string POP = "audio_pop";

        public const string REACH = "audio_reach_target";

        public const string BUTTON = "audio_button";

        public const string CROSS = "audio_cross";

        public const string HORIZEN = "audio_heng";

        public const string CIRCLE = "audio_circle";

        public const string TOGGLE = "audio_toggle";

        public const string ICE_BREAK = "audio_ice_break";

        public const string MERGE_1 = "audio_merge1";

        public const string MERGE_2 = "audio_merge2";

        public const string CLEAR_SCENE = "audio_clear_scene";

        public const string GOOD = "audio_good";

        public const string GREAT = "audio_great";

        public const string WOW = "audio_wow";

        public const string STAGE_CLEAR = "audio_stage_clear";

        public const string LEVEL_FINISH = "audio_level_end";

    }
}
