//Sets the names of the GameObjects
namespace Assets.Scripts.Constants
{
    public class WispLightSources
    {
        /// <summary>
        /// These are the GameObject names that WispMechanicController passes to GameObject.Find,
        /// one per column.
        /// </summary>
        internal const string LightSourceColumn1 = "LightSourceColumn1";
        internal const string LightSourceColumn2 = "LightSourceColumn2";
        internal const string LightSourceColumn3 = "LightSourceColumn3";
    }
}
