/*
 * Checks the high-score table across runs of the real game: first load, a corrupt file, a score
 * that makes the table and one that does not. Each test gets a fresh HOME folder and clears the
 * static PlayerData, so no table carries over. The typed name is fed in as standard input for the
 * run. The save-file path and the default scores are what the checks compare against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static AngryRobotRampage.Tests.GameDriver;

namespace AngryRobotRampage.Tests
{
    public class HighScoreTests
    {
        static string SaveFile
        {
            get { return Path.Combine(Home, "SavedGames", "AngryRobotRampage", "AngryRobotRampageHighScore.sav"); }
        }

        /// <summary>
        /// 10000, 9000, and so on down to 1000.
        /// </summary>
        static readonly int[] Defaults = Enumerable.Range(0, 10).Select(i => 10000 - i * 1000).ToArray();

        static void AssertDefaultTable()
        {
            Assert.Equal(Enumerable.Repeat("Player", 10), GameInfo.PlayerData.Name);
            Assert.Equal(Defaults, GameInfo.PlayerData.Score);
        }

        static void FreshHome()
        {
            NewHome();
            // PlayerData is static, so without this a table from an earlier test would still be in
            // memory.
            GameInfo.PlayerData = default(PlayerData);
        }

        static void PlayWithInput(string typed, Func<Game, IEnumerable<Func<bool>>> script)
        {
            FreshHome();
            TextReader stdin = Console.In;
            // Standard input is replaced with the typed text for this one run and put back in
            // finally, even if Play throws.
            Console.SetIn(new StringReader(typed));
            try
            {
                Play(script);
            }
            finally
            {
                Console.SetIn(stdin);
            }
        }

        static IEnumerable<Func<bool>> PlayUntilDead(Game game, float score)
        {
            foreach (Func<bool> step in StartLevel(game))
                yield return step;
            // Storage has finished loading by the time the level is playing.
            Assert.True(GameInfo.LoadOver);
            GameInfo.Score = score;
            // The score is set before the player dies, so it is the score seen when the run ends.
            Level(game).GetPlayer.Health = 0;
            yield return Until(() => Top<GameOverScreen>(game) != null);
        }

        [Fact]
        public void ScoreThatMakesTheTableAsksForTheNameAndSavesItAtItsRank()
        {
            PlayWithInput("Alice\n", game => MakesTheTable(game));
            // Empties the in-memory table and reloads it from disk, so the checks read what was
            // actually saved.
            GameInfo.PlayerData = default(PlayerData);
            new StorageSystem().LoadData();
            Assert.Equal(new[] { "Player", "Player", "Alice" }.Concat(Enumerable.Repeat("Player", 7)), GameInfo.PlayerData.Name);
            // 8500 falls between 9000 and 8000, so it goes in at index 2 and the old lowest score,
            // 1000, drops off.
            Assert.Equal(new[] { 10000, 9000, 8500, 8000, 7000, 6000, 5000, 4000, 3000, 2000 }, GameInfo.PlayerData.Score);
        }

        IEnumerable<Func<bool>> MakesTheTable(Game game)
        {
            foreach (Func<bool> step in PlayUntilDead(game, 8500))
                yield return step;
            yield return Until(() => GameInfo.SaveOver);
            Assert.False(GameInfo.EnteringName);
            Assert.Equal("Alice", GameInfo.PlayerName);
            Assert.Equal(8500, GameInfo.PlayerData.Score[2]);
        }

        [Fact]
        public void ScoreThatTiesTheLowestAsksNothingAndSavesNothing()
        {
            PlayWithInput("Bob\n", game => BelowTheTable(game));
        }

        IEnumerable<Func<bool>> BelowTheTable(Game game)
        {
            // Lets the first load finish, so the checks below read the table from that load.
            yield return Until(() => GameInfo.LoadOver);
            foreach (Func<bool> step in PlayUntilDead(game, 1000))
                yield return step;
            // Gives the game a second in which it would have asked for a name or saved if it were
            // going to.
            yield return Seconds(1);
            Assert.False(GameInfo.EnteringName);
            Assert.False(GameInfo.SaveOver);
            Assert.False(File.Exists(SaveFile));
            AssertDefaultTable();
        }

        [Fact]
        public void FirstRunGivesTheDefaultTable()
        {
            FreshHome();
            Play(game => Loaded(game));
        }

        IEnumerable<Func<bool>> Loaded(Game game)
        {
            yield return Until(() => GameInfo.LoadOver);
            Assert.True(GameInfo.StorageInitialized);
            AssertDefaultTable();
        }

        [Fact]
        public void CorruptFileGivesTheDefaultTable()
        {
            FreshHome();
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            // Broken, unterminated markup.
            File.WriteAllText(SaveFile, "<PlayerData><Count>ten</Nam");
            Play(game => Loaded(game));
        }
    }
}
