using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Flying enemy that bobs on a sine wave, fires a laser straight down when over the player and
    /// shows an angry face for a short time after each hit.
    /// </summary>
    class FlyingEnemy
    {
        //Various variables used for game information and gameplay
        #region Variables
        //Variables for flagging movement direction, flags for hitting, alive, active, firing, and flashing
        private MovementDirection moveDirection;
        /// <summary>
        /// alive gates firing, bulletColliding is set from outside and consumed once per Update,
        /// hit holds the angry face, fired blocks refiring until the cooldown ends, and flash shows
        /// the muzzle flash.
        /// </summary>
        private bool alive, bulletColliding, hit, active, fired, flash;
        //Variables for counting the time between firing
        private float fireDelta, bulletCollidingDelta, flashDelta;
        //Variable for knowing how many points this enemy is worth, and damage to player
        private int scoreAmount = 2000; //Amount of points to award for this enemy
        /// <summary>
        /// Passed to each projectile as the damage it carries.
        /// </summary>
        private int enemyDamage = 40; //Amount of damage the player will sustain upon contact
        //Variables for the speed the enemy rises and descends and the projectile speed
        private Vector2 velocity, projectileVelocity; //velocity of the enemy object
        //Variables for how long the muzzle flash shows, time between collisions, time between firing and max health
        private float flashDelay = 100.0f, bulletCollidingDelay = 200.0f, fireDelay = 700.0f, maxHealth = 200.0f;
        /// <summary>
        /// Not used by this class; Reset takes a speed parameter that sets the velocity instead.
        /// </summary>
        private const float speed = 2.0f;
        //Variables for positions and velocity
        private float health; //health of enemy
        /// <summary>
        /// position is the offset travelled since spawn, so the world position is initialPosition +
        /// position + camera and scroll offsets.
        /// </summary>
        private Vector2 position, initialPosition; //current position and spawn position of enemy
        private Vector2 worldPosition; //world position
        //Variable for knowing where on the sprite the gun is at
        private Vector2 fireOffset = new Vector2(52.0f, 138.0f);
        //Variables for bounding rectangle information
        private Rectangle boundingRect; //rectangle that will be used for collision detection
        /// <summary>
        /// Set to red in Reset but never drawn here.
        /// </summary>
        private Color boundingRectangleColor; //color of bounding rectangle, for debugging purposes
        //Variables for textures and sprite sheets
        private Animation flyingRobotSprite, flyingAngryRobotSprite; //flying robot sprite and angry flying robot sprite
        /// <summary>
        /// One player switches between the calm and the angry sheet, so only one face shows at a
        /// time.
        /// </summary>
        private AnimationPlayer flyingRobot; //player for the animation
        private Texture2D muzzleFlash; //texture for the flash from firing
        private Texture2D projectile; //texture for projectile
        //Variables for list of projectiles fired by this enemy
        public List<Projectile> listOfProjectiles; //list to handle all projectiles fired by this enemy
        //Variable to handle the level
        private Level level;
        //Enum for movement direction
        public enum MovementDirection
        {
            /// <summary>
            /// The values are +1 and -1, so a direction can act as a sign multiplier.
            /// </summary>
            Right = 1,
            Left = -1
        };
        #endregion
        #region Properties
        //Properties for setting and getting all variable information
        public int ScoreAmount { get { return scoreAmount; } }
        /// <summary>
        /// Stored only; movement here comes from velocity, not from this direction.
        /// </summary>
        public MovementDirection MoveDirection { get { return moveDirection; } set { moveDirection = value; } }
        public bool Alive { get { return alive; } set { alive = value; } }
        public bool BulletColliding { get { return bulletColliding; } set { bulletColliding = value; } }
        public bool Active { get { return active; } set { active = value; } }
        /// <summary>
        /// Health can be set from outside; Update marks the enemy dead once it reaches 0 or below.
        /// </summary>
        public float Health { get { return health; } set { health = value; } }
        public Vector2 Position { get { return position; } set { position = value; } }
        public Vector2 InitialPosition { get { return initialPosition; } set { initialPosition = value; } }
        public Vector2 WorldPosition { get { return worldPosition; } set { worldPosition = value; } }
        //Get properties for bounding rectangle
        public Rectangle BoundingRectangle { get { return boundingRect; } }
        //Get property for list of projectiles
        public List<Projectile> Projectiles { get { return listOfProjectiles; } }
        //Get property for level
        public Level Level { get { return level; } }
        #endregion
        #region Method List
        //Essential methods
        public FlyingEnemy(Level level)
        {
            //Initialize needed variables
            //The assets
            this.level = level;
            // Stays dead and inactive until Reset, so a freshly built enemy neither fires nor
            // moves.
            alive = false;
            //Load Assets
            LoadContent();
        }
        /// <summary>
        /// Loads both 120x140 sprite sheets at 0.1 s per frame, so the enemy can change face
        /// without reloading.
        /// </summary>
        public void LoadContent()
        {
            //Flying robot sprite sheet loading
            flyingRobotSprite = new Animation(Level.Content.Load<Texture2D>("Textures/flyingEnemySpriteSheet"), 0.1f, true, new Point(120, 140));
            //Angry flying robot spritesheet loading
            flyingAngryRobotSprite = new Animation(Level.Content.Load<Texture2D>("Textures/flyingEnemySpriteSheetAngry"), 0.1f, true, new Point(120, 140));
            //Flying robot sprite sheet initial position
            flyingRobot = new AnimationPlayer(new Vector2(0, 0));
            //Muzzle flash loading
            muzzleFlash = level.Content.Load<Texture2D>("Textures/muzzleFlashFlying");
            //Load projectile
            projectile = Level.Content.Load<Texture2D>("Textures/projectileLaser");
            //Load the boundingRect rectangle
            boundingRect = new Rectangle((int)position.X + 20, (int)position.Y, 90, 120);
            //Initialize the list of projectiles
            listOfProjectiles = new List<Projectile>();
            //Initialize health
            health = maxHealth;
            //Initialize alive
            alive = false;
            //Initialize active variable telling us the object is on screen or not
            active = false;
        }
        /// <summary>
        /// Brings a pooled enemy back to life at a new spawn point with full health and a cleared
        /// firing state.
        /// </summary>
        public void Reset(Vector2 initialPosition, float speed, MovementDirection moveDirection)
        {
            //Initialize all needed variables
            position = Vector2.Zero;
            //Passed in initial position
            this.initialPosition = initialPosition;
            //World position
            worldPosition = initialPosition + GameInfo.CameraOffset + GameInfo.ScrollOffset;
            //Passed in variable for movement direction
            this.moveDirection = moveDirection;
            //Passed in variable for starting speed
            velocity = new Vector2(speed, 0.0f);
            // The projectile falls straight down at 4 pixels per update with no horizontal part.
            projectileVelocity = new Vector2(0.0f, 4.0f);
            //Initial collision
            bulletCollidingDelta = 0.0f;
            //Initialize alive
            alive = true;
            //Initialize active variable
            active = true;
            //Initialize fired variable
            fired = false;
            fireDelta = 0.0f;
            //Initialize bounding rectangle color
            boundingRectangleColor = Color.Red;
            //Initialize health
            health = maxHealth;
            //Start the animation
            flyingRobot.PlayAnimation(flyingRobotSprite);
        }
        /// <summary>
        /// Order matters: move first so firing and the bounding box use this frame's world
        /// position, then apply hits, fire, check death, and update projectiles.
        /// </summary>
        public void Update(GameTime gameTime, Vector2 playerPosition)
        {
            //Move the enemy up and down and update position
            #region Moving the enemy vertically
            //Get total game time elapsed in seconds
            float gameTimeInSeconds = (float)gameTime.TotalGameTime.TotalSeconds;
            //Used for calculating the movement up and down
            float verticalMovement = (float)Math.Sin(gameTimeInSeconds * 4);
            //Change in elevation on the sine wave path
            velocity.Y = verticalMovement;
            //Update position
            position += velocity;
            //Update world position
            worldPosition = initialPosition + position + GameInfo.CameraOffset + GameInfo.ScrollOffset;
            #endregion
            //If struck by a bullet, show the robot got hit with angry face change
            #region Taking damage and changing faces
            //Change to hit animation
            if (bulletColliding == true)
            {
                //Initialize hit
                hit = true;
                //Reset collision variable
                bulletColliding = false;
                //Reset collision timer
                bulletCollidingDelta = 0;
            }
            //While hit, show the angry face for a set interval
            if (hit == true)
            {
                //Play animation
                flyingRobot.PlayAnimation(flyingAngryRobotSprite);
                //Update bullet colliding time
                bulletCollidingDelta += gameTime.ElapsedGameTime.Milliseconds;
                //Turn off bullet colliding at a set interval
                if (bulletCollidingDelta > bulletCollidingDelay)
                {
                    //Reset bullet colliding and timer
                    hit = false;
                    //Bullet colliding delta
                    bulletCollidingDelta = 0;
                }
            }
            else
            {
                //Play animation
                flyingRobot.PlayAnimation(flyingRobotSprite);
            }
            #endregion
            //Firing at the player
            #region Firing at the player
            if (alive)
            {
                //Fire towards character
                Fire(gameTime, playerPosition);
            }
            //Turn the muzzle flash off after a set time
            if (flash == true)
            {
                // The timer runs on frame milliseconds, so the 100 ms flash ends on the first
                // frame after the total passes 100.
                flashDelta += gameTime.ElapsedGameTime.Milliseconds;

                // A strict greater-than, so at exactly 100 ms the flash still shows for one more
                // frame.
                if (flashDelta > flashDelay)
                {
                    flash = false;
                    flashDelta = 0.0f;
                }
            }
            #endregion
            //If health goes to 0 kill the object
            #region Kill enemy
            if (health <= 0)
            {
                //Kill the object
                alive = false;
            }
            #endregion
            //Updating the list of projectiles
            #region Updating the list of projectiles
            //Update all elements in projectiles
            for (int i = 0; i < listOfProjectiles.Count; i++)
            {
                //Update the projectiles
                listOfProjectiles[i].Update(gameTime);
            }
            #endregion 
            //Updating the boundingRect rectangle
            #region Updating the boundingRect rectangle
            //Update the X and Y position for the boundingRect rectangle that check collisions between objects
            boundingRect.X = (int)worldPosition.X + 15;
            // The box starts 15 pixels right of the sprite to trim the empty edge; LoadContent
            // used 20, but this value replaces it from the first Update.
            boundingRect.Y = (int)worldPosition.Y;
            #endregion 
        }
        /// <summary>
        /// Fires one shot when the player is within range horizontally, then waits for a cooldown
        /// of about 700 ms before the next shot.
        /// </summary>
        public void Fire(GameTime gameTime, Vector2 playerPosition)
        {
            // The enemy must overlap the band from playerPosition.X to playerPosition.X + 100,
            // using the enemy box width of 90; for example, an enemy at X 500 fires at a player
            // anywhere between X 400 and X 590.
            if ((worldPosition.X + boundingRect.Width) > playerPosition.X &&
                worldPosition.X < playerPosition.X + 100.0f)
            {
                // The first frame in range fires at once; later frames only advance the cooldown.
                if (!fired)
                {
                    //Start the flash timer
                    flashDelta = 0.0f;
                    //Initialize flash
                    flash = true;
                    //Play the sound of firing
                    GameInfo.GameSound.PlayLaser();
                    //Fire projectile
                    listOfProjectiles.Add(new Projectile(worldPosition + fireOffset, projectileVelocity, enemyDamage, ref projectile));
                    //Initialize fired
                    fired = true;
                }
                else
                {
                    //Increment the timer until it hits the threshold
                    if (fireDelta < fireDelay)
                    {
                        // The delta stops growing once it reaches fireDelay, so leaving range and
                        // coming back does not carry extra time forward.
                        fireDelta += gameTime.ElapsedGameTime.Milliseconds;
                    }

                    //If the timer hits the threshold then the fire variable can be set to false and the timer cleared
                    if (fireDelta >= fireDelay)
                    {
                        //Reset fire and firetimer
                        fired = false;
                        //Fire delta
                        fireDelta = 0.0f;
                    }
                }
            }
            else
            {
                //Fire Delta
                fireDelta = 0.0f;
            }
        }
        /// <summary>
        /// The muzzle flash and projectiles are drawn after the sprite so they appear on top of it.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            //Draw the sprite
            #region Draw Sprite
            flyingRobot.Draw(gameTime, spriteBatch, worldPosition, SpriteEffects.None, 1.0f, 0);
            //Show muzzle flash for a bit
            if (flash == true)
            {
                //Muzzle flash
                spriteBatch.Draw(muzzleFlash, worldPosition + fireOffset, Color.White);
            }
            #endregion
            #region Drawing the projectiles
            //Draw all elements in projectiles
            for (int i = 0; i < listOfProjectiles.Count; i++)
            {
                //Draw the projectiles
                listOfProjectiles[i].Draw(gameTime, spriteBatch);
            }
            #endregion 
        }
        #endregion
    }
}
