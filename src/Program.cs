/*
 * Program entry point: builds the game, runs its loop, then disposes it once Run returns.
 */
namespace AngryRobotRampage
{
    static class Program
    {
        #region The Main Function for our Game

        static void Main(string[] args)
        {
            using (Game game = new Game())
            {   
                game.Run();
            }

        }//end Main(string[] args

        #endregion
    }
}
