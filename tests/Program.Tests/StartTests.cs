/*
 * Checks the start sequence: the first frame shows only the splash screen. That screen later gives
 * way to a background and the press-start screen, and storage loading has finished by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static AngryRobotRampage.Tests.GameDriver;

namespace AngryRobotRampage.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashGivesWayToBackgroundAndPressStart()
        {
            Play(game => Steps(game));
        }

        IEnumerable<Func<bool>> Steps(Game game)
        {
            yield return Frames(1);
            Assert.IsType<SplashScreen>(Screens(game).Single());
            yield return Until(() => Top<PressStartScreen>(game) != null);
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(PressStartScreen) }, Screens(game).Select(s => s.GetType()));
            Assert.True(GameInfo.LoadOver);
        }
    }
}
