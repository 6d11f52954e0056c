/*
 * Moves a robot toward the player, animates its swinging legs and arm and its bobbing body, and
 * blows it apart when it dies. Reset arms the enemy and must run before Update or Draw, because it
 * allocates the death velocities, starts the animations and restores the part offsets; the second
 * constructor does not call it. Each Update moves and animates a live enemy, recomputes the screen
 * position from the camera and scroll offsets, moves the hit boxes to match, and then advances the
 * death animation, which acts only once Alive is false. Draw places the parts with the same
 * facing-specific offsets as the hit boxes and stops drawing once DeathOver is set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AngryRobotRampage
{
    /// <summary>
    /// A robot that walks toward the player.
    /// </summary>
    class Enemy
    {
        #region Constants
        
        private const int scoreAmount = 100;
        private const int enemyDamage = 1;
        // animation variables
        private const float deathAnimationTime = 1000;
        /// <summary>
        /// The leg swings at 2 radians per second between +0.5 and -0.5, so one sweep across the
        /// full 1.0 radian range takes half a second; the arm constants below work the same way.
        /// </summary>
        private const float legRotationSpeed = 2;
        private const float legRotationAmount = .5f;
        private const float armRotationSpeed = 2;
        private const float armRotationAmount = .5f;        
        
        /// <summary>
        /// Health given to Reset by the first constructor; other callers of Reset pass their own
        /// value.
        /// </summary>
        private const float startingHealth = 100;      
        
        /// <summary>
        /// Reseeded on each Reset and used there to pick the starting walk speed and the idle bob
        /// phase.
        /// </summary>
        private Random rand;

        /// <summary>
        /// Seconds added to game time before the idle sine is taken, 50 to 99, so enemies seeded
        /// differently bob out of step.
        /// </summary>
        private int idlePhase;
        /// <summary>
        /// Seeded when death starts and used once to pick the five body part velocities.
        /// </summary>
        private Random randX, randY;
        private FaceDirection direction;

        /// <summary>
        /// Vertical bob of up to 2 pixels either way, added to the body, head, arm and hit boxes
        /// but not to the legs.
        /// </summary>
        private float idleOffset;

        /// <summary>
        /// Records that the part velocities were picked, so DeathAnimation chooses them only once
        /// per death; Reset clears it.
        /// </summary>
        private bool deathSet = false;    
        private Vector2[] bodyPartVelocity = null;
        /// <summary>
        /// Facing captured when the death velocities are picked; it decides which set of offsets
        /// the flying parts are moved in.
        /// </summary>
        private FaceDirection deathDirection;
        /// <summary>
        /// Milliseconds of death animation played so far; once past 1000, DeathOver turns true and
        /// Draw stops drawing the enemy.
        /// </summary>
        private float deathAnimationDelta = 0;
        private bool deathOver = false;

        #endregion

        #region Properties

        public int ScoreAmount
        {
            get { return scoreAmount; }
        }

        public int EnemyDamage 
        {
            get { return enemyDamage; }
        }

        public FaceDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public bool DeathOver
        {
            get { return deathOver; }
        }

        public float Health
        {
            get { return health; }
            set { health = value; }
        }

        public float StartingHealth
        {
            get { return startingHealth; }
        }


        #endregion

        #region Fields



        Texture2D box;

        /// <summary>
        /// Distance walked, relative to initialPosition; UpdateMovement adds or subtracts each
        /// frame's step here.
        /// </summary>
        Vector2 position;
        /// <summary>
        /// Screen position, initialPosition plus position plus the camera and scroll offsets,
        /// recomputed on every Update; the hit boxes and Draw are placed from it.
        /// </summary>
        Vector2 worldPosition;
        Vector2 initialPosition;
        /// <summary>
        /// X is the walk speed in pixels per second; UpdateMovement reads only X.
        /// </summary>
        Vector2 velocity;

        float health;

        /// <summary>
        /// Offsets from worldPosition for each part, FR for facing right and FL for facing left;
        /// DeathAnimation moves them and Reset puts back these starting values.
        /// </summary>
        Vector2 headOffset = Vector2.Zero;
        Vector2 leftLegOffsetFR = new Vector2(46, 138);
        Vector2 rightLegOffsetFR = new Vector2(30, 138);
        Vector2 armOffsetFR = new Vector2(32, 125);
        Vector2 bodyOffsetFR = new Vector2(18, 97);

        Vector2 leftLegOffsetFL = new Vector2(46, 138);
        Vector2 rightLegOffsetFL = new Vector2(30, 138);
        Vector2 armOffsetFL = new Vector2(44, 125);
        Vector2 bodyOffsetFL = new Vector2(18, 97);

        /// <summary>
        /// Offset of the 20 by 80 red-spot hit box for each facing.
        /// </summary>
        Vector2 spotOffsetFL = new Vector2(52,  30);
        Vector2 spotOffsetFR = new Vector2( 0 , 30);
        // Animations
        Vector2 armFaceRightOrigin = new Vector2(0, 6);
        /// <summary>
        /// Arm pivot for each facing: x of 0 and of 29 are the two ends of the 29-wide size given
        /// for the arm animation, so the flipped arm turns about the matching end.
        /// </summary>
        Vector2 armFaceLeftOrigin = new Vector2(29, 6);
        // Physics state
        bool alive;

        // Animations

        AnimationPlayer head, body, leg, arm;
        Animation headSprite, explodedHeadSprite, bodySprite, legSprite, armSprite;

        // gravity
        Vector2 gravity = new Vector2(0, .6f);

        /// <summary>
        /// Supplies the content manager that LoadContent reads, so it has to be set before
        /// LoadContent runs.
        /// </summary>
        Level level;

        /// <summary>
        /// Which side of the player the enemy is on this frame and on the previous one; a
        /// difference between them starts a turn.
        /// </summary>
        bool leftOfPlayer = true, wasLeftOfPlayer = true;
        /// <summary>
        /// Milliseconds the enemy stands still, legs settling, after switching sides and before it
        /// moves again.
        /// </summary>
        float turnDelay = 1000;
        
        /// <summary>
        /// True once stopLeg has brought the legs to rest; UpdateLeg clears it as soon as walking
        /// resumes.
        /// </summary>
        bool legSet = true;
        /// <summary>
        /// With -1, UpdateLeg raises legRotation, with 1 it lowers it; the sign flips at plus or
        /// minus legRotationAmount.
        /// </summary>
        int legRotationDirection = -1;
        float legRotation;

        int armRotationDirection = -1;
        float armRotation;
        /// <summary>
        /// Only its width and height are read, as the size of the red-spot hit box.
        /// </summary>
        Rectangle rectSpotSize = new Rectangle(0, 0, 20, 80);

        
        /// <summary>
        /// Width and height are set in LoadContent; UpdateBoundingInfo only moves X and Y.
        /// </summary>
        Rectangle boundingRectHead;
        Rectangle boundingRectBody;
        Rectangle boundingRectRedSpot;

        Color boundingRectangleColor;

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Vector2 WorldPosition
        {
            get { return worldPosition; }
            set { worldPosition = value; }
        }

        public Vector2 InitialPosition
        {
            get { return initialPosition; }
        }

        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public bool Alive
        {
            get { return alive; }
            set { alive = value; }
        }

        public Level Level
        {
            get { return level; }
        }

        public Rectangle BoundingRectangleHead
        {
            get { return boundingRectHead; }
            set { boundingRectHead = value; }
        }

        public Rectangle BoundingRectangleBody
        {
            get { return boundingRectBody; }
            set { boundingRectBody = value; }
        }
        public Rectangle BoundingRectRedSpot
        {
            get { return boundingRectRedSpot; }
            set { boundingRectRedSpot = value; }
        }

        public Color BoundingRectangleColor
        {
            get { return boundingRectangleColor; }
            set { boundingRectangleColor = value; }
        }
        #endregion
        /// <summary>
        /// Only ever compared by name in this class; the numeric values are not used in any
        /// arithmetic here.
        /// </summary>
        public enum FaceDirection
        {
            Right = -1,
            Left = 1,
        }
        /// <summary>
        /// Constructors
        /// </summary>
        public Enemy(Level level, Vector2 position, Vector2 initialPosition, FaceDirection direction)
        {
            // The level is assigned before LoadContent because every load goes through
            // Level.Content.
            this.level = level;
            LoadContent();

            Reset(position, initialPosition, direction, startingHealth);
        }
        /// <summary>
        /// Loads content without calling Reset, so the animations are not started and
        /// bodyPartVelocity is not allocated; Reset has to be called before this enemy is updated
        /// or drawn.
        /// </summary>
        public Enemy(Level level, bool deathOver)
        {
            this.level = level;
            this.deathOver = deathOver;
            LoadContent();
        }

        /// <summary>
        /// Loads the enemy sprites.
        /// </summary>
        public void LoadContent()
        {

            // Load animated textures.
            headSprite = new Animation(Level.Content.Load<Texture2D>("Textures/roboHead4"), 0.1f, true, new Point(72, 113));
            armSprite = new Animation(Level.Content.Load<Texture2D>("Textures/roboArm2"), 0.1f, true, new Point(29, 10));
            bodySprite = new Animation(Level.Content.Load<Texture2D>("Textures/roboBody2"), 0.1f, true, new Point(37, 51));
            legSprite = new Animation(Level.Content.Load<Texture2D>("Textures/roboLeg2"), 0.1f, true, new Point(13, 24));
            explodedHeadSprite = new Animation(Level.Content.Load<Texture2D>("Textures/explodedRoboHead4"), 0.1f, true, new Point(72, 113));
            box = Level.Content.Load<Texture2D>("Textures/projectile");

            // Set up the animation players
            head = new AnimationPlayer(new Vector2(0, 0));
            body = new AnimationPlayer(new Vector2(0, 0));
            // The arm player starts with the facing-right pivot; Draw overwrites Origin every
            // frame for the current facing.
            arm  = new AnimationPlayer(new Vector2(0, 6));

            leg = new AnimationPlayer(new Vector2(7, 0));

            
            // Only the sizes taken from the sprite frames matter here, since UpdateBoundingInfo
            // overwrites X and Y before the boxes are used.
            boundingRectHead = new Rectangle((int)position.X, (int)position.Y, headSprite.FrameWidth, headSprite.FrameHeight);
            boundingRectBody = new Rectangle(
                (int)position.X + (int)bodyOffsetFR.X, 
                (int)position.Y + (int)bodyOffsetFR.Y,
                bodySprite.FrameWidth, bodySprite.FrameHeight);

            boundingRectRedSpot = new Rectangle(0,0, rectSpotSize.Width, rectSpotSize.Height);
         }

        /// <summary>
        /// Resets the enemy to life.
        /// </summary>
        /// <param name="position">The position to come to life at.</param>
        public void Reset(Vector2 position, Vector2 initialPosition, FaceDirection direction, float health)
        {
            // worldPosition is set here without position; Update adds position back on the next
            // frame.
            this.position = position;
            this.initialPosition = initialPosition;
            worldPosition = initialPosition + GameInfo.CameraOffset;

            // The seed mixes total game time with GameInfo.TimeOffset, which each Reset bumps, so
            // enemies reset in the same millisecond still differ; e.g. two resets at 5000 ms seed
            // with 5000 plus k and 5000 plus k plus 1.
            rand = new Random((int)GameInfo.GetGameTime.TotalGameTime.TotalMilliseconds + (int)GameInfo.TimeOffset);
            GameInfo.TimeOffset += 1;
            // Walk speed of 50 to 99 pixels per second, before the per-frame growth in
            // UpdateMovement.
            velocity = new Vector2(rand.Next(50, 100), 0);
            idlePhase = rand.Next(50, 100);
            this.direction = direction;
            this.health = health;

            deathSet = false;
            deathOver = false;
            deathAnimationDelta = 0;
            turnDelta = 0;

            // Sized 5 to match the five body parts that fly apart in DeathAnimation.
            bodyPartVelocity = new Vector2[5];

            alive = true;

            turning = false;

            // An enemy placed facing right counts as left of the player, so the first
            // UpdateMovement starts no turn unless the player is on its other side.
            leftOfPlayer = direction == FaceDirection.Right;
            wasLeftOfPlayer = leftOfPlayer;

            legRotationDirection = -1;
            armRotationDirection = -1;
            boundingRectangleColor = Color.Red;
            headOffset = Vector2.Zero;
            // Puts back the part offsets that DeathAnimation scattered, so a reused enemy is whole
            // again.
            leftLegOffsetFR = new Vector2(46, 138);
            rightLegOffsetFR = new Vector2(30, 138);
            armOffsetFR = new Vector2(32, 125);
            bodyOffsetFR = new Vector2(18, 97);

            leftLegOffsetFL = new Vector2(46, 138);
            rightLegOffsetFL = new Vector2(30, 138);
            armOffsetFL = new Vector2(44, 125);
            bodyOffsetFL = new Vector2(18, 97);

            armFaceRightOrigin = new Vector2(0, 6);
            armFaceLeftOrigin = new Vector2(29, 6);

            // Restarts the normal head, since death swapped in the exploded head.
            head.PlayAnimation(headSprite);
            body.PlayAnimation(bodySprite);
            arm.PlayAnimation(armSprite);
            leg.PlayAnimation(legSprite);

            // Places the hit boxes at once, so collision checks before the next Update see the new
            // position.
            UpdateBoundingInfo();
        }       
        /// <summary>
        /// Moves the enemy toward the player and animates its sprites.
        /// </summary>
        public void Update(GameTime gameTime, Vector2 playerPosition, Rectangle playerRect)
        {
            // Dead enemies skip movement and animation but still follow the camera, keep their hit
            // boxes updated and run the death animation below.
            if (alive)
            {
                UpdateArm(gameTime);
                UpdateMovement(gameTime, ref playerPosition, ref playerRect);
                IdleAnimation(gameTime);
            }

            // Update Position based on camera change
            worldPosition = initialPosition + position + GameInfo.CameraOffset + GameInfo.ScrollOffset;
            
            // Update Bounding Box
            UpdateBoundingInfo();

            // Animates the death
            DeathAnimation(gameTime);
        }

        private void DeathAnimation(GameTime gameTime)
        {
            float timeDelta;
            // Frame time as a fraction of a second, e.g. 16 ms gives 0.016.
            timeDelta = gameTime.ElapsedGameTime.Milliseconds;
            // turn to seconds for animation delta.
            timeDelta /= deathAnimationTime;
            // Runs once per death: picks five velocities scaled by this frame's time, e.g. randomX
            // 200 and randomY -500 at 0.016 give 3.2 sideways and -8 upward pixels per frame,
            // after which they change only by gravity each frame.
            if (!alive && !deathSet)
            {
                // Seeded from the millisecond part of total game time, 0 to 999; randY is seeded
                // with randX's first value.
                randX = new Random(gameTime.TotalGameTime.Milliseconds);
                randY = new Random(randX.Next());
                for (int i = 0; i < 5; i++)
                {
                    float randomX = randX.Next(-300, 300);
                    float randomY = randY.Next(-600, 0);

                    bodyPartVelocity[i] = new Vector2(randomX * timeDelta, randomY * timeDelta);
                    deathDirection = direction;
                }
                deathSet = true;
            }
            // Also runs on the same frame deathSet became true, so the parts start moving at once.
            if (!alive && deathSet)
            {
                head.PlayAnimation(explodedHeadSprite);
                if (deathDirection == FaceDirection.Right)
                {
                    // Each part moves only while its Y offset is under its cutoff, 152 for the
                    // legs, 110 for the body, 150 for the arm and 50 for the head, and then stays
                    // where it crossed.
                    if (rightLegOffsetFR.Y < 152)
                    {
                        rightLegOffsetFR += bodyPartVelocity[0];
                    }
                    if (leftLegOffsetFR.Y < 152)
                    {
                        leftLegOffsetFR += bodyPartVelocity[1];
                    }
                    if (bodyOffsetFR.Y < 110)
                    {
                        bodyOffsetFR += bodyPartVelocity[2];
                    }
                    if (armOffsetFR.Y < 150)
                    {
                        armOffsetFR += bodyPartVelocity[3];
                    }
                    if (headOffset.Y < 50)
                    {
                        headOffset += bodyPartVelocity[4];
                    }
                    // Gravity adds 0.6 pixels per frame to each part's downward speed, so a part
                    // launched at -8 stops rising after about 14 frames.
                    for (int i = 0; i < 5; i++)
                    {
                        bodyPartVelocity[i] += gravity;
                    }

                    // Counts real milliseconds, so the one-second end does not depend on frame
                    // rate; parts may still be moving when it comes.
                    deathAnimationDelta += gameTime.ElapsedGameTime.Milliseconds;
                    if (deathAnimationDelta > deathAnimationTime)
                    {
                        deathOver = true;                        
                    }
                }
                else if (deathDirection == FaceDirection.Left)
                {
                    // The same steps as above, applied to the facing-left offsets.
                    if (rightLegOffsetFL.Y < 152)
                    {
                        rightLegOffsetFL += bodyPartVelocity[0];
                    }
                    if (leftLegOffsetFL.Y < 152)
                    {
                        leftLegOffsetFL += bodyPartVelocity[1];
                    }
                    if (bodyOffsetFL.Y < 110)
                    {
                        bodyOffsetFL += bodyPartVelocity[2];
                    }
                    if (armOffsetFL.Y < 150)
                    {
                        armOffsetFL += bodyPartVelocity[3];
                    }
                    if (headOffset.Y < 50)
                    {
                        headOffset += bodyPartVelocity[4];
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        bodyPartVelocity[i] += gravity;
                    }

                    deathAnimationDelta += gameTime.ElapsedGameTime.Milliseconds;
                    if (deathAnimationDelta > deathAnimationTime)
                    {
                        deathOver = true;
                    }
                }
            }
            
        }

        /// <summary>
        /// Puts the head, body and red-spot boxes at worldPosition plus the part offsets for the
        /// current facing and the idle bob; the head offset is shared by both facings. The head and
        /// body boxes read the live offsets, so they follow those parts while they fly apart.
        /// </summary>
        private void UpdateBoundingInfo()
        {
            if (direction == FaceDirection.Right)
            {
                boundingRectHead.X = (int)WorldPosition.X + (int)headOffset.X;
                boundingRectHead.Y = (int)WorldPosition.Y + (int)headOffset.Y + (int)idleOffset;
                boundingRectBody.X = (int)WorldPosition.X + (int)bodyOffsetFR.X;
                boundingRectBody.Y = (int)WorldPosition.Y + (int)bodyOffsetFR.Y + (int)idleOffset;
                boundingRectRedSpot.X = (int)worldPosition.X + (int)spotOffsetFR.X;
                boundingRectRedSpot.Y = (int)worldPosition.Y + (int)spotOffsetFR.Y + (int)idleOffset;
            }
            else if (direction == FaceDirection.Left)
            {
                boundingRectHead.X = (int)WorldPosition.X + (int)headOffset.X;
                boundingRectHead.Y = (int)WorldPosition.Y + (int)headOffset.Y + (int)idleOffset;
                boundingRectBody.X = (int)WorldPosition.X + (int)bodyOffsetFL.X;
                boundingRectBody.Y = (int)WorldPosition.Y + (int)bodyOffsetFL.Y + (int)idleOffset;
                boundingRectRedSpot.X = (int)worldPosition.X + (int)spotOffsetFL.X;
                boundingRectRedSpot.Y = (int)worldPosition.Y + (int)spotOffsetFL.Y + (int)idleOffset;
            }
        }

        
        /// <summary>
        /// turning holds the enemy still for turnDelay after it changes sides; turnDelta counts the
        /// milliseconds of that pause.
        /// </summary>
        bool turning = false;
        float turnDelta =0;
        private void UpdateMovement(GameTime gameTime, ref Vector2 playerPosition, ref Rectangle playerRect)
        {
            // Position without camera offsets; this is what gets compared with playerPosition.
            Vector2 newWorldPosition = initialPosition + position;
            float timeDelta;
            // Speed grows by 0.01 pixels per second on every frame, so at 60 frames per second it
            // rises by 0.6 each second.
            velocity.X += .01f;
            
            // Calculates New Elapsed time in Ms
            timeDelta = gameTime.ElapsedGameTime.Milliseconds;
            // turn to seconds for animation delta.
            timeDelta /= deathAnimationTime;
            

            // Step for this frame, e.g. speed 80 over 16 ms moves 1.28 pixels.
            Vector2 newVelocity = velocity * (timeDelta);
            if (!turning)
            {
                wasLeftOfPlayer = leftOfPlayer;
                // Walks right while its x plus the head box width is at or left of the player's x
                // plus half its width, and left while its x is past that point; between the two it
                // stands still and keeps its facing.
                if (newWorldPosition.X + BoundingRectangleHead.Width <= playerPosition.X + playerRect.Width / 2)
                {
                    // Facing follows the side only on a frame where the side did not just change.
                    // E.g. an enemy that was left of the player and is now right of it steps left
                    // once while still facing right, waits 1000 ms, and faces left on the next
                    // frame.
                    if (leftOfPlayer)
                        direction = FaceDirection.Right;
                
                    leftOfPlayer = true;
                    position += newVelocity;              
                     UpdateLeg(gameTime);
                }
                else if (newWorldPosition.X > playerPosition.X + playerRect.Width / 2)
                {
                    if (!leftOfPlayer)
                    {
                        direction = FaceDirection.Left;
                    }
                    leftOfPlayer = false;
                    position -= newVelocity;
                     UpdateLeg(gameTime);
                }
                // Starts the turn pause; direction still holds the old facing until the pause
                // ends.
                if (leftOfPlayer != wasLeftOfPlayer)
                {
                    turning = true;
                }
            }

            else if (turning)
            {
                // While turning the enemy stays in place and the legs ease back to straight.
                stopLeg();
                turnDelta += gameTime.ElapsedGameTime.Milliseconds;
                // After 1000 ms the pause ends and turnDelta is cleared, so the next turn counts
                // from zero.
                if (turnDelta > turnDelay)
                {
                    turning = false;
                    turnDelta = 0;
                }
            }
        }
        private void IdleAnimation(GameTime gameTime)
        {
            float timer = (float)gameTime.TotalGameTime.TotalSeconds;
            timer += idlePhase;
            // Bobs 2 pixels either way with a period of 2π/5, about 1.26 seconds; idlePhase shifts
            // the wave for each enemy.
            idleOffset = (float)Math.Sin(timer * 5) * 2.0f;
        }

        private void stopLeg()
        {
            if (!legSet)
            {
                // Eases the leg angle back to zero, 0.4 per frame from above and 0.2 from below,
                // clamping at zero; e.g. 0.5 goes to 0.1 and then 0. At rest it sets legSet and
                // puts the swing direction back to -1, so the next walk starts the same way.
                if (legRotation >= 0)
                {
                    legRotation -= 0.4f;
                    if (legRotation < 0)
                    {
                        legRotation = 0;
                        legRotationDirection = -1;
                        legSet = true;
                    }
                }
                else if (legRotation <= 0)
                {
                    legRotation += 0.2f;
                    if (legRotation > 0)
                    {
                        legRotation = 0;
                        legRotationDirection = -1;
                        legSet = true;
                    }
                }
                
            }
        }
        
        private void UpdateLeg(GameTime gameTime)
        {
            legSet = false;
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // With direction -1 the subtraction raises the angle by 2 radians per second; at +0.5
            // the direction flips to 1 and it falls to -0.5, so a full back-and-forth takes about
            // one second.
            float delta = legRotationSpeed* legRotationDirection * time;
            legRotation -= delta;
            if (legRotation >= legRotationAmount)
            {
                legRotationDirection = 1;
            }
            else if (legRotation <= -legRotationAmount)
            {
                legRotationDirection = -1;
            }
        }

        private void UpdateArm(GameTime gameTime)
        {
            // Calculate Rotation
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The same swing as the legs, driven by the arm constants; it runs on every frame the
            // enemy is alive, even while turning.
            float delta = armRotationSpeed * armRotationDirection * time;
            armRotation -= delta;
            if (armRotation >= armRotationAmount)
            {
                armRotationDirection = 1;
            }
            else if (armRotation <= -armRotationAmount)
            {
                armRotationDirection = -1;
            }
        }

        /// <summary>
        /// Draws the animated Enemy.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The legs stay at worldPosition while body, head and arm take the idle bob, so the
            // upper body moves over still legs.
            Vector2 legPosition = worldPosition;
            Vector2 bodyPosition = worldPosition + new Vector2(0, idleOffset);
            // Draw that sprite
            if (!deathOver)
            {
                // The two legs get opposite angles so they swing apart; each facing draws a
                // different leg before the body.
                if (direction == FaceDirection.Right)
                {
                    arm.Origin = armFaceRightOrigin;
                    leg.Draw(gameTime, spriteBatch, legPosition + leftLegOffsetFR, SpriteEffects.None, 1f, legRotation);
                    body.Draw(gameTime, spriteBatch, bodyPosition + bodyOffsetFR, SpriteEffects.None, 1f, 0.0f);
                    leg.Draw(gameTime, spriteBatch, legPosition + rightLegOffsetFR, SpriteEffects.None, 1f, -legRotation);
                    head.Draw(gameTime, spriteBatch, bodyPosition + headOffset, SpriteEffects.None, 1f, 0.0f);
                    arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR, SpriteEffects.None, 1f, armRotation);
                }
                else if (direction == FaceDirection.Left)
                {
                    // Flip the sprite to face the way we are moving.
                    arm.Origin = armFaceLeftOrigin;
                    leg.Draw(gameTime, spriteBatch, legPosition + rightLegOffsetFL, SpriteEffects.FlipHorizontally, 1f, -legRotation);
                    body.Draw(gameTime, spriteBatch, bodyPosition + bodyOffsetFL, SpriteEffects.FlipHorizontally, 1f, 0.0f);
                    leg.Draw(gameTime, spriteBatch, legPosition + leftLegOffsetFL, SpriteEffects.FlipHorizontally, 1f, legRotation);
                    head.Draw(gameTime, spriteBatch, bodyPosition+ headOffset, SpriteEffects.FlipHorizontally, 1f, 0.0f);
                    arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFL, SpriteEffects.FlipHorizontally, 1f, armRotation);
                }
            }
        }

    }
}
