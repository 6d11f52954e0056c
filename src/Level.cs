/*
 * Runs one play session: it owns a content manager, the player, both enemy managers, five parallax
 * background layers, crates and explosions, and steps them each frame. Update moves every actor,
 * then resolves collisions in a fixed order: bullets against ground and flying enemies, enemy
 * bullets and bodies against the player, deaths into explosions, score and crate drops, crate
 * pickups, then grenade blasts. Scoring, the game-over timer and camera drift follow. Results
 * reach the rest of the game through static GameInfo fields and the GameFinished flag. Draw paints
 * layers from farthest to nearest, then actors, effects and the overlay, and Dispose releases
 * everything loaded through the level's content manager.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

#endregion

namespace AngryRobotRampage
{
    class Level
    {
        #region Declarations

        DustEffect dustEffect;

        // Expolsions - list
        List<ParticleExplosion> particleExplosions = new List<ParticleExplosion>();
        /// <summary>
        /// Sprite explosions for both ground and flying enemy deaths; each is removed once it
        /// reports inactive.
        /// </summary>
        List<SpriteExplosion> explosions = new List<SpriteExplosion>();

        // Score
        float prevPosForScore;
        /// <summary>
        /// Milliseconds played, converted to seconds only when the game ends.
        /// </summary>
        float lengthOfGame;
          
        // Screen
        Vector2 screenCenter = new Vector2(GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight) / 2;
        
        /// <summary>
        /// Pixels per Update that the player's screen offset drifts in AdjustCamera.
        /// </summary>
        Vector2 adjustCameraSpeed = new Vector2(2, 0);
        
        // Game Over
        float gameOverDelay = 4000;
        /// <summary>
        /// Milliseconds since the player died, compared with gameOverDelay so the death scene shows
        /// for four seconds before the game ends.
        /// </summary>
        float gameOverDelayDelta;
        bool gameFinished;
        public bool GameFinished { get { return gameFinished; } }

        // Random
        Random rand;

        // Overlay
        Overlay gameOverlay; // Just used for Drawing

        // Crates
        List<Ammo> ammoCrates = new List<Ammo>();
        List<Health> healthCrates = new List<Health>();
        string ammoBoxAsset = "ammoBox3";
        string healthBoxAsset = "healthBox3";
        const int grenadePickup = 1; // How many grenades every three ammo crates
        const int pistolAmmoPickup = 10;
        const int assaultAmmoPickup = 20;
        const int shotgunAmmoPickup = 2;
        /// <summary>
        /// Each health crate adds 50, but the clamp in Update means a crate never lifts health
        /// above 200.
        /// </summary>
        const int healthPickup = 50;
        const int maxHealth = 200;
        /// <summary>
        /// Ammo crates collected since the last grenade reward; reset to zero when it reaches
        /// three.
        /// </summary>
        int grenadeAmmoBox;

        // Camera/scrolling
        Vector2 scrollOffset;

        // Player and enemy
        Player player;
        EnemyScripting enemies;
        FlyingEnemyScripting flyingEnemy;

        // Backgrounds
        Background backgroundSky;
        Background backgroundCityFar;
        Background backgroundCityMiddle;
        Background backgroundCityNear;
        Background foreground;

        // Content Manager
        ContentManager content;
        public ContentManager Content { get { return content; } }
        #endregion

        
        public Player GetPlayer { get { return player; } }

        #region Initialization

        /// <summary>
        /// Resets the shared score and game length, then builds the content manager before anything
        /// that loads assets through it; the five layers and the player's start at (300, 500) are
        /// fixed here.
        /// </summary>
        public Level(IServiceProvider serviceProvider)
        {
            // Score
            lengthOfGame = 0;
            GameInfo.LengthOfGame = lengthOfGame; // Update GameInfo each time date is update (score...)
            GameInfo.Score = 0; // Update GameInfo each time date is update (score...)
            
            // Random  
            rand = new Random();

            // Contend Manager
            content = new ContentManager(serviceProvider, "Content");

            // Smoke - Particle Effect
            dustEffect = new DustEffect(this);

            // Overlay - GameScreen
            gameOverlay = new Overlay(this);

            // Initialize the player
            player = new Player(this, new Vector2(300, 500));
                        
            // Initialize enemies
            enemies = new EnemyScripting(this);

            // Initialize flying enemy
            flyingEnemy = new FlyingEnemyScripting(this);

            // Backgrounds
            backgroundSky = new Background(this, Content.Load<Texture2D>("Textures/finalBackgroundFar"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            backgroundCityFar = new Background(this, Content.Load<Texture2D>("Textures/finalBackgroundHigher"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            backgroundCityMiddle = new Background(this, Content.Load<Texture2D>("Textures/finalBackgroundMiddle"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            backgroundCityNear = new Background(this, Content.Load<Texture2D>("Textures/finalBackgroundLower"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            foreground = new Background(this, content.Load<Texture2D>("Textures/finalForeground2"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
        }
        #endregion

        #region Clean This Level
        /// <summary>
        /// Unloading the manager releases every asset loaded through it, including the background
        /// textures, so the layers are no longer usable afterwards.
        /// </summary>
        public void Dispose()
        {
            Content.Unload();
        }
        #endregion

        #region Update
        /// <summary>
        /// Adds the frame's millisecond component to the play time, moves backgrounds, flying
        /// enemy, player, ground enemies and dust, then runs collision and bookkeeping passes whose
        /// order matters: deaths marked by bullets are turned into explosions and score by the
        /// death pass after the bullet checks, while grenade kills come after that pass and are
        /// processed on the following Update.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Score
            lengthOfGame += gameTime.ElapsedGameTime.Milliseconds;

            // Initial Position for World
            Vector2 worldPosition = player.Position + player.InitialPosition;

            // Backgrounds
            backgroundSky.Update(gameTime, player.Position / 10);
            // Parallax: the layers follow the player position divided by 10, 8, 6, 4 and 1 from
            // sky to foreground, so a 100 pixel move shifts their cameras by 10, 12.5, about 16.7,
            // 25 and 100.
            backgroundCityFar.Update(gameTime, player.Position / 8);
            backgroundCityMiddle.Update(gameTime, player.Position / 6);
            backgroundCityNear.Update(gameTime, player.Position / 4);
            foreground.Update(gameTime, player.Position);

            // Initialize flying enemy
            flyingEnemy.ManageFlyingEnemies(gameTime, worldPosition); // World Position - needed for tracking purpose
       
            // Update flying enemy
            flyingEnemy.Update(gameTime, player.WorldPosition);
            
            // Update the player
            player.Update(gameTime);
            
            // Update enemies
            enemies.UpdateEnemies(gameTime, worldPosition, player.BoundingRectangleHead);

            // Initialize enemies
            enemies.ManageEnemies(worldPosition, gameTime);
            
            // Update smoke
            dustEffect.Update(gameTime, player.InitialPosition + player.Position);

            #region Collision Detection

            #region Projectile vs Enemies

            // Each enemy is tested against the projectiles in list order; the first one that hits
            // it is consumed and the inner loop breaks, so one enemy takes at most one bullet per
            // frame.
            for (int i = 0; i < enemies.getEnemies.Count; i++) // Moved into Class using Class Get Properties-able
            {
                for (int j = 0; j < player.Projectiles.Count; j++) // Accessor to non-static method/variable
                {
                    #region Collision Detection of Body Parts

                    // Detect Collision With Head
                    if (enemies.getEnemies[i].Alive)
                    {
                        Rectangle redSpot = enemies.getEnemies[i].BoundingRectRedSpot;
                        if (redSpot.Intersects(player.Projectiles[j].BoundingRect))
                        {
                            // Update GameInfo .. sound, ... etc
                            GameInfo.GameSound.PlayBulletImpact();

                            // A red spot hit kills outright by zeroing health, then the enemy is
                            // pushed 6 pixels the way the bullet travels (left when its X velocity
                            // is zero or negative); it stays Alive until the death pass below
                            // explodes and scores it.
                            enemies.getEnemies[i].Health = 0;
                            
                            // Based on direction of projectile
                            if (player.Projectiles[j].Velocity.X > 0)
                                enemies.getEnemies[i].Position += new Vector2(6, 0); // Accessor to non-static method/variable
                            else
                                enemies.getEnemies[i].Position -= new Vector2(6, 0); // Accessor to non-static method/variable

                            player.Projectiles.RemoveAt(j); // Accessor to non-static method/variable
                            break;
                        }
                    }

                    // Detect Collision With Head or Body
                    bool hitHeadOrBody = false;

                    if (enemies.getEnemies[i].Alive)
                    {
                        Rectangle head = enemies.getEnemies[i].BoundingRectangleHead;
                        if (head.Intersects(player.Projectiles[j].BoundingRect))
                            hitHeadOrBody = true;
                    }

                    // Head is tested first and the body only if the head missed, so one bullet
                    // counts once even when both rectangles overlap it.
                    if (!hitHeadOrBody && enemies.getEnemies[i].Alive)
                    {
                        Rectangle body = enemies.getEnemies[i].BoundingRectangleBody;

                        if (body.Intersects(player.Projectiles[j].BoundingRect))
                            hitHeadOrBody = true;
                    }

                    if (hitHeadOrBody)
                    {
                        // Update GameInfo .. sound, ... etc
                        GameInfo.GameSound.PlayBulletImpact();

                        // Normal hits subtract the bullet's damage; the enemy dies in the death
                        // pass once health reaches zero or below.
                        enemies.getEnemies[i].Health -= player.Projectiles[j].BulletDamage;
                        enemies.getEnemies[i].BoundingRectangleColor = Color.Blue;

                        // Based on direction of projectile
                        if (player.Projectiles[j].Velocity.X > 0)
                            enemies.getEnemies[i].Position += new Vector2(6, 0); // Accessor to non-static method/variable
                        else
                            enemies.getEnemies[i].Position -= new Vector2(6, 0); // Accessor to non-static method/variable


                        player.Projectiles.RemoveAt(j); // Accessor to non-static method/variable
                        break;
                    }
                    #endregion

                    // Reached only when this bullet did not hit a live enemy, so the rectangle
                    // color returns to red; bullets whose world position lies fully outside the
                    // screen rectangle are then dropped.
                    enemies.getEnemies[i].BoundingRectangleColor = Color.Red;

                    // Remove projectiles existing off screen - efficiency
                    if (player.Projectiles[j].WorldPosition.X > GameInfo.dimensionsOfScreen.ScreenWidth ||
                        player.Projectiles[j].WorldPosition.X + player.Projectiles[j].Rect.Width < 0 ||
                        player.Projectiles[j].WorldPosition.Y > GameInfo.dimensionsOfScreen.ScreenHeight ||
                        player.Projectiles[j].WorldPosition.Y + player.Projectiles[j].Rect.Height < 0)
                        player.Projectiles.RemoveAt(j);

                }
            }
            // End - Update Collisions.
            #endregion

            #region Projectile Vs Flying Enemy
            for (int i = 0; i < player.Projectiles.Count; i++)
            {
                Rectangle projectileFrame = player.Projectiles[i].BoundingRect;
                // Only the first projectile touching a live flying enemy does damage this frame,
                // since the loop breaks after it. BulletColliding ends true after a hit and false
                // when the last projectile tested missed, and is left as it was when there are no
                // projectiles.
                if(projectileFrame.Intersects(flyingEnemy.getFlyingEnemy.BoundingRectangle)&&flyingEnemy.getFlyingEnemy.Alive)
                {
                    flyingEnemy.getFlyingEnemy.BulletColliding = true;

                    // Update GameInfo .. sound, ... etc
                    GameInfo.GameSound.PlayBulletImpact();
                   
                    flyingEnemy.getFlyingEnemy.Health -= player.Projectiles[i].BulletDamage;
                    player.Projectiles.RemoveAt(i);
                    // Death handling sits inside the hit branch, which needs Alive, so the
                    // explosion, score and sound happen once; later bullets pass through the dead
                    // flying enemy without damage.
                    if (flyingEnemy.getFlyingEnemy.Health <= 0)
                    {                        
                        if (flyingEnemy.getFlyingEnemy.Alive)
                        {
                            #region Explosions
                            explosions.Add(new SpriteExplosion(this));
                            // The flying enemy's explosion is reset with 1 where ground enemies
                            // use .5.
                            explosions[explosions.Count - 1].Reset(flyingEnemy.getFlyingEnemy.Position + flyingEnemy.getFlyingEnemy.InitialPosition, 1); // Add Explosion
                            #endregion
                        }

                        // Update GameInfo .. sound, ... etc
                        flyingEnemy.getFlyingEnemy.Alive = false;
                        GameInfo.Score += flyingEnemy.getFlyingEnemy.ScoreAmount;
                        GameInfo.GameSound.PlayExplosion();
                    }

                    break;
                }
                else
                {
                    flyingEnemy.getFlyingEnemy.BulletColliding = false;
                }
            }
        #endregion
         
        #region Flying Enemy Projectiles Vs Player
            for (int i = 0; i < flyingEnemy.getFlyingEnemy.listOfProjectiles.Count; i++)
            {
                // Enemy shots hit only the player's head rectangle and only while the player
                // lives; the first hit each frame removes that shot, deducts its damage and sets
                // ProjectileColliding.
                if (player.BoundingRectangleHead.Intersects(flyingEnemy.getFlyingEnemy.listOfProjectiles[i].BoundingRect) && player.Alive)
                {
                    // Update GameInfo .. sound, ... etc
                    player.Health -= flyingEnemy.getFlyingEnemy.listOfProjectiles[i].BulletDamage;
                    flyingEnemy.getFlyingEnemy.listOfProjectiles.RemoveAt(i);
                    player.ProjectileColliding = true;

                    break;
                }
                else
                {
                    // Bullet can go through
                }
            }
        #endregion
         
            #region Player Vs Enemies
             for (int i = 0; i < enemies.getEnemies.Count; i++) // Accessor to non-static method/variable
             {
                 if(enemies.getEnemies[i].Alive)
                 {
                    // Contact is head rectangle against head rectangle. On the first live enemy
                    // touching the player, damage is taken, the color turns green, drag drops to
                    // .18 and the loop breaks, so those values stand for the frame; EnemyDamage is
                    // applied on every frame the overlap lasts.
                    if (enemies.getEnemies[i].BoundingRectangleHead.Intersects(player.BoundingRectangleHead))
                    {
                        player.BoundingRectangleColor = Color.Green;
                        player.GroundDragFactor = .18f;

                        // Accessor to non-static method/variable
                        player.Health -= enemies.getEnemies[i].EnemyDamage;
                         
                        // Change color of Player starting on chest and working down - changes to player bottom
                        player.Colliding = true; // Accessor to non-static method/variable
                        break;
                    }
                 }
               
                    
                    // Runs at the end of every iteration that did not break, so a frame with
                    // enemies but no contact ends with Colliding false, red and drag .58.
                    player.Colliding = false;
                    player.BoundingRectangleColor = Color.Red;
                    player.GroundDragFactor = .58f;
             }
            #endregion

            #region Update Explosions - Add New Explosions

                for (int i = 0; i < enemies.getEnemies.Count; i++)  // Accessor to non-static method/variable
                {
                    // Health at or below zero while still Alive marks a death not yet processed;
                    // clearing Alive below makes this run once per enemy.
                    if (enemies.getEnemies[i].Health <= 0 && enemies.getEnemies[i].Alive)
                    {
                        // Update GameInfo .. sound, ... etc
                        GameInfo.GameSound.PlayExplosion();

                        #region Explosions
                        particleExplosions.Add(new ParticleExplosion(this));
                        // Both explosions are placed at InitialPosition plus Position, the same
                        // sum Update uses for the player's world position.
                        particleExplosions[particleExplosions.Count - 1].Initialize(enemies.getEnemies[i].InitialPosition + enemies.getEnemies[i].Position);
                        explosions.Add(new SpriteExplosion(this));
                        explosions[explosions.Count - 1].Reset(enemies.getEnemies[i].Position + enemies.getEnemies[i].InitialPosition, .5f); // Add Explosion
                        #endregion
                               
                        GameInfo.Score += enemies.getEnemies[i].ScoreAmount; // Update GameInfo
 
                        enemies.getEnemies[i].Alive = false; // Accessor to non-static method/variable

                        #region Drop Crates
                        // Next(0, 1000) yields 0 to 999: 900 and above (100 values, 10%) drops
                        // ammo, 100 and below (101 values, about 10.1%) drops health, and the
                        // rest, about 79.9%, drops nothing.
                        int ammoCrate = rand.Next(0, 1000);
                        
                        if (ammoCrate >= 900)
                        {
                            // Crates appear at the enemy position shifted 140 pixels along Y.
                            ammoCrates.Add(new Ammo(this, enemies.getEnemies[i].InitialPosition + enemies.getEnemies[i].Position + new Vector2(0, 140), ammoBoxAsset));
                        }
                        else if (ammoCrate <= 100)
                        {
                            healthCrates.Add(new Health(this, enemies.getEnemies[i].InitialPosition + enemies.getEnemies[i].Position + new Vector2(0, 140), healthBoxAsset));
                        }
                        #endregion
                    }
                }
                #region Update Crates
                // Crates keep updating and drawing after pickup; Collected stops a second reward,
                // and a crate is removed only when it reports Finished.
                for (int i = 0; i < ammoCrates.Count; i++)
                {
                    ammoCrates[i].Update(gameTime);
                    
                    if(player.BoundingRectangleBody.Intersects(ammoCrates[i].BoundingRectangle))
                    {
                        // First overlap only: adds 10 pistol, 20 assault and 2 shotgun rounds and
                        // counts the crate toward the next grenade.
                        if (!ammoCrates[i].Collected)
                        {
                            #region Pick Up Ammo
                            player.PistolAmmoCount += pistolAmmoPickup;
                            player.AssaultAmmoCount += assaultAmmoPickup;
                            player.ShotgunAmmoCount += shotgunAmmoPickup; 
                            #endregion

                            grenadeAmmoBox++;
                        }

                        #region Grenades
                        // Grenades - moved to here for time sake
                        if(grenadeAmmoBox>=3)
                        {
                            // The third collected crate brings the count to 3, which adds
                            // grenadePickup grenades and restarts the count.
                            player.GrenadeCount += grenadePickup;
                            grenadeAmmoBox = 0;
                        }
                        #endregion

                        // Copies the grenade count into the shared GameInfo on every overlapping
                        // frame.
                        GameInfo.GrenadeCount = player.GrenadeCount;
                        
                        #region Remove Crates - Update - AddedOnlyUpdate Promptly
                        // The if covers only the sound call; Collected = true on the same line
                        // runs on every overlapping frame, and the sound plays once because
                        // Collected is still false only on the first.
                        if (!ammoCrates[i].Collected) // Stop an update of the game audio even if not removed from screen
                        GameInfo.GameSound.PlayAmmoPickUp(); ammoCrates[i].Collected = true;
                        #endregion
                    }

                    // Crate leaves screen - RELEASED
                    if (ammoCrates[i].Finished)
                        ammoCrates.RemoveAt(i);
                }

                for (int i = 0; i < healthCrates.Count; i++)
                {
                    healthCrates[i].Update(gameTime);

                    if (player.BoundingRectangleBody.Intersects(healthCrates[i].BoundingRectangle))
                    {
                        // Health 180 plus 50 would be 230, so it is set to 200; health 120 becomes
                        // 170.
                        if(!healthCrates[i].Collected)
                        {
                            // Player Health + Pickup Health
                            if (player.Health + healthPickup > maxHealth)
                                player.Health = maxHealth;                           
                            else
                                player.Health += healthPickup;
                        }
                        GameInfo.Health = player.Health;

                        #region Remove Crates - Update - AddedOnlyUpdate Promptly
                        // As with ammo, only the sound is guarded; Collected is set on every
                        // overlapping frame.
                        if (!healthCrates[i].Collected) // Stop an update of the game audio even if not removed from screen
                            GameInfo.GameSound.PlayHealthPickup(); healthCrates[i].Collected = true;
                        #endregion
                    }

                    // Crate leaves screen - RELEASED
                    if(healthCrates[i].Finished)
                    healthCrates.RemoveAt(i);
                }
                #endregion


                #region Update Particles - Explosion RELEASED
                // Explosions are updated while Active and removed from the list on the first frame
                // they report inactive.
                for (int i = 0; i < particleExplosions.Count; i++)
                {
                    if (particleExplosions[i].Active)
                    {
                        particleExplosions[i].Update(gameTime);
                    }
                    else
                    {
                        particleExplosions.RemoveAt(i);
                    }  
                }
                #endregion

                #region Sprite Explosions - Update - RELEASED
                for (int i = 0; i < explosions.Count; i++)
                {
                    if (explosions[i].Active)
                    {
                        explosions[i].Update(gameTime);
                    }
                    else
                    {
                        explosions.RemoveAt(i);
                    }
                }
                #endregion
            #endregion

            #region Grenade vs Enemies
            // Every exploding grenade zeroes the health of each enemy whose body it overlaps; live
            // ones get their explosion and score in the death pass on the next Update, dead ones
            // are skipped there by the Alive test.
            for (int i = 0; i < player.listOfGrenades.Count; i++)
            {
                for (int j = 0; j < enemies.getEnemies.Count; j++)
                {
                    if(player.listOfGrenades[i].Exploding)
                    {
                        if(player.listOfGrenades[i].BoundingRectangle.Intersects(enemies.getEnemies[j].BoundingRectangleBody))
                        {
                            enemies.getEnemies[j].Health = 0; // kill all close enemies
                        }
                    }
                }
            }
            #endregion

            if(player.Alive == false)
            {
                // Added to show death scene before game over
                gameOverDelayDelta += gameTime.ElapsedGameTime.Milliseconds;
                // Once the time since death exceeds 4000 ms the results are written and
                // GameFinished turns true; this block keeps running on later Updates.
                if (gameOverDelayDelta > gameOverDelay)
                {
                    GameInfo.GameOver = true; // Update GameInfo

                    // Milliseconds to seconds: 95000 ms of play records 95; distance is likewise
                    // the player's X divided by 1000.
                    GameInfo.LengthOfGame = lengthOfGame / 1000;
                    GameInfo.DistanceTravelled = player.Position.X / 1000;

                    gameFinished = true;
                }
            }
            #endregion

            #region High Scores - Update - RELEASED
            // Score grows only on frames where the player reaches a new greatest X, and by the
            // world X over 1000 rather than by the distance gained: at world X 5000 each such
            // frame adds 5.
            if (player.Position.X > prevPosForScore)
            {
                GameInfo.Score += player.WorldPosition.X / 1000;
                prevPosForScore = player.Position.X;
            }
        
            #endregion
        
            #region Camera Positioning
            // The foreground layer's camera, which follows the player without parallax division,
            // serves as the shared camera offset.
            GameInfo.CameraOffset = -foreground.CameraPosition; // All backgrounds update based from Foreground
            AdjustCamera(gameTime);
            #endregion
        }
        #endregion

        #region Draw
        /// <summary>
        /// Layers are drawn from the sky to the foreground, then enemies, the flying enemy, player,
        /// dust, crates and explosions, with the overlay last; every layer gets the same player
        /// offsets and shifts them by its own camera.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Camera Positioning 
            scrollOffset = player.ScreenPositionOffset - foreground.CameraPosition;

            #region Drawing

            // Backgrounds
            backgroundSky.Draw(gameTime, spriteBatch, player.ScreenPositionOffset, player.InitialPosition, Color.White);
            backgroundCityFar.Draw(gameTime, spriteBatch, player.ScreenPositionOffset, player.InitialPosition, Color.White);
            backgroundCityMiddle.Draw(gameTime, spriteBatch, player.ScreenPositionOffset, player.InitialPosition, Color.White);
            backgroundCityNear.Draw(gameTime, spriteBatch, player.ScreenPositionOffset, player.InitialPosition, Color.White);
            foreground.Draw(gameTime, spriteBatch, player.ScreenPositionOffset, player.InitialPosition, Color.White);
                       
            // Draw Enemies
            enemies.DrawEnemies(gameTime, spriteBatch);
            
            // Draw Flying Enemy
            flyingEnemy.Draw(gameTime, spriteBatch);
                      
            // Draw Player
            player.Draw(gameTime, spriteBatch, scrollOffset);

            // Draw Smoke
            dustEffect.Draw(gameTime, spriteBatch);

            // Draw Crates - Ammo/Health
            foreach (Ammo ammo in ammoCrates)
                ammo.Draw(gameTime, spriteBatch);

            foreach (Health health in healthCrates)
                health.Draw(gameTime, spriteBatch);

            // Draw Explosions
            foreach (ParticleExplosion explosion in particleExplosions)
                explosion.Draw(spriteBatch);

            foreach (SpriteExplosion spriteExplosion in explosions)
                spriteExplosion.Draw(gameTime, spriteBatch);

            // Draw Overlay
            gameOverlay.Draw(spriteBatch);
            #endregion

        }
        #endregion

        /// <summary>
        /// Eases the player's screen offset 2 pixels per call toward X 300 when facing right and
        /// toward X 800 otherwise, and moves GameInfo.ScrollOffset by the same amount. Going from
        /// 800 to 300 takes 250 calls.
        /// </summary>
        public void AdjustCamera(GameTime gameTime)
        {
            if (player.Direction == Player.FaceDirection.Right) // Right
            {
                if (player.ScreenPositionOffset.X > 300)
                {
                    player.ScreenPositionOffset -= adjustCameraSpeed;
                    GameInfo.ScrollOffset -= adjustCameraSpeed;
                }
            }
            else // Left
            {
                if(player.ScreenPositionOffset.X < 800)
                {
                    player.ScreenPositionOffset += adjustCameraSpeed;
                    GameInfo.ScrollOffset += adjustCameraSpeed;
                }
            }
        }
    }
}
