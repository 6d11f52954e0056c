/*
 * Plays combat scenarios in a running game. Each Fact gives Play an iterator that first yields the
 * steps of StartLevel, then sets pad input, yields waits and asserts on the player, the robots and
 * GameInfo between them. Waits are Func<bool> values, and Within gives up after a frame budget
 * rather than failing, so the assertion after it reports a timeout. Private level fields are read
 * by name through Field. Place reuses robots from the level's pool at a set distance from the
 * player.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static AngryRobotRampage.Tests.GameDriver;

namespace AngryRobotRampage.Tests
{
    public class CombatTests
    {
        const float GroundLine = 507;

        [Fact]
        public void PistolFiresOnceAPullRifleRepeatsAndShotsOffScreenGo()
        {
            Play(game => PistolAndRifle(game));
        }

        [Fact]
        public void ShotgunFiresThreePelletsAndAnEmptyGunClicks()
        {
            Play(game => ShotgunAndEmpty(game));
        }

        [Fact]
        public void RobotsSpawnOffScreenWalkInAndDieFromShots()
        {
            Play(game => Robots(game));
        }

        [Fact]
        public void GrenadeExplodesTwoSecondsAfterLandingAndKillsRobotsInTheBlast()
        {
            Play(game => Grenades(game));
        }

        [Fact]
        public void CratesGiveAmmoGrenadesAndCappedHealthThenShrinkAway()
        {
            Play(game => Crates(game));
        }

        IEnumerable<Func<bool>> PistolAndRifle(Game game)
        {
            foreach (Func<bool> step in StartLevel(game)) yield return step;
            Level level = GameDriver.Level(game);
            Player player = level.GetPlayer;

            // Aims left with the right stick, so the pistol shot must travel left.
            Pad.RightStick(-1, 0);
            yield return Frames(2);
            // A two-frame press fires exactly one shot, as the single projectile shows.
            foreach (Func<bool> step in Hold(Trigger, 2)) yield return step;
            Projectile shot = Assert.Single(player.Projectiles);
            Assert.True(shot.Velocity.X < 0);
            yield return Within(120, () => player.Projectiles.Count == 0);
            Assert.Empty(player.Projectiles);
            // The projectile object is still held after the list drops it; it left once its right
            // edge passed screen X 0.
            Assert.True(shot.WorldPosition.X + shot.Rect.Width < 0);
            Pad.RightStick(0, 0);
            yield return Frames(2);

            // A robot 600 level pixels right of the player, facing it, with 1000 health so it
            // survives to be counted.
            Enemy robot = Place(level, 600, Enemy.FaceDirection.Left, 1000);
            foreach (Func<bool> step in Hold(Trigger, 20)) yield return step;
            // Twenty held frames still spend one round, so two pulls from the starting 20 leave
            // 18, and GameInfo mirrors the count.
            Assert.Equal(18, player.PistolAmmoCount);
            Assert.Equal(18, GameInfo.AmmoCount);
            yield return Within(120, () => player.Projectiles.Count == 0);
            // Only the second shot was aimed at this robot, so one pistol hit costs 40 health.
            Assert.Equal(1000 - 40, robot.Health);

            foreach (Func<bool> step in Hold(down => Pad.Button(Buttons.DPadRight, down), 2)) yield return step;
            Assert.Equal(Player.GunState.Assault, player.GetGunState);
            Assert.Equal(Player.GunState.Assault, GameInfo.GetGunState);
            // Resets the same robot to 1000 health at the same spot.
            Place(level, 600, Enemy.FaceDirection.Left, 1000, robot);
            Trigger(true);
            yield return Seconds(0.5);
            Trigger(false);
            yield return Frames(2);
            // The rifle starts with 50 rounds, so this difference is the number of shots fired in
            // half a second; 3 to 7 leaves slack for frame timing.
            int shots = 50 - player.AssaultAmmoCount;
            Assert.InRange(shots, 3, 7);
            Assert.Equal(player.AssaultAmmoCount, GameInfo.AmmoCount);
            yield return Within(120, () => player.Projectiles.Count == 0);
            // Each rifle hit costs 15: for example, 5 shots leave 925.
            Assert.Equal(1000 - 15 * shots, robot.Health);
        }

        IEnumerable<Func<bool>> ShotgunAndEmpty(Game game)
        {
            foreach (Func<bool> step in StartLevel(game)) yield return step;
            Level level = GameDriver.Level(game);
            Player player = level.GetPlayer;

            // DPadLeft from the pistol selects the shotgun.
            foreach (Func<bool> step in Hold(down => Pad.Button(Buttons.DPadLeft, down), 2)) yield return step;
            Assert.Equal(Player.GunState.Shotgun, GameInfo.GetGunState);
            yield return Seconds(1);
            Enemy robot = Place(level, 350, Enemy.FaceDirection.Left, 1000);
            Trigger(true);
            // Waits until the first of the shotgun's 10 shells is spent rather than for a fixed
            // time.
            yield return Within(30, () => player.ShotgunAmmoCount != 10);
            Trigger(false);
            Assert.Equal(3, player.Projectiles.Count);
            Assert.Equal(9, player.ShotgunAmmoCount);
            yield return Within(120, () => player.Projectiles.Count == 0);
            // All three pellets hit for 35 each: 1000 - 105 = 895.
            Assert.Equal(1000 - 3 * 35, robot.Health);

            foreach (Func<bool> step in Hold(down => Pad.Button(Buttons.DPadRight, down), 2)) yield return step;
            Assert.Equal(Player.GunState.Pistol, GameInfo.GetGunState);
            player.PistolAmmoCount = 0;
            // With no ammo, a pull creates no projectile and both counts stay at zero.
            foreach (Func<bool> step in Hold(Trigger, 2)) yield return step;
            Assert.Empty(player.Projectiles);
            Assert.Equal(0, player.PistolAmmoCount);
            Assert.Equal(0, GameInfo.AmmoCount);
        }

        IEnumerable<Func<bool>> Robots(Game game)
        {
            foreach (Func<bool> step in StartLevel(game)) yield return step;
            Level level = GameDriver.Level(game);
            Player player = level.GetPlayer;
            // The level's robot pool, taken from its private enemies field; the lambdas below read
            // this same list on every poll.
            List<Enemy> robots = Field<EnemyScripting>(level, "enemies").getEnemies;

            yield return Within(300, () => robots.Exists(r => r.Alive));
            Enemy walker = robots.Find(r => r.Alive);
            Assert.NotNull(walker);
            // A spawned robot must be off screen, either right of 1280 or, taking 72 as its width,
            // wholly left of 0.
            Assert.True(walker.WorldPosition.X >= 1280 || walker.WorldPosition.X + 72 <= 0, "spawned at screen X " + walker.WorldPosition.X);
            float distance = Math.Abs(LevelX(walker) - LevelX(player));
            yield return Seconds(3.5);
            // Within 3.5 seconds, the gap to the player must shrink by more than 100 level pixels.
            Assert.True(Math.Abs(LevelX(walker) - LevelX(player)) < distance - 100);

            float score = GameInfo.Score;
            int explosions = Field<List<SpriteExplosion>>(level, "explosions").Count;
            int bursts = Field<List<ParticleExplosion>>(level, "particleExplosions").Count;
            // Math.Sign gives -1 or 1, aiming straight toward the walker.
            Pad.RightStick(Math.Sign(LevelX(walker) - LevelX(player)), 0);
            yield return Frames(2);
            for (int i = 0; i < 3; i++)
                foreach (Func<bool> step in Hold(Trigger, 2)) yield return step;
            // Three separate pulls from 20 leave 17.
            Assert.Equal(17, player.PistolAmmoCount);
            yield return Within(300, () => !walker.Alive);
            Assert.False(walker.Alive);
            // A kill scores 100 and adds one sprite explosion and one particle burst to the
            // level's lists.
            Assert.Equal(score + 100, GameInfo.Score);
            Assert.Equal(explosions + 1, Field<List<SpriteExplosion>>(level, "explosions").Count);
            Assert.Equal(bursts + 1, Field<List<ParticleExplosion>>(level, "particleExplosions").Count);

            Pad.RightStick(1, 0.35f);
            yield return Frames(3);
            Vector2 aim = Field<Vector2>(player, "ArmVector");
            Vector2 gun = Field<Vector2>(player, "gunPosition");
            float spotY = GroundLine + 30 + 40;
            // Carries the aim line from the gun to the height spotY, 70 below GroundLine, and
            // turns the crossing into a distance from the player; it must fall between 100 and
            // 800.
            float dx = gun.X + (gun.Y - spotY) * aim.X / aim.Y - LevelX(player);
            Assert.InRange(dx, 100, 800);
            // A 100-health robot at that distance; one round fired along the aim must kill it,
            // leaving health 0.
            Enemy passed = Place(level, dx, Enemy.FaceDirection.Right, 100);
            foreach (Func<bool> step in Hold(Trigger, 2)) yield return step;
            Assert.Equal(16, player.PistolAmmoCount);
            yield return Within(120, () => !passed.Alive);
            Assert.False(passed.Alive);
            Assert.Equal(0, passed.Health);
        }

        IEnumerable<Func<bool>> Grenades(Game game)
        {
            foreach (Func<bool> step in StartLevel(game)) yield return step;
            Level level = GameDriver.Level(game);
            Player player = level.GetPlayer;

            // Holding the left trigger for 15 frames throws one grenade, leaving 2 in both the
            // player and GameInfo.
            foreach (Func<bool> step in Hold(down => Pad.LeftTrigger(down ? 1 : 0), 15)) yield return step;
            Grenade grenade = Assert.Single(player.Grenades);
            Assert.Equal(2, player.GrenadeCount);
            Assert.Equal(2, GameInfo.GrenadeCount);
            yield return Within(120, () => grenade.IsOnGround);
            Assert.True(grenade.IsOnGround);
            // Game time at landing; the explosion must follow 1.95 to 2.3 seconds later, with
            // slack for frame steps.
            TimeSpan landed = GameInfo.GetGameTime.TotalGameTime;
            yield return Seconds(1);
            Assert.False(grenade.Exploding);

            // Grenade box X plus 100, moved into level space by removing the camera and scroll
            // offsets, is used as the blast point.
            float blastX = grenade.BoundingRectangle.X + 100 - GameInfo.CameraOffset.X - GameInfo.ScrollOffset.X;
            Enemy near = Place(level, blastX - 36 - LevelX(player), Enemy.FaceDirection.Left, 100);
            // near stands at the blast point less 36 and far 400 beyond it; only near must die.
            Enemy far = Place(level, blastX + 400 - LevelX(player), Enemy.FaceDirection.Left, 100);
            yield return Within(120, () => grenade.Exploding);
            Assert.InRange((GameInfo.GetGameTime.TotalGameTime - landed).TotalSeconds, 1.95, 2.3);
            yield return Within(10, () => !near.Alive);
            Assert.False(near.Alive);
            Assert.True(far.Alive);
        }

        IEnumerable<Func<bool>> Crates(Game game)
        {
            foreach (Func<bool> step in StartLevel(game)) yield return step;
            Level level = GameDriver.Level(game);
            Player player = level.GetPlayer;
            List<Ammo> ammoCrates = Field<List<Ammo>>(level, "ammoCrates");
            List<Health> healthCrates = Field<List<Health>>(level, "healthCrates");
            // A level position at the player's body, so a crate dropped there is collected within
            // a few frames.
            Vector2 atPlayer = player.InitialPosition + player.Position + new Vector2(40, 115);

            for (int i = 1; i <= 3; i++)
            {
                Ammo crate = new Ammo(level, atPlayer, "ammoBox3");
                ammoCrates.Add(crate);
                yield return Within(10, () => crate.Collected);
                // Each crate adds 10 pistol, 20 rifle and 2 shotgun rounds: after the second, that
                // makes 40, 90 and 14.
                Assert.Equal(20 + 10 * i, player.PistolAmmoCount);
                Assert.Equal(50 + 20 * i, player.AssaultAmmoCount);
                Assert.Equal(10 + 2 * i, player.ShotgunAmmoCount);
                // The grenade count stays at 3 for the first two crates and reaches 4 on the
                // third.
                Assert.Equal(i == 3 ? 4 : 3, player.GrenadeCount);
            }

            player.Health = 100;
            healthCrates.Add(new Health(level, atPlayer, "healthBox3"));
            yield return Within(10, () => player.Health != 100);
            // A health crate adds 50 (100 to 150), but health stops at 200 (180 to 200).
            Assert.Equal(150, player.Health);
            player.Health = 180;
            healthCrates.Add(new Health(level, atPlayer, "healthBox3"));
            yield return Within(10, () => player.Health != 180);
            Assert.Equal(200, player.Health);

            // Collected crates must leave the level's lists within 180 polls.
            yield return Within(180, () => ammoCrates.Count == 0 && healthCrates.Count == 0);
            Assert.Empty(ammoCrates);
            Assert.Empty(healthCrates);
            // Three crates of 10 on top of 20 gives 50 pistol rounds.
            Assert.Equal(50, player.PistolAmmoCount);
            Assert.Equal(200, GameInfo.Health);
        }

        static void Trigger(bool down)
        {
            Pad.RightTrigger(down ? 1 : 0);
        }

        static IEnumerable<Func<bool>> Hold(Action<bool> control, int frames)
        {
            // Press, wait, release, then two more frames so the release is seen before the next
            // step.
            control(true);
            yield return Frames(frames);
            control(false);
            yield return Frames(2);
        }

        static Func<bool> Within(int frames, Func<bool> condition)
        {
            // frames is captured and counts down once per false poll, so the wait ends on the
            // condition or after frames + 1 polls; for example, frames 0 ends on the first poll.
            return () => condition() || frames-- <= 0;
        }

        static float LevelX(Player player)
        {
            // Level X is InitialPosition plus Position.
            return player.InitialPosition.X + player.Position.X;
        }

        static float LevelX(Enemy robot)
        {
            return robot.InitialPosition.X + robot.Position.X;
        }

        /// <summary>
        /// Brings a free robot of the pool to life on the ground, dx level pixels right of the player.
        /// </summary>
        static Enemy Place(Level level, float dx, Enemy.FaceDirection facing, float health, Enemy robot = null)
        {
            // With no robot given, takes the first robot in the pool whose death is over.
            robot = robot ?? Field<EnemyScripting>(level, "enemies").getEnemies.Find(r => r.DeathOver);
            // Stands the robot at GroundLine, dx level pixels right of the player, with the given
            // facing and health.
            robot.Reset(Vector2.Zero, new Vector2(LevelX(level.GetPlayer) + dx, GroundLine), facing, health);
            return robot;
        }
    }
}
