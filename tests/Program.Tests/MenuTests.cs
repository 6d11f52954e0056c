using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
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
            VirtualPad pad = Pad;
            yield return Until(() => Top<PressStartScreen>(game) != null && Top<PressStartScreen>(game).IsActive);
            pad.Button(Buttons.Start, true);
            yield return Frames(2);
            pad.Button(Buttons.Start, false);
            MainMenuScreen menu = Top<MainMenuScreen>(game);
            Assert.NotNull(menu);
            Assert.Equal(PlayerIndex.One, menu.ControllingPlayer);
        }
    }
}
