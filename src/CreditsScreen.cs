namespace AngryRobotRampage
{
    /// <summary>
    /// Shows a picture of the credits with a single Back entry, which cancels the screen.
    /// </summary>
    class CreditsScreen : HowToPlayScreen
    {
        public CreditsScreen()
            : base("Credits", "Textures/Credits")
        {
        }
    }
}
