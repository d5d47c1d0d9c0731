namespace sharedqdlib
{
    /// <summary>
    /// The type of achievement to be displayed.  These types determine what the player can achieve
    /// at any given time -- for example an unlock achievement has a limited number of them, after all of them have been
    /// achieved the achievement is no longer a valid achievement during this playthrough.
    /// </summary>
    public enum AchievementType
    {
        /// <summary>
        /// Values are set explicitly, so new types should be added after 6 instead of renumbering
        /// the others.
        /// </summary>
        CheckPoint=0,
        Completion=1,
        Event=2,
        Leveling=3,
        Other=4,
        Tournament=5,
        Unlock=6,
    }
}
