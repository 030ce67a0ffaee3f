using Assets.Scripts.Constants;

namespace Assets.Scripts.Managers
{
    /// <summary>
    /// DayNightManager.cs
    /// 
    /// Class which manages switching between day and night game time.
    /// </summary>
    public class DayNightManager
    {
        /// <summary>
        /// Switches the game into the daytime.
        /// </summary>
        public static void SetDay()
        {
            // Day is passed explicitly because CurrentGameTime still holds the old time until the
            // next line.
            WallsManager.SetCameraAngle(GameManager.CurrentAngle, GameTime.Day);
            GameManager.CurrentGameTime = GameTime.Day;

            LayersManager.ShowLayer(Layers.Day);
            LayersManager.HideLayer(Layers.Night);
        }

        /// <summary>
        /// Switches the game into the nighttime.
        /// </summary>
        public static void SetNight()
        {
            // At night every wall is hidden instead of choosing the walls by camera angle.
            WallsManager.HideAllWalls();
            GameManager.CurrentGameTime = GameTime.Night;

            LayersManager.ShowLayer(Layers.Night);
            LayersManager.HideLayer(Layers.Day);
        }
    }
}
