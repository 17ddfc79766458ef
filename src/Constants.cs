public class Constants
{
    /// <summary>
    /// The numeric tags of the HUD buttons GameplayManager handles. 9 and 10 are the walk and run
    /// buttons' tags, which GamePlayGUI passes on.
    /// </summary>
    public enum GPGUIButtonTags
    {
        GP_SHOW_MINIMAP_FULL_BTN = 9,
        GP_HIDE_MINIMAP_FULL_BTN = 10,
        GP_SHOW_MINIMAP_BTN = 11,
        GP_HIDE_MINIMAP_BTN = 12
    }
}
