namespace AngryRobotRampage
{
    /// <summary>
    /// Shows a picture of the game's controls with a single Back entry, which cancels the screen.
    /// </summary>
    class ControlsScreen : HowToPlayScreen
    {
        public ControlsScreen()
            : base("Controls", "Textures/Controls")
        {
        }
    }
}
