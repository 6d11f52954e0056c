/*
 * Drives the menus with the virtual pad and checks the resulting screen stack. The stack is read
 * oldest first, with the top screen last. Each script waits for screens to become fully active
 * before pressing, because input sent during a transition may not reach them. Press holds a button
 * for two steps and releases it for two. The tests cover the press-start screen, every main-menu
 * entry, the pause menu, wrap-around selection and cancelling back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static AngryRobotRampage.Tests.GameDriver;

namespace AngryRobotRampage.Tests
{
    public class MenuTests
    {
        [Fact]
        public void PressStartOpensTheMainMenuForThatPlayer()
        {
            Play(game => PressStart(game));
        }

        IEnumerable<Func<bool>> PressStart(Game game)
        {
            // The pad is created first so it is attached before the press-start screen becomes
            // active, because MonoGame reports it only from the next frame.
            VirtualPad pad = Pad;
            yield return Until(() => Top<PressStartScreen>(game) != null && Top<PressStartScreen>(game).IsActive);
            pad.Button(Buttons.Start, true);
            yield return Frames(2);
            pad.Button(Buttons.Start, false);
            MainMenuScreen menu = Top<MainMenuScreen>(game);
            Assert.NotNull(menu);
            // The pad counts as PlayerIndex.One, so the menu is controlled by that player.
            Assert.Equal(PlayerIndex.One, menu.ControllingPlayer);
        }

        static Func<bool> OnTop<T>(Game game) where T : GameScreen
        {
            // Matches only a top screen of type T that has finished its transition, since IsActive
            // alone can be true while the screen is still fading in.
            return Until(() => Screens(game).Last() is T screen && screen.ScreenState == ScreenState.Active);
        }

        static Type[] Stack(Game game)
        {
            return Screens(game).Select(s => s.GetType()).ToArray();
        }

        static IEnumerable<Func<bool>> ToMainMenu(Game game)
        {
            // Reading Pad creates and attaches the virtual pad before any waiting starts.
            _ = Pad;
            yield return OnTop<PressStartScreen>(game);
            yield return Press(Buttons.Start);
            yield return OnTop<MainMenuScreen>(game);
        }

        [Fact]
        public void PlayGameLeavesTheLevelAloneForThePlayer()
        {
            Play(game => PlayGame(game));
        }

        IEnumerable<Func<bool>> PlayGame(Game game)
        {
            foreach (Func<bool> step in ToMainMenu(game))
                yield return step;
            yield return Press(Buttons.A);
            // Right after A, gameplay is already on top, while the menus under it are still
            // leaving.
            Assert.IsType<GameplayScreen>(Screens(game).Last());
            yield return Until(() => !Screens(game).Any(s => s.IsExiting));
            // Once nothing is exiting, gameplay is the only screen left.
            GameplayScreen level = Assert.IsType<GameplayScreen>(Assert.Single(Screens(game)));
            Assert.Equal(PlayerIndex.One, level.ControllingPlayer);
        }

        [Fact]
        public void ExitQuitsTheGame()
        {
            bool choseExit = false;
            // choseExit shows that the script reached the Exit entry, rather than the game ending
            // some other way before that.
            Play(game => Exit(game, () => choseExit = true), 60);
            Assert.True(choseExit);
        }

        IEnumerable<Func<bool>> Exit(Game game, Action choosing)
        {
            foreach (Func<bool> step in ToMainMenu(game))
                yield return step;
            // Two steps down from entry 0 select entry 2, Exit.
            yield return Press(Buttons.DPadDown);
            yield return Press(Buttons.DPadDown);
            choosing();
            yield return Press(Buttons.A);
            yield return Seconds(3);
            // Reached only if the game is still running three seconds after Exit was chosen,
            // because Game.Exit otherwise ends the loop first.
            Assert.Fail("choosing Exit left the game running");
        }

        [Fact]
        public void OptionsOpensEachScreenAndBackReturns()
        {
            Play(game => Options(game));
        }

        IEnumerable<Func<bool>> Options(Game game)
        {
            foreach (Func<bool> step in ToMainMenu(game))
                yield return step;
            // Entry 1 of the main menu is Options.
            yield return Press(Buttons.DPadDown);
            yield return Press(Buttons.A);
            Assert.IsType<OptionsMenuScreen>(Screens(game).Last());
            yield return OnTop<OptionsMenuScreen>(game);

            // On the options menu, A opens Controls, and A again closes it.
            yield return Press(Buttons.A);
            Assert.IsType<ControlsScreen>(Screens(game).Last());
            yield return OnTop<ControlsScreen>(game);
            yield return Press(Buttons.A);
            Assert.True(Top<ControlsScreen>(game).IsExiting);
            yield return OnTop<OptionsMenuScreen>(game);

            yield return Press(Buttons.DPadDown);
            yield return Press(Buttons.A);
            Assert.IsType<HowToPlayScreen>(Screens(game).Last());
            yield return OnTop<HowToPlayScreen>(game);
            // HowToPlay closes with B.
            yield return Press(Buttons.B);
            Assert.True(Top<HowToPlayScreen>(game).IsExiting);
            yield return OnTop<OptionsMenuScreen>(game);

            yield return Press(Buttons.DPadDown);
            yield return Press(Buttons.A);
            Assert.IsType<CreditsScreen>(Screens(game).Last());
            yield return OnTop<CreditsScreen>(game);
            yield return Press(Buttons.A);
            Assert.True(Top<CreditsScreen>(game).IsExiting);
            yield return OnTop<OptionsMenuScreen>(game);
            Assert.DoesNotContain(typeof(CreditsScreen), Stack(game));

            // The fourth options entry leaves the options menu.
            yield return Press(Buttons.DPadDown);
            yield return Press(Buttons.A);
            Assert.True(Top<OptionsMenuScreen>(game).IsExiting);
            yield return OnTop<MainMenuScreen>(game);
            // Only the press-start and main-menu screens remain above the background.
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(PressStartScreen), typeof(MainMenuScreen) }, Stack(game));
        }

        [Fact]
        public void PauseFreezesTheLevelThenResumesOrQuitsToTheMainMenu()
        {
            Play(game => Pause(game));
        }

        IEnumerable<Func<bool>> Pause(Game game)
        {
            foreach (Func<bool> step in ToMainMenu(game))
                yield return step;
            yield return Press(Buttons.A);
            yield return OnTop<GameplayScreen>(game);
            yield return Press(Buttons.Start);
            Assert.Equal(new[] { typeof(GameplayScreen), typeof(PauseMenuScreen) }, Stack(game));
            // lengthOfGame stops growing while the pause menu is up.
            float frozen = Field<float>(Level(game), "lengthOfGame");
            yield return Seconds(1);
            Assert.Equal(frozen, Field<float>(Level(game), "lengthOfGame"));

            yield return OnTop<PauseMenuScreen>(game);
            // A is held by hand rather than with Press, so the checks run while it is still down.
            Pad.Button(Buttons.A, true);
            yield return Frames(2);
            Assert.True(GameInfo.WasPaused);
            Assert.True(Top<PauseMenuScreen>(game).IsExiting);
            Pad.Button(Buttons.A, false);
            yield return Frames(2);
            // After resuming, the level's time grows again.
            yield return Until(() => Field<float>(Level(game), "lengthOfGame") > frozen);
            yield return OnTop<GameplayScreen>(game);

            yield return Press(Buttons.Start);
            yield return OnTop<PauseMenuScreen>(game);
            // The second pause entry quits to the main menu.
            yield return Press(Buttons.DPadDown);
            yield return Press(Buttons.A);
            yield return Until(() => !Screens(game).Any(s => s.IsExiting));
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) }, Stack(game));
            // Music is playing again back on the main menu.
            Assert.Equal(SoundState.Playing, Field<SoundEffectInstance>(GameInfo.GameSound, "backgroundMusicInstance").State);
        }

        [Fact]
        public void SelectionWrapsAtBothEnds()
        {
            Play(game => Wrap(game));
        }

        IEnumerable<Func<bool>> Wrap(Game game)
        {
            foreach (Func<bool> step in ToMainMenu(game))
                yield return step;
            MainMenuScreen menu = Top<MainMenuScreen>(game);
            Assert.Equal(0, Field<int>(menu, "selectedEntry"));
            yield return Press(Buttons.DPadUp);
            // Up from entry 0 wraps to entry 2, the last of three.
            Assert.Equal(2, Field<int>(menu, "selectedEntry"));
            yield return Press(Buttons.DPadDown);
            // Down from entry 2 wraps back to 0.
            Assert.Equal(0, Field<int>(menu, "selectedEntry"));
        }

        [Fact]
        public void CancelLeavesTheMainMenuForPressStart()
        {
            Play(game => Cancel(game));
        }

        IEnumerable<Func<bool>> Cancel(Game game)
        {
            foreach (Func<bool> step in ToMainMenu(game))
                yield return step;
            MainMenuScreen menu = Top<MainMenuScreen>(game);
            // B cancels the main menu.
            yield return Press(Buttons.B);
            Assert.True(menu.IsExiting);
            yield return OnTop<PressStartScreen>(game);
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(PressStartScreen) }, Stack(game));
        }
    }
}
