/*
 * Loads the game's sounds once through the game's shared content manager and exposes one method
 * per sound. Most are fire-and-forget SoundEffect.Play calls, so repeated calls overlap.
 * Footsteps, the scream and background music each go through a single SoundEffectInstance, so only
 * one copy of each plays and callers can pause, resume or stop it; the footsteps and music
 * instances loop. Level reaches it through GameInfo.GameSound.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
#endregion

namespace AngryRobotRampage
{
    /// <summary>
    /// A GameComponent so its constructor can reach Game.Content; no Update override is defined.
    /// </summary>
    class Sound : GameComponent
    {
        #region Declarations
        ContentManager content;
        SoundEffect gunSound;
        SoundEffect explosionSound;
        SoundEffect footstepsSound;
        /// <summary>
        /// Single instance created from footstepsSound so footsteps can be paused and resumed
        /// instead of restarted.
        /// </summary>
        SoundEffectInstance footstepsSoundInstance;
        SoundEffect ouchSound;
        SoundEffect menuSound;
        SoundEffect laserSound;
        SoundEffect impactSound;
        SoundEffect jumpGrunt;
        /// <summary>
        /// Separate instance so the scream can be paused, resumed or stopped midway.
        /// </summary>
        SoundEffectInstance screamSoundInstance;
        SoundEffect scream;
        SoundEffect jumpLand;
        SoundEffect fireWoosh;
        SoundEffect menuMove;
        SoundEffect ammoPickup;
        SoundEffect healthPickup;
        SoundEffect throwSound;
        SoundEffect triggerPull;
        SoundEffect shotgun;
        SoundEffect backgroundMusic;
        SoundEffectInstance backgroundMusicInstance; 
        #endregion

        /// <summary>
        /// Content.Load caches by asset name and throws if an asset is missing, so construction
        /// fails on the first absent sound; each instance is created right after its effect loads,
        /// since CreateInstance needs the loaded effect.
        /// </summary>
        public Sound(Game game)
            : base(game)
        {
            // Load Sounds
            content = Game.Content;

            gunSound = content.Load<SoundEffect>("Sounds/gunSound");
            explosionSound = content.Load<SoundEffect>("Sounds/explosion");
            footstepsSound = content.Load<SoundEffect>("Sounds/footsteps");
            footstepsSoundInstance = footstepsSound.CreateInstance();
            jumpGrunt = content.Load<SoundEffect>("Sounds/jumpGrunt");
            scream = content.Load<SoundEffect>("Sounds/scream");
            screamSoundInstance = scream.CreateInstance();
            jumpLand = content.Load<SoundEffect>("Sounds/jumpLand");
            ouchSound = content.Load<SoundEffect>("Sounds/ouch2");
            menuSound = content.Load<SoundEffect>("Sounds/menuSelect");
            laserSound = content.Load<SoundEffect>("Sounds/laserSound");
            impactSound = content.Load<SoundEffect>("Sounds/bulletImpact");
            menuMove = content.Load<SoundEffect>("Sounds/menuSelectMove");
            fireWoosh = content.Load<SoundEffect>("Sounds/fireWhoosh");
            ammoPickup = content.Load<SoundEffect>("Sounds/ammoPickup");
            healthPickup = content.Load<SoundEffect>("Sounds/healthPickup");
            throwSound = content.Load<SoundEffect>("Sounds/throwSound");
            triggerPull = content.Load<SoundEffect>("Sounds/triggerPull");
            backgroundMusic = content.Load<SoundEffect>("Sounds/factoryMusic");
            shotgun = content.Load<SoundEffect>("Sounds/shotgun");
            backgroundMusicInstance = backgroundMusic.CreateInstance();

        }

        #region Sound Methods
        public void PlayGunFire()
        {
            gunSound.Play();
        }

        public void PlayShotgun()
        {
            shotgun.Play();
        }

        public void PlayExplosion()
        {
            explosionSound.Play();
        }

        /// <summary>
        /// A call while the instance is Stopped turns on looping and plays from the start; later
        /// calls resume a paused loop.
        /// </summary>
        public void PlayFootsteps()
        {
            if (footstepsSoundInstance.State == SoundState.Stopped)
            {
                footstepsSoundInstance.IsLooped = true;
                footstepsSoundInstance.Play();
            }
            else
                footstepsSoundInstance.Resume();
        }

        /// <summary>
        /// Pauses rather than stops, so the next PlayFootsteps picks up where the loop left off;
        /// does nothing unless playing.
        /// </summary>
        public void PauseFootsteps()
        {
            if (footstepsSoundInstance.State == SoundState.Playing)
            {
                footstepsSoundInstance.Pause();
            }
        }

        /// <summary>
        /// Same pattern as footsteps: looping starts on the first call, later calls resume.
        /// </summary>
        public void PlayBackgroundMusic()
        {
            if (backgroundMusicInstance.State == SoundState.Stopped)
            {
                backgroundMusicInstance.IsLooped = true;
                backgroundMusicInstance.Play();
            }
            else
                backgroundMusicInstance.Resume();
        }

        public void PauseBackgroundMusic()
        {
            if (backgroundMusicInstance.State == SoundState.Playing)
            {
                backgroundMusicInstance.Pause();
            }
        }

        public void PlayJumpGrunt()
        {
            jumpGrunt.Play();
        }

        /// <summary>
        /// Not looped: a call while Stopped plays from the start, and because one instance is
        /// shared, a call during playback does not start a second scream.
        /// </summary>
        public void PlayScream()
        {
            if (screamSoundInstance.State == SoundState.Stopped)
                screamSoundInstance.Play();
            else
                screamSoundInstance.Resume();
        }

        public void ResumeScream()
        {
            if (screamSoundInstance.State == SoundState.Paused) // Resume if paused
                screamSoundInstance.Resume();
        }

        public void PauseScream()
        {
            if (screamSoundInstance.State == SoundState.Playing) // Pause if playing
                screamSoundInstance.Pause();
        }

        /// <summary>
        /// Stopping returns the instance to Stopped, so the next PlayScream starts over instead of
        /// resuming.
        /// </summary>
        public void StopScream()
        {
            if (screamSoundInstance.State == SoundState.Paused ||
            screamSoundInstance.State == SoundState.Playing) // Stop if paused or playing
                screamSoundInstance.Stop();
        }

        public void PlayJumpLand()
        {
            jumpLand.Play();
        }

        /// <summary>
        /// Called once per bullet hit on any enemy; overlapping hits each play their own copy.
        /// </summary>
        public void PlayBulletImpact()
        {
            impactSound.Play();
        }

        public void PlayOuch()
        {
            ouchSound.Play();
        }

        public void PlayLaser()
        {
            laserSound.Play();
        }

        public void PlayMenuSelect()
        {
            menuSound.Play();
        }

        public void PlayFireWoosh()
        {
            fireWoosh.Play();
        }

        public void PlayMenuMovement()
        {
            menuMove.Play();
        }

        /// <summary>
        /// Level calls this only on a crate's first contact, guarded by Collected.
        /// </summary>
        public void PlayAmmoPickUp()
        {
            ammoPickup.Play();
        }

        public void PlayHealthPickup()
        {
            healthPickup.Play();
        }

        public void PlayThrowSound()
        {
            throwSound.Play();
        }

        public void PlayTriggerPull()
        {
            triggerPull.Play();
        }
        #endregion
    }
}
