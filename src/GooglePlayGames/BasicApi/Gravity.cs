namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The gravity to use for popups.
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Default top gravity.
        /// </summary>
        TOP = 48,

        /// <summary>
        /// Default bottom gravity.
        /// </summary>
        BOTTOM = 80,

        /// <summary>
        /// Default left gravity.
        /// </summary>
        LEFT = 3,

        /// <summary>
        /// Default right gravity.
        /// </summary>
        RIGHT = 5,

        /// <summary>
        /// Default center gravity.
        /// </summary>
        CENTER_HORIZONTAL = 1
    }
}
