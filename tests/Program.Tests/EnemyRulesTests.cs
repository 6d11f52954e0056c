/*
 * Plays the real game through GameDriver scripts to check enemy, death and animation rules. Each
 * test hands Play a script that yields wait conditions, which GameDriver checks once per drawn
 * frame. The script reads private state through Field and drives the shared virtual pad. The
 * flying-robot and death scripts enter a level the way a player does. The animation script draws
 * its own AnimationPlayer with chosen elapsed times and reads back the frame index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static AngryRobotRampage.Tests.GameDriver;

namespace AngryRobotRampage.Tests
{
    public class EnemyRulesTests
    {
        [Fact]
        public void FlyingRobotComesInFiresDownAndDiesAfterFivePistolHits()
        {
            // The 180 s limit is wall-clock time, measured by the Script's stopwatch; it does not
            // count game time.
            Play(game => FlyingRobot(game), 180);
        }

        [Fact]
        public void DeathEndsTheGameFourSecondsLater()
        {
            Play(game => Death(game), 120);
        }

        [Fact]
        public void AnimationPlayerLoopsStopsAndKeepsTheFramePlaying()
        {
            Play(game => AnimationRules(game));
        }

        IEnumerable<Func<bool>> Shots(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Pad.RightTrigger(1);
                yield return Frames(1);
                Pad.RightTrigger(0);
                yield return Frames(1);
            }
        }

        IEnumerable<Func<bool>> FlyingRobot(Game game)
        {
            foreach (Func<bool> step in StartLevel(game))
                yield return step;
            Level level = Level(game);
            // The walking robots would crowd the player and take the shots meant for the flying one
            Field<EnemyScripting>(level, "enemies").getEnemies.Clear();
            Player player = level.GetPlayer;
            FlyingEnemy robot = Field<FlyingEnemyScripting>(level, "flyingEnemy").getFlyingEnemy;
            AnimationPlayer face = Field<AnimationPlayer>(robot, "flyingRobot");
            List<SpriteExplosion> explosions = Field<List<SpriteExplosion>>(level, "explosions");
            // Aims straight up, because VirtualPad negates y, so y = 1 sends the most negative raw
            // value.
            Pad.RightStick(0, 1);
            // The robot has not come in yet while the level is starting.
            Assert.False(robot.Active);
            // Updates of exactly 20 ms add up to the 700 ms cooldown with nothing over
            game.TargetElapsedTime = TimeSpan.FromMilliseconds(20);

            // The screen-space check below adds the camera and scroll offsets to the robot's start
            // position, so being at or past the screen width means it starts off the right edge.
            yield return Until(() => robot.Active);
            Assert.True(robot.InitialPosition.X + GameInfo.CameraOffset.X + GameInfo.ScrollOffset.X >= GameInfo.dimensionsOfScreen.ScreenWidth,
                "comes in from off the right edge, not at " + robot.InitialPosition);
            Assert.True(robot.InitialPosition.Y < player.InitialPosition.Y - 200, "flies high above the player");
            Assert.Empty(robot.listOfProjectiles);

            // Waits for the first laser, then checks where it spawned and how it moves.
            yield return Until(() => robot.listOfProjectiles.Count > 0);
            Projectile laser = robot.listOfProjectiles[0];
            Assert.True(robot.Position.X < 0, "moves left");
            // After taking off 52, the laser's x must be 98 to 100 px right of the player.
            Assert.InRange(laser.WorldPosition.X - 52 - player.WorldPosition.X, 98, 100);
            // It falls straight down at 4 px an update.
            Assert.Equal(new Vector2(0, 4), laser.Velocity);
            // No hit yet, so the normal face is still playing.
            Assert.Same(Field<Animation>(robot, "flyingRobotSprite"), face.Animation);

            // A shot straight up leaves the gun 45 px right of the player and takes about 40
            // updates to reach the robot, which moves 1.5 px an update: in that time it meets
            // shots fired while the robot is from 100 px right of the player to 5 px left of it
            float score = GameInfo.Score;
            // pulled flips each step while the robot is alive and not more than 5 px left of the
            // player, giving pull, release, pull... Each pull follows a release, so it registers
            // as a fresh trigger press.
            bool pulled = false, angry = false;
            // A sorted set of every health value seen while the robot was still alive.
            SortedSet<float> healthAlive = new SortedSet<float>();
            // Gathers every laser ever seen, so a second one counts even if the first has already
            // left the list.
            HashSet<Projectile> lasers = new HashSet<Projectile>(robot.listOfProjectiles);
            yield return Until(() =>
            {
                lasers.UnionWith(robot.listOfProjectiles);
                if (robot.Alive)
                    healthAlive.Add(robot.Health);
                angry |= robot.Alive && face.Animation == Field<Animation>(robot, "flyingAngryRobotSprite");
                pulled = !pulled && robot.Alive && robot.WorldPosition.X - player.WorldPosition.X > -5;
                Pad.RightTrigger(pulled ? 1 : 0);
                // Stops when the robot dies or has flown 100 px past the player.
                return !robot.Alive || robot.WorldPosition.X < player.WorldPosition.X - 100;
            });
            Pad.RightTrigger(0);
            Assert.True(angry, "the angry face shows when hit");
            Assert.True(lasers.Count > 1, "fires again after the cooldown");
            Assert.False(robot.Alive, "still alive with health " + robot.Health);
            Assert.Equal(0, robot.Health);
            // Seeing 40 while alive and 0 at death means the last hit took exactly 40. The subset
            // check then allows only steps of 40 from 200, which is five hits.
            Assert.Contains(40, healthAlive);
            Assert.Subset(new SortedSet<float> { 40, 80, 120, 160, 200 }, healthAlive);
            // The kill adds exactly 2000 to the score.
            Assert.Equal(score + 2000, GameInfo.Score);
            Assert.Single(explosions);
            // The explosion sits at the robot's world position, its start position plus its
            // offset.
            Assert.Equal(robot.InitialPosition + robot.Position, explosions[0].InitialPosition);
            // Two frames after death the robot is inactive again.
            yield return Frames(2);
            Assert.False(robot.Active);
        }

        IEnumerable<Func<bool>> Death(Game game)
        {
            foreach (Func<bool> step in StartLevel(game))
                yield return step;
            Level level = Level(game);
            Player player = level.GetPlayer;
            yield return Seconds(1);
            Assert.True(player.Alive);
            Assert.True(GameInfo.Alive);

            // Setting health to 0 directly is enough for the game to kill the player.
            player.Health = 0;
            yield return Until(() => !player.Alive);
            // Game time, not wall time, so the four-second check does not depend on how fast
            // frames run.
            TimeSpan died = GameInfo.GetGameTime.TotalGameTime;
            Assert.False(GameInfo.Alive);
            // Gives the death animation and the overlay fade two frames to start.
            yield return Frames(2);
            Assert.Same(Field<Animation>(player, "deathSprite"), Field<AnimationPlayer>(player, "death").Animation);
            Assert.True(Field<float>(Field<Overlay>(level, "gameOverlay"), "alpha") > 0, "the game-over picture fades in");
            Assert.False(level.GameFinished);

            yield return Until(() => level.GameFinished);
            // Between 3.9 and 4.5 s of game time pass from death to GameFinished.
            Assert.InRange((GameInfo.GetGameTime.TotalGameTime - died).TotalSeconds, 3.9, 4.5);
            // The game-over screen is pushed on top with a background screen under it, while
            // gameplay is still leaving.
            Assert.IsType<GameOverScreen>(Screens(game).Last());
            Assert.IsType<BackgroundScreen>(Screens(game)[Screens(game).Length - 2]);
            yield return Until(() => Top<GameplayScreen>(game) == null);
            // Once gameplay has gone, only those two screens remain.
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(GameOverScreen) }, Screens(game).Select(s => s.GetType()));
            Assert.False(GameInfo.EnteringName);
        }

        IEnumerable<Func<bool>> AnimationRules(Game game)
        {
            // Waits for the press-start screen so the graphics device and the screen manager's
            // SpriteBatch are ready to use.
            yield return Until(() => Top<PressStartScreen>(game) != null);
            // A 40×10 sheet cut into 10×10 frames gives four frames, indices 0 to 3.
            Texture2D sheet = new Texture2D(game.GraphicsDevice, 40, 10);
            Animation looping = new Animation(sheet, 0.1f, true, new Point(10, 10));
            Animation once = new Animation(sheet, 0.1f, false, new Point(10, 10));
            SpriteBatch batch = game.ScreenManager.SpriteBatch;
            AnimationPlayer animation = new AnimationPlayer(Vector2.Zero);
            // Each call draws once with the given elapsed time, which is what advances the frame,
            // and returns the resulting index.
            Func<double, int> draw = seconds =>
            {
                batch.Begin();
                animation.Draw(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)), batch, Vector2.Zero, SpriteEffects.None, 1f, 0f);
                batch.End();
                return animation.FrameIndex;
            };

            // After n frames' time the player is on frame n, wrapping after the fourth
            animation.PlayAnimation(looping);
            Assert.Equal(0, animation.FrameIndex);
            // Five draws of 0.1 s each step one frame at a time: 1, 2, 3, then wrap to 0, then 1.
            Assert.Equal(new[] { 1, 2, 3, 0, 1 }, Enumerable.Range(0, 5).Select(i => draw(0.1)).ToArray());

            // Playing the same animation again keeps its frame and its time on that frame
            Assert.Equal(1, draw(0.05));
            animation.PlayAnimation(looping);
            Assert.Equal(1, animation.FrameIndex);
            // The kept half plus another 0.05 s completes the frame, so the index moves to 2.
            Assert.Equal(2, draw(0.05));

            // Another animation starts from frame 0 with a whole frame's time ahead of it
            Assert.Equal(2, draw(0.05));
            animation.PlayAnimation(once);
            Assert.Equal(0, animation.FrameIndex);
            // The half frame spent on frame 2 is dropped, so 0.05 s on the new animation is not
            // enough to leave frame 0.
            Assert.Equal(0, draw(0.05));
            // Without looping, the index stops at the last frame, 3, and stays there.
            Assert.Equal(new[] { 1, 2, 3, 3, 3 }, Enumerable.Range(0, 5).Select(i => draw(0.1)).ToArray());
            sheet.Dispose();
        }
    }
}
