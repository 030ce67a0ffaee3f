namespace Assets.Scripts.Constants
{
    /// <summary>
    /// Layers.cs
    /// 
    /// Class for storing all layers used within the game. Provides
    /// easy access to layers should they need to be changed.
    /// </summary>
    class Layers
    {
        internal const string FrontAngle = "FrontAngle";
        internal const string BackAngle = "BackAngle";

        /// <summary>
        /// Day and Night are shown and hidden as a pair by DayNightManager, and InitController
        /// hides Night at start.
        /// </summary>
        internal const string Day = "Day";
        internal const string Night = "Night";

        internal const string Default = "Default";
        internal const string Events = "Events";
    }
}
