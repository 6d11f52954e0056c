/*
 * Runs one robot player character in a side-scrolling shooter. Update polls input, integrates
 * movement physics, and advances the timers for shooting, muzzle flash, hurt shouts and death; it
 * also recomputes the collision rectangles and the aimed gun tip. Draw renders the body parts plus
 * every live projectile and grenade. GetInput turns gamepad and keyboard input into movement, jump
 * intent, shots, grenade charge and weapon changes, and ApplyPhysics then consumes that intent
 * through DoJump and HandleCollisions. UpdateArm derives gunPosition, where shots and grenades
 * spawn, from the right stick after GetInput has run, so a shot fired this frame uses last frame's
 * aim. Health, ammo, grenades, movement and ground state are copied into the static GameInfo,
 * whose scroll and camera offsets turn level positions into world positions.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace AngryRobotRampage
{
    /// <summary>
    /// Keeps all per-player state in mutable fields that Update, GetInput, ApplyPhysics and Draw
    /// read and write within a frame, so the call order inside Update matters; public properties
    /// let other code read or overwrite position, health, ammo and the collision flags.
    /// </summary>
    class Player
    {
        /// <summary>
        /// ApplyPhysics sets the facing from the sign of horizontal velocity. Almost every drawing
        /// and aiming branch then chooses its right-facing or left-facing offsets, origins and
        /// sprite flips from it.
        /// </summary>
        public enum FaceDirection
        {
            Left = -1,
            Right = 1,
        }

        /// <summary>
        /// The declaration order is relied on: GetInput cycles weapons with enum arithmetic. D-pad
        /// right goes Pistol, Assault, Shotgun and wraps to Pistol; D-pad left runs the other way
        /// and wraps from Pistol to Shotgun.
        /// </summary>
        public enum GunState
        {
            Pistol,
            Assault,
            Shotgun

        }

        /// <summary>
        /// Idle is set by Reset, stopLeg and HandleCollisions, and Jumping by DoJump; Update
        /// replays the idle clips every frame that the state is Idle.
        /// </summary>
        public enum State
        {
            Idle,
            Shooting,
            Running,
            RecievingDamage,
            Jumping
        }


        private GunState gunState;
        public GunState GetGunState
        {
            get { return gunState; }
            set { gunState = value; }
        }

        /// <summary>
        /// Damage handed to each Projectile. A shotgun blast spawns three projectiles at 35 each,
        /// so one blast can deal up to 105, against 40 for a pistol shot and 15 for an assault
        /// shot.
        /// </summary>
        private const int pistolDamage = 40;
        private const int assaultDamage = 15;
        private const int shotgunDamage = 35;

        //player info
        private bool hasScreamed;
        /// <summary>
        /// Starting stock that Reset copies into the live counters below. Ammo drops by one per
        /// pistol or assault shot and by one per shotgun blast, not per pellet.
        /// </summary>
        private const int pistolAmmo = 20;
        private const int assaultAmmo = 50;
        private const int shotgunAmmo = 10;
        private const int grenade = 3;
        /// <summary>
        /// Reset restores health to this value; Update treats any health at or below zero as death.
        /// </summary>
        private const float maxHealth = 200;

        //gun stuffs
        private float assaultTimer;
        /// <summary>
        /// Minimum milliseconds between automatic shots while the trigger stays held. assaultTimer
        /// gains the elapsed milliseconds every frame in GetInput and is zeroed on each shot, which
        /// limits held fire to about ten shots a second.
        /// </summary>
        private float assaultDelay = 100;
        /// <summary>
        /// Milliseconds since the last shotgun blast. Only a fresh trigger press made after more
        /// than shotgunDelay (one second) fires again.
        /// </summary>
        private float shotgunTimer;
        private float shotgunDelay = 1000;
        /// <summary>
        /// Set by every fire attempt, even on an empty gun, and by a grenade throw; while it is
        /// true, Update shows the shooting head.
        /// </summary>
        private bool shooting;
        private float shootingDelta;
        /// <summary>
        /// How long, in milliseconds, the shooting head stays up after the last shot before Update
        /// clears the shooting flag.
        /// </summary>
        private float shootingDelay = 500;
        /// <summary>
        /// True for flashDelay milliseconds after a shot that actually had ammo. Draw shows the
        /// muzzle flash while it is set, and Update requests full rumble.
        /// </summary>
        private bool flash;
        private float flashDelta;
        private float flashDelay = 100;
        /// <summary>
        /// True while the left trigger is held. It blocks pistol and assault fire, and it makes
        /// UpdateArm point the arm opposite to the stick aim.
        /// </summary>
        private bool throwingGrenade;
        /// <summary>
        /// Grenade throw strength. It grows by 0.2 each frame the left trigger is held and is
        /// pinned to 2.4 once it reaches that. It starts at 0 and is set to 1 after every throw, so
        /// only the first throw charges from zero.
        /// </summary>
        private float power;

        //shout stuffs
        private float shoutDelta;
        /// <summary>
        /// Milliseconds between repeated ouch sounds while the player stays in contact with
        /// something.
        /// </summary>
        private float shoutDelay = 300;
        /// <summary>
        /// While true, Update shows the damage head until headShoutTimer passes headShoutDelay.
        /// </summary>
        private bool shouting;
        private float headShoutTimer;
        /// <summary>
        /// How long, in milliseconds, the damage head shows after each ouch.
        /// </summary>
        private float headShoutDelay = 150;

        /// <summary>
        /// Written through the Colliding property. While it or projectileColliding is true, Update
        /// rumbles the pad and repeats the ouch shout.
        /// </summary>
        private bool colliding;
        public bool Colliding
        {
            get { return colliding; }
            set { colliding = value; }
        }
        /// <summary>
        /// Unlike colliding, Update clears this flag itself once a hurt-face shout has run its
        /// course.
        /// </summary>
        private bool projectileColliding;
        public bool ProjectileColliding
        {
            get { return projectileColliding; }
            set { projectileColliding = value; }
        }
        private FaceDirection direction;

        public FaceDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// Pixel offsets from the draw position to each body part while facing right. Draw uses the
        /// leg, body and eye values, and bodyOffsetFR also places the body collision rectangle.
        /// </summary>
        private  Vector2 leftLegOffsetFR = new Vector2(68, 150);
        private Vector2 rightLegOffsetFR = new Vector2(55, 150);

        private Vector2 bodyOffsetFR = new Vector2(42, 115);
        private Vector2 armOffsetFR = new Vector2(50, 128);
        private Vector2 rightEyeOffsetFR = new Vector2(66, 75);
        private Vector2 leftEyeOffsetFR = new Vector2(83, 75);

        /// <summary>
        /// The same offsets for facing left. Those sprites are drawn flipped horizontally, so the
        /// left and right parts trade places.
        /// </summary>
        private Vector2 leftLegOffsetFL = new Vector2(46, 150);
        private Vector2 rightLegOffsetFL = new Vector2(33, 150);
        private Vector2 bodyOffsetFL = new Vector2(24, 115);
        private Vector2 armOffsetFL = new Vector2(50, 130);
        private Vector2 rightEyeOffsetFL = new Vector2(33, 75);
        private Vector2 leftEyeOffsetFL = new Vector2(16, 75);
      

        /// <summary>
        /// Extra shift applied to the head only when it is drawn flipped to face left.
        /// </summary>
        private Vector2 headFaceLeftOffset = new Vector2(5, 0);
        /// <summary>
        /// Assigned to arm.Origin in Draw whenever the regular (non-palm) arm sprite is shown.
        /// There is one pair per gun, one value for each facing.
        /// </summary>
        private Vector2 armPistolFaceRightOrigin =  new Vector2(0, 7);
        private Vector2 armPistolFaceLeftOrigin = new Vector2(40,7);
        private Vector2 armAssaultFaceRightOrigin = new Vector2(0, 16);
        private Vector2 armAssaultFaceLeftOrigin = new Vector2(52, 16);
        private Vector2 armShotgunFaceRightOrigin = new Vector2(0, 11);
        private Vector2 armShotgunFaceLeftOrigin = new Vector2(58, 11);

        /// <summary>
        /// Public field with an extra read-only getState; HandleCollisions, DoJump and stopLeg all
        /// write it during physics.
        /// </summary>
        public State state;
        public State getState
        {
            get { return state; }
        }

        /// <summary>
        /// Level-space tip of the current gun, recomputed by UpdateArm each frame. Shots add the
        /// scroll and camera offsets to it, while grenades spawn at it unchanged.
        /// </summary>
        Vector2 gunPosition = new Vector2();

        /// <summary>
        /// UpdateLeg flips legRotationDirection between -1 and 1 at about ±1.2 radians. legSet is
        /// false while a stride is in progress, and stopLeg sets it back once the legs return to
        /// zero.
        /// </summary>
        float legRotationDirection = -1.0f;
        float legRotationSpeed = 0.18f;
        bool legSet = true;


        //rotations
        private Vector2 eyePosition;
        /// <summary>
        /// Aim-derived angles in radians. Each is measured from the +X axis, with positive values
        /// turning clockwise on screen.
        /// </summary>
        private float eyeRotation;
        /// <summary>
        /// Normalized right-stick aim; when the stick is centered it falls back to the facing
        /// direction. Fire, FireAssault, FireShotgun and ThrowGrenade all read the value left here
        /// by the previous frame's UpdateArm and UpdateEyes.
        /// </summary>
        private Vector2 ArmVector;
        /// <summary>
        /// Dot product of +X with the aim, which is the aim's x component, or its negation while a
        /// grenade is charging. Draw uses its sign to choose between the regular and palm arm
        /// sprites.
        /// </summary>
        private float armDotProduct;
        private float eyeDotProduct;
        /// <summary>
        /// Stride angle applied to one leg and negated for the other. HandleCollisions forces it to
        /// -1.5 in the air and to 0 on landing.
        /// </summary>
        private float legRotation;
        private float armRotation;

        /// <summary>
        /// Vertical bob of the upper body, in pixels. IdleAnimation keeps it within ±2.
        /// </summary>
        private float idleOffset;
        /// <summary>
        /// Set in Draw to the scroll offset plus the bob and read by UpdateArm and UpdateEyes in
        /// the next Update, so it is one frame behind.
        /// </summary>
        private Vector2 offsetPosition;
        /// <summary>
        /// Y at or below which HandleCollisions counts the player as standing. Reset takes it from
        /// Position.Y right after zeroing Position, so it is 0, and upward motion is negative Y.
        /// </summary>
        private float ground;

        SpriteFont font;

        /// <summary>
        /// Each AnimationPlayer draws one body part and is switched between clips with
        /// PlayAnimation. The leg and eye players are each drawn twice per frame, once per leg and
        /// once per eye.
        /// </summary>
        AnimationPlayer head;
        Animation headJump;
        Animation headDamageSprite;
        Animation headSprite;
        Animation headShootSprite;

        AnimationPlayer eyes;
        Animation eyeSprite;

        AnimationPlayer body;
        Animation bodySprite;

        AnimationPlayer leg;
        Animation legSprite;

        AnimationPlayer arm;
        /// <summary>
        /// Each gun has a regular arm clip and a palm clip. Draw picks the palm clip, flipped
        /// vertically, when the aim points behind the facing direction.
        /// </summary>
        Animation armSprite;
        Animation armPalmSprite;

        Animation armAssaultSprite;
        Animation armAssaultPalmSprite;

        Animation armShotgunSprite;
        Animation armShotgunPalmSprite;

        /// <summary>
        /// Drawn only once alive is false, rotated by deathRotation.
        /// </summary>
        AnimationPlayer death;
        Animation deathSprite;
        Vector2 deathAnimationPoint = new Vector2(-50,-150);
        
        
        /// <summary>
        /// Passed by ref into every Projectile, so all shots share this one loaded texture.
        /// </summary>
        Texture2D projectile;
        /// <summary>
        /// Every shot fired since the last Reset. Update and Draw walk this list, but entries are
        /// not removed here, unlike listOfGrenades.
        /// </summary>
        public List<Projectile> listOfProjectiles;

        Texture2D muzzleFlash;
        Vector2 muzzleFlashPosition;

        /// <summary>
        /// Thrown grenades. Update removes each one as soon as it reports Finished.
        /// </summary>
        public List<Grenade> listOfGrenades;
        public List<Projectile> Projectiles
        {
            get { return listOfProjectiles; }
        }

        public List<Grenade> Grenades
        {
            get { return listOfGrenades; }
        }

        /// <summary>
        /// Live pistol ammo. Whichever counter matches gunState is copied to GameInfo.AmmoCount
        /// each frame.
        /// </summary>
        private int pistolAmmoCount;
        public int PistolAmmoCount
        {
            get { return pistolAmmoCount; }
            set { pistolAmmoCount = value;  }
        }

        private int assaultAmmoCount;
        public int AssaultAmmoCount
        {
            get { return assaultAmmoCount; }
            set { assaultAmmoCount = value; }
        }

        private int shotgunAmmoCount;
        public int ShotgunAmmoCount
        {
            get { return shotgunAmmoCount; }
            set { shotgunAmmoCount = value; }
        }
        /// <summary>
        /// Remaining grenades. ThrowGrenade decrements it and publishes it to
        /// GameInfo.GrenadeCount.
        /// </summary>
        private int grenadeCount;
        public int GrenadeCount
        {
            get { return grenadeCount; }
            set { grenadeCount = value; }
        }

        /// <summary>
        /// Lowered by other code through the setter. Update copies it to GameInfo every frame and
        /// runs the death logic whenever it is zero or less.
        /// </summary>
        private float health;
        public float Health
        {
            get { return health; }
            set { health = value; }
        }
        private bool recievingDamage;

        public bool RecievingDamage
        {
            get { return recievingDamage; }
            set { recievingDamage = value; }
        }
        

        /// <summary>
        /// Tilt of the death sprite. It moves 0.01 radians per frame toward -π/2 when facing right
        /// or +π/2 when facing left, reaching the limit after about 157 frames.
        /// </summary>
        private float deathRotation;
        /// <summary>
        /// Cleared once health reaches zero. After that Update stops reading input and running
        /// physics, so the body stays where it fell.
        /// </summary>
        private bool alive;
        public bool Alive
        {
            get { return alive; }
        }




        /// <summary>
        /// Pad state from the previous frame, used to detect fresh presses. GetInput re-polls it
        /// after shots and grenade actions and again unconditionally at its end.
        /// </summary>
        GamePadState prevGamePadState;
        GamePadState gamePadState; 

        /// <summary>
        /// Offset from initialPosition produced by physics. Reset sets it to zero, so
        /// initialPosition + position is the level-space location used for aiming.
        /// </summary>
        private Vector2 position;
	    /// <summary>
	    /// Position before this frame's move. ApplyPhysics compares against it to zero any velocity
	    /// that produced no whole-pixel change.
	    /// </summary>
	    private Vector2 previousPosition;

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// screen position
        /// </summary>
	    private Vector2 screenPositionOffset;
        /// <summary>
        /// Reset sets it to the spawn point.
        /// </summary>
        public Vector2 ScreenPositionOffset
        {
            get { return screenPositionOffset; }
            set { screenPositionOffset = value; }
        }

        /// <summary>
        /// Spawn point given to the constructor or Reset; every level and world position is built
        /// on top of it.
        /// </summary>
        Vector2 initialPosition;

        public Vector2 InitialPosition
        {
            get { return initialPosition; }
            set { initialPosition = value; }
        }

        /// <summary>
        /// world position
        /// </summary>
        private Vector2 worldPosition;

        /// <summary>
        /// Recomputed in Update as initialPosition + position + GameInfo camera and scroll offsets;
        /// both collision rectangles are placed from it.
        /// </summary>
        public Vector2 WorldPosition
        {
            get { return worldPosition; }
            set { worldPosition = value; }
        }


	    /// <summary>
	    /// Pixels per second. ApplyPhysics integrates it using the frame's elapsed seconds.
	    /// </summary>
	    private Vector2 velocity;
        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        /// <summary>
        /// Supplies the content manager in LoadContent and is handed to each new Grenade.
        /// </summary>
        private Level level;
        public Level Level
        {
            get { return level; }
        }
       
        /// <summary>
        /// Sized from the head frame in LoadContent and moved to worldPosition every Update.
        /// </summary>
        Rectangle boundingRectHead;

        public Rectangle BoundingRectangleHead
        {
            get { return boundingRectHead; }
            set { boundingRectHead = value; }
        }

        /// <summary>
        /// Sized from the body frame and moved every Update to worldPosition plus the body offset
        /// for the current facing.
        /// </summary>
        Rectangle boundingRectBody;

        public Rectangle BoundingRectangleBody
        {
            get { return boundingRectBody; }
            set { boundingRectBody = value; }
        }

        /// <summary>
        /// Reset sets this to red.
        /// </summary>
        Color boundingRectangleColor;

        public Color BoundingRectangleColor
        {
            get { return boundingRectangleColor; }
            set { boundingRectangleColor = value; }
        }


        /// <summary>
        /// The stick value is used as read, and pad button A is the jump button.
        /// </summary>
        private const float MoveStickScale = 1.0f;
        private const Buttons JumpButton = Buttons.A;

        /// <summary>
        /// Fraction of horizontal speed kept each frame on the ground. At 60 fps full input adds
        /// about 233 px/s per frame, so speed settles where v = 0.58(v + 233), near 322 px/s. The
        /// air factor of 0.65 gives about 433 px/s. Drag is applied per frame, so these figures
        /// depend on frame rate.
        /// </summary>
        private float groundDragFactor = 0.58f;
        public float GroundDragFactor
        {
            get { return groundDragFactor; }
            set { groundDragFactor = value; }
        }
        /// <summary>
        /// MaxMoveSpeed clamps horizontal speed after drag. With the drag factors above, full input
        /// stays far below it.
        /// </summary>
        private const float MoveAcceleration = 14000.0f;
        private const float MaxMoveSpeed = 2000.0f;
        private const float AirDragFactor = 0.65f;

        /// <summary>
        /// isJumping is this frame's jump input and is cleared at the end of Update. wasJumping
        /// holds last frame's value, so a button still held after landing cannot start a new jump
        /// until it is released. jumpTime counts seconds into the current ascent.
        /// </summary>
        private bool isJumping;
        private bool wasJumping;
        private float jumpTime;

        /// <summary>
        /// The ascent lasts up to 0.35 s. JumpLaunchVelocity is the upward speed at its start, and
        /// JumpControlPower shapes how fast that speed decays toward zero.
        /// </summary>
        private const float MaxJumpTime = 0.35f;
        private const float JumpLaunchVelocity = -5200.0f;
        private const float GravityAcceleration = 3500.0f;
        /// <summary>
        /// Gravity is applied first, and the result is clamped to ±600 before DoJump runs. DoJump
        /// then overrides the value during the ascent, so launch speeds can exceed this limit.
        /// </summary>
        private const float MaxFallSpeed = 600.0f;
        private const float JumpControlPower = 0.14f;
        private bool isOnGround;
        public bool IsOnGround
        {
            get { return isOnGround; }
        }

        /// <summary>
        /// Horizontal intent for this frame. GetInput leaves it at -1, 0 or 1, and Update resets it
        /// to 0 at the end of every frame.
        /// </summary>
        float movement;

        /// <summary>
        /// create a new player
        /// </summary>
        public Player(Level level, Vector2 initialPosition)
        {
            this.level = level;

            // Must come before Reset, which starts clips on the AnimationPlayers created in
            // LoadContent.
            LoadContent();

            Reset(initialPosition);
        }

        /// <summary>
        /// loads the content for the player
        /// </summary>
        public void LoadContent()
        {
            headSprite = new Animation(Level.Content.Load<Texture2D>("Textures/head2"), 0.1f, true, new Point(95, 121));
            headJump = new Animation(Level.Content.Load<Texture2D>("Textures/headJump"), 0.1f, false, new Point(95, 121));
            headDamageSprite = new Animation(Level.Content.Load<Texture2D>("Textures/headMouth2"), 0.1f, true, new Point(95, 121));
            headShootSprite = new Animation(level.Content.Load<Texture2D>("Textures/headShoot2"), 0.1f, true, new Point(95, 121));

            eyeSprite = new Animation(Level.Content.Load<Texture2D>("Textures/eye"), 0.1f, true, new Point(20, 20));

            bodySprite = new Animation(Level.Content.Load<Texture2D>("Textures/body4"), 0.1f, true, new Point(35, 42));

            legSprite = new Animation(Level.Content.Load<Texture2D>("Textures/leg4"), 0.1f, true, new Point(14,19));

            armSprite = new Animation(Level.Content.Load<Texture2D>("Textures/arm2"), 0.1f, true, new Point(40,14));
            armPalmSprite = new Animation(Level.Content.Load<Texture2D>("Textures/arm2palm"), 0.1f, true, new Point(38, 14));
            
            armAssaultSprite = new Animation(Level.Content.Load<Texture2D>("Textures/armAssault"), 0.1f, true, new Point(52, 21));
            armAssaultPalmSprite = new Animation(Level.Content.Load<Texture2D>("Textures/armAssaultPalm"), 0.1f, true, new Point(50, 21));

            armShotgunSprite = new Animation(Level.Content.Load<Texture2D>("Textures/armShotgun"), 0.1f, true, new Point(61, 15));
            armShotgunPalmSprite = new Animation(Level.Content.Load<Texture2D>("Textures/armPalmShotgun"), 0.1f, true, new Point(58, 15));

            deathSprite = new Animation(Level.Content.Load<Texture2D>("Textures/deathAnimation2"), 0.1f, true, new Point(94, 169));

            muzzleFlash = level.Content.Load<Texture2D>("Textures/muzzleFlash");
            
            // Players are created after their clips. The vectors passed here differ per part, with
            // (0, 0) for the head, body and arm and non-zero values for the eyes, legs and death
            // sprite.
            head = new AnimationPlayer(new Vector2(0, 0));
            eyes = new AnimationPlayer(new Vector2(10, 10));
            body = new AnimationPlayer(new Vector2(0, 0));
            leg = new AnimationPlayer(new Vector2(7, 0));
            arm = new AnimationPlayer(new Vector2(0,0));
            death = new AnimationPlayer(new Vector2(49, 169));

            projectile = Level.Content.Load<Texture2D>("Textures/projectile");
            font = level.Content.Load<SpriteFont>("Fonts/font");

            // position is still zero at this point, so only the rectangles' sizes matter here;
            // Update moves them to worldPosition every frame.
            boundingRectHead = new Rectangle((int)position.X, (int)position.Y, headSprite.FrameWidth, headSprite.FrameHeight);

            boundingRectBody = new Rectangle((int)position.X + (int)bodyOffsetFR.X, (int)position.Y + (int)bodyOffsetFR.Y,
                                      bodySprite.FrameWidth, bodySprite.FrameHeight);
        }

        /// <summary>
        /// resets the player
        /// </summary>
        public void Reset(Vector2 initialPosition)
        {
            // Physics position restarts at zero; the spawn point is held in initialPosition
            // instead.
            position = Vector2.Zero;
            this.initialPosition = initialPosition;
            screenPositionOffset = initialPosition;
            Velocity = Vector2.Zero;
            direction = FaceDirection.Right;
            gunState = GunState.Pistol;
            // New lists drop any projectiles and grenades left over from a previous life.
            listOfProjectiles = new List<Projectile>();
            listOfGrenades = new List<Grenade>();

            muzzleFlashPosition = Vector2.Zero;

            eyeRotation = 0.0f;
            armRotation = 0.0f;
            deathRotation = 0.0f;

            // Position.Y was zeroed just above, so the standing height is 0 and HandleCollisions
            // treats any Y of 0 or more as ground.
            ground = Position.Y;

            alive = true;
            // GameInfo mirrors alive, health, ammo and grenades so other code can read them
            // without a Player reference.
            GameInfo.Alive = alive;

            state = State.Idle;

            boundingRectangleColor = Color.Red;
            health = maxHealth;
            GameInfo.Health = health;

            pistolAmmoCount = pistolAmmo;
            assaultAmmoCount = assaultAmmo;
            shotgunAmmoCount = shotgunAmmo;

            // Only the pistol count is published, which matches the pistol that was just selected.
            GameInfo.AmmoCount = pistolAmmoCount;
            grenadeCount = grenade;
            GameInfo.GrenadeCount = grenadeCount;

            hasScreamed = false;
            shoutDelta = 0;

            head.PlayAnimation(headSprite);
            eyes.PlayAnimation(eyeSprite);
            body.PlayAnimation(bodySprite);
            leg.PlayAnimation(legSprite);
            arm.PlayAnimation(armSprite);

            // With scroll and camera offsets at zero, world position equals level position right
            // after a reset.
            GameInfo.ScrollOffset = new Vector2(0.0f, 0.0f);
            GameInfo.CameraOffset = new Vector2(0.0f, 0.0f);
        }
        
        /// <summary>
        /// Updates the player
        /// </summary>
        public void Update(GameTime gameTime)
        {
            //if the player is not moving play an idle animation
            if (state == State.Idle)
            {
                // Restarts the idle clips on every idle frame. The shooting, damage and airborne
                // checks later in the frame can still swap the head clip.
                head.PlayAnimation(headSprite);
                eyes.PlayAnimation(eyeSprite);
                body.PlayAnimation(bodySprite);
                leg.PlayAnimation(legSprite);
                arm.PlayAnimation(armSprite);
            }

            // A live player reads input, moves and bobs. A dead one only tilts the death sprite
            // toward lying flat.
            if (alive)
            {
                GetInput(gameTime);
                ApplyPhysics(gameTime);
                IdleAnimation(gameTime);
            } else
            {
                // Steps 0.01 radians per frame until the angle passes -π/2 when facing right or
                // +π/2 when facing left; it can overshoot the limit by less than one step.
                if(direction == FaceDirection.Right)
                {
                    if(deathRotation > -MathHelper.PiOver2)
                        deathRotation -= 0.01f;
                    
                } else if(direction == FaceDirection.Left)
                {
                    if (deathRotation < MathHelper.PiOver2)
                        deathRotation += 0.01f;

                }
            }

            // World position is level position shifted by the current camera and scroll offsets,
            // the same sum used to place projectiles.
            worldPosition = initialPosition + Position + GameInfo.CameraOffset + GameInfo.ScrollOffset;

            // The head rectangle is anchored at the world position itself.
            boundingRectHead.X = (int)worldPosition.X ;
            boundingRectHead.Y = (int)worldPosition.Y ;

            // The body offset depends on facing, so the body rectangle moves sideways when the
            // player turns.
            if (direction == FaceDirection.Right)
            {
                boundingRectBody.X = (int)worldPosition.X + (int)bodyOffsetFR.X;
                boundingRectBody.Y = (int)worldPosition.Y + (int)bodyOffsetFR.Y;
            }
            else
            {
                boundingRectBody.X = (int)worldPosition.X + (int)bodyOffsetFL.X;
                boundingRectBody.Y = (int)worldPosition.Y + (int)bodyOffsetFL.Y;


            }

            //update the bullets
            for (int i = 0; i < listOfProjectiles.Count; i++)
            {
                // Projectiles are advanced for both live and dead players.
                listOfProjectiles[i].Update(gameTime);
            }
            //update the grenades
            for (int i = 0; i < listOfGrenades.Count; i++)
            {
                // Decrementing i after RemoveAt keeps the loop from skipping the element that
                // slides into the removed slot.
                listOfGrenades[i].Update(gameTime);
                if (listOfGrenades[i].Finished)
                    listOfGrenades.RemoveAt(i--);
            }

            //info stuffs
            GameInfo.Health = health;
            //check if the player is dead
            if (health <= 0)
            {
                // This block runs on every frame while health is at or below zero. Rumble is
                // stopped, footsteps are paused and the scream is resumed each time, while
                // hasScreamed limits PlayScream to the first such frame.
                GamePad.SetVibration(GameInfo.ControllingPlayer.Value, 0.0f, 0.0f);
                alive = false;
                GameInfo.Alive = alive;
                movement = 0;
                GameInfo.Movement = movement;
                GameInfo.GameSound.PauseFootsteps();
                if (!hasScreamed)
                {
                    GameInfo.GameSound.PlayScream();
                    hasScreamed = true;
                }
                GameInfo.GameSound.ResumeScream();
            }
           

            //just some stuff to show when the player is shooting
            if (shooting)
            {
                // Keeps the shooting head until shootingDelay (500 ms) has passed since the last
                // fire attempt. Each new shot zeroes shootingDelta and so extends it.
                head.PlayAnimation(headShootSprite);
                shootingDelta += gameTime.ElapsedGameTime.Milliseconds;
                if (shootingDelta > shootingDelay)
                {
                    shooting = false;
                    shootingDelta = 0;
                }
            }

            if (flash)
            {
                // Rumbles at full strength for the 100 ms of each muzzle flash.
                GamePad.SetVibration(GameInfo.ControllingPlayer.Value, 1.0f,1.0f);
                flashDelta += gameTime.ElapsedGameTime.Milliseconds;
                if (flashDelta > flashDelay)
                {
                    flash = false;
                    flashDelta = 0;
                }
            } else
                GamePad.SetVibration(GameInfo.ControllingPlayer.Value, 0.0f, 0.0f);

            //just showing the shout stuff where the player has been collided into
            if (colliding || projectileColliding)
            {
                // shoutDelta is set to shoutDelay on every frame without contact, so the first
                // contact frame already exceeds 300 ms and plays the ouch at once. With 16 ms
                // frames, contact that lasts plays it on frame 1 and again 19 frames (304 ms)
                // later.
                GamePad.SetVibration(GameInfo.ControllingPlayer.Value, 1.0f, 1.0f);
                shoutDelta += gameTime.ElapsedGameTime.Milliseconds;
                if ((shoutDelta > shoutDelay) && alive)
                {
                    GameInfo.GameSound.PlayOuch();
                    shouting = true;
                    shoutDelta = 0;  
                }
                // The damage head shows for just over 150 ms, then projectileColliding is cleared.
                // colliding is left to whoever set it.
                if (shouting)
                {
                    head.PlayAnimation(headDamageSprite);
                    headShoutTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (headShoutTimer > headShoutDelay)
                    {
                        head.PlayAnimation(headSprite);
                        headShoutTimer = 0;
                        shouting = false;
                        projectileColliding = false;
                    }
                }
            }
            else
            {
                GamePad.SetVibration(GameInfo.ControllingPlayer.Value, 0.0f, 0.0f);
                // Primes the shout timer so the next contact shouts immediately.
                shoutDelta = shoutDelay;
            }

            // Aim is recomputed after physics, so gunPosition matches this frame's position. It
            // takes effect for shots fired in next frame's GetInput.
            UpdateArm(gameTime, offsetPosition + position);
            // Runs after UpdateArm and overwrites ArmVector with the same stick-derived aim, then
            // computes the eye angle without the grenade flip.
            UpdateEyes(gameTime);

            // Publishes the counter for whichever gun is selected, so the display follows weapon
            // switches made in this frame's GetInput.
            GameInfo.GetGunState = gunState;
            //update the ammo information
            if (gunState == GunState.Pistol)
            {
                GameInfo.AmmoCount = pistolAmmoCount;

            }
            else if (gunState == GunState.Assault)
            {
                GameInfo.AmmoCount = assaultAmmoCount;
            }
            else if (gunState == GunState.Shotgun)
            {
                GameInfo.AmmoCount = shotgunAmmoCount;
            }

            // Per-frame intent is cleared here, so GetInput must set movement and isJumping again
            // each frame; for a dead player they stay zero.
            movement = 0;
            isJumping = false;
        }

        /// <summary>
        /// handles the player input and stuffs
        /// </summary>
        public void GetInput(GameTime gameTime)
        {

           
            // Input goes to this local; the gamePadState field is written only by UpdateArm.
            GamePadState gamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);

            KeyboardState keyboardState = Keyboard.GetState();

            // GameInfo receives the raw stick value before the dead zone below is applied.
            movement = gamePadState.ThumbSticks.Left.X * MoveStickScale;
            GameInfo.Movement = movement;
            // Stick deflections smaller than 0.2 are zeroed here.
            if (Math.Abs(movement) < 0.2f)
                movement = 0.0f;

            // These tests read the raw stick value as well as the left arrow or A key, so movement
            // always leaves this block as exactly -1, 0 or 1. The legs swing only while the player
            // is on the ground.
            if (gamePadState.ThumbSticks.Left.X < 0 || keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A))
            {
                movement = -1.0f;
                if (IsOnGround)
                    UpdateLeg(legRotationSpeed);

            }
            else if (gamePadState.ThumbSticks.Left.X > 0 || keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D))
            {
                movement = 1.0f;
                if (IsOnGround)
                    UpdateLeg(legRotationSpeed);
            }
            else
            {
                // With no horizontal input, the legs ease back to straight, and stopLeg returns
                // the state to Idle once they get there.
                stopLeg(legRotationSpeed);
            }


            // The pad's jump button is ignored while GameInfo.WasPaused is set. That flag is
            // cleared only once the button is seen released, so a press held across the pause does
            // not jump. Space, Up and W jump regardless of the flag.
            if((gamePadState.IsButtonDown(JumpButton) && !GameInfo.WasPaused) || (keyboardState.IsKeyDown(Keys.Space) || 
                keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W)) )
            {
                isJumping = true;
            }else if(gamePadState.IsButtonUp(JumpButton) && GameInfo.WasPaused)
            {
                GameInfo.WasPaused = false;
            }


            // Both timers keep counting whatever gun is held, so switching to the shotgun after a
            // long wait allows an immediate blast.
            assaultTimer += gameTime.ElapsedGameTime.Milliseconds;
            shotgunTimer += gameTime.ElapsedGameTime.Milliseconds;
            //gun stuffs
            if (gunState == GunState.Pistol)
            { 
                // The pistol fires once per fresh trigger press, and not while a grenade is
                // charging.
                if (gamePadState.Triggers.Right > 0 &&
                    prevGamePadState.Triggers.Right <= 0 && !throwingGrenade)
                {
                    Fire();
                    prevGamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);
                }
            }
            else if (gunState == GunState.Assault)
            {
                // The assault rifle fires on a fresh press, and then again each time more than 100
                // ms have passed while the trigger stays down.
                if(((gamePadState.Triggers.Right > 0 && prevGamePadState.Triggers.Right <= 0) || 
                        (gamePadState.Triggers.Right > 0 && prevGamePadState.Triggers.Right > 0 && assaultTimer > assaultDelay)) && !throwingGrenade)
                {
                    FireAssault();
                    assaultTimer = 0;
                    prevGamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);
                }
            }
            else if (gunState == GunState.Shotgun)
            {
                // The shotgun needs both a fresh press and more than a second since the last
                // blast. Unlike the other guns, this test does not check throwingGrenade.
                if (gamePadState.Triggers.Right > 0 &&
                        prevGamePadState.Triggers.Right <= 0 && shotgunTimer > shotgunDelay)
                {
                    FireShotgun();
                    shotgunTimer = 0;
                    prevGamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);
                }
            }

            //grenade stuff
            if ((gamePadState.Triggers.Left > 0 && prevGamePadState.Triggers.Left <= 0) ||
                gamePadState.Triggers.Left > 0 && (prevGamePadState.Triggers.Left > 0))
            {
                // The test above comes down to the left trigger being down now. Each such frame
                // marks a throw in progress and adds 0.2 to power until it is at least 2.4, where
                // it is pinned.
                throwingGrenade = true;
                if (power < 2.4f)
                    power += 0.2f;
                else
                    power = 2.4f;

                // Re-polling here makes the release test below see the trigger as held on this
                // frame.
                prevGamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);
            }

            // Release is detected when the trigger was down in the last recorded state and is up
            // now. The grenade flies with the accumulated power, and power restarts at 1.
            if (prevGamePadState.Triggers.Left > 0)
                if (gamePadState.Triggers.Left <= 0)
                {
                    throwingGrenade = false;
                    ThrowGrenade(power);
                    power = 1;
                    prevGamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);

                }

            //change weapon stuff
            if(gamePadState.DPad.Left == ButtonState.Pressed && prevGamePadState.DPad.Left == ButtonState.Released)  {
                // Pistol is the lowest value, so stepping left from it wraps to Shotgun; other
                // guns step down by one.
                if (gunState != GunState.Pistol)
                {
                    gunState = gunState - 1;
                }
                else
                {
                    gunState = GunState.Shotgun;
                }
                
            }
            // Shotgun is the highest value, so stepping right from it wraps to Pistol; other guns
            // step up by one.
            if(gamePadState.DPad.Right == ButtonState.Pressed && prevGamePadState.DPad.Right == ButtonState.Released)
            {
                if (gunState != GunState.Shotgun)
                {
                    gunState = gunState + 1;
                }
                else
                {
                    gunState = GunState.Pistol;
                }
            }
            // Records this frame's pad for next frame's edge tests, whatever happened above.
            prevGamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);

        }

        /// <summary>
        /// Eases the legs back to zero by rotationSpeed per frame; once they reach it, the stride
        /// resets, legSet is restored and the state becomes Idle. For example, from 0.5 at 0.18 per
        /// frame the values are 0.32, then 0.14, then -0.04, which clamps to 0 on the third frame.
        /// It does nothing while legSet is already true.
        /// </summary>
        private void stopLeg(float rotationSpeed)
        {
            if (!legSet)
            {
                if (legRotation >= 0)
                {
                    legRotation -= rotationSpeed;
                    if (legRotation < 0) 
                    {
                        legRotation = 0;
                        legRotationDirection = -1;
                        legSet = true;
                        state = State.Idle;
                    }
                } else if(legRotation <= 0)
                {
                    legRotation += rotationSpeed;
                    if (legRotation > 0)
                    {
                        legRotation = 0;
                        legRotationDirection = -1;
                        legSet = true;
                        state = State.Idle;
                        
                    }
                }
            }
        }


        /// <summary>
        /// Every call shows the shooting head. Only with ammo left does it flash, play the shot
        /// sound, spawn a projectile and spend a round; an empty gun just clicks.
        /// </summary>
        private void Fire()
        {
           shootingDelta = 0;
           shooting = true;

            ArmVector.Normalize();
           
            if (pistolAmmoCount > 0)
            {
                flashDelta = 0;
                flash = true;
                GameInfo.GameSound.PlayGunFire();
                //activate a new projectile
                Vector2 projectilePosition = gunPosition + GameInfo.ScrollOffset + GameInfo.CameraOffset;
                // Velocity is ten times the unit aim, with y negated to turn stick-up into
                // screen-up. Aiming right gives (10, 0); aiming up gives (0, -10).
                listOfProjectiles.Add(new Projectile(projectilePosition, new Vector2(ArmVector.X * 10, -ArmVector.Y * 10),
                                                            pistolDamage, ref projectile));
                pistolAmmoCount--;
                
            }
            else
            {
                GameInfo.GameSound.PlayTriggerPull();
            }
              
            // Publishes the count right away, as well as in Update, so the displayed value changes
            // on the same frame.
            GameInfo.AmmoCount = pistolAmmoCount;
        }

        /// <summary>
        /// Same flow as Fire but with assault damage and counter; the held-trigger repeat timing is
        /// handled by GetInput.
        /// </summary>
        private void FireAssault()
        {
            shootingDelta = 0;
            shooting = true;

            ArmVector.Normalize();

            if (assaultAmmoCount > 0)
            {
                flashDelta = 0;
                flash = true;
                GameInfo.GameSound.PlayGunFire();
                //activate a new projectile
                Vector2 projectilePosition = gunPosition + GameInfo.ScrollOffset + GameInfo.CameraOffset;
                listOfProjectiles.Add(new Projectile(projectilePosition, new Vector2(ArmVector.X * 10, -ArmVector.Y * 10),
                                                            assaultDamage, ref projectile));
                assaultAmmoCount--;
                
            }
            else
            {
                GameInfo.GameSound.PlayTriggerPull();
            }

            GameInfo.AmmoCount = AssaultAmmoCount;
        }

        /// <summary>
        /// One blast spends a single shell but spawns three projectiles from the same gun tip. Each
        /// carries full shotgun damage.
        /// </summary>
        private void FireShotgun()
        {
            shootingDelta = 0;
            shooting = true;

            ArmVector.Normalize();

            if (shotgunAmmoCount > 0)
            {
                flashDelta = 0;
                flash = true;
                GameInfo.GameSound.PlayShotgun();
                //activate a new projectile
                Vector2 projectilePosition = gunPosition + GameInfo.ScrollOffset + GameInfo.CameraOffset;
                // The first pellet follows the aim exactly.
                Vector2 shot = new Vector2(ArmVector.X, ArmVector.Y);
                listOfProjectiles.Add(new Projectile(projectilePosition, new Vector2(shot.X * 10, -shot.Y * 10),
                                                            shotgunDamage, ref projectile));
                // Rotates the unit aim by 0.1 radian for the second pellet. The next step rotates
                // that result by -0.2, so the three pellets fan out at 0, 0.1 one way and 0.1 the
                // other way around the aim.
                shot = new Vector2(shot.X * (float)Math.Cos(0.1) + shot.Y * (float)Math.Sin(0.1),
                                   (-1) * shot.X * (float)Math.Sin(0.1) + shot.Y * (float)Math.Cos(0.1));
                listOfProjectiles.Add(new Projectile(projectilePosition, new Vector2(shot.X * 10, -shot.Y * 10),
                                                            shotgunDamage, ref projectile));
                shot = new Vector2(shot.X * (float)Math.Cos(-0.2) + shot.Y * (float)Math.Sin(-0.2),
                                   (-1) * shot.X * (float)Math.Sin(-0.2) + shot.Y * (float)Math.Cos(-0.2));
                listOfProjectiles.Add(new Projectile(projectilePosition, new Vector2(shot.X * 10, -shot.Y * 10),
                                                            shotgunDamage, ref projectile));
                // One shell per blast, however many pellets hit.
                shotgunAmmoCount--;
                
            }
            else
            {
                GameInfo.GameSound.PlayTriggerPull();
            }

            GameInfo.AmmoCount = ShotgunAmmoCount;
        }

        /// <summary>
        /// Launch velocity is the unit aim with y flipped, scaled by power; aiming right at full
        /// charge gives (2.4, 0). With grenades left, it plays the throw sound, shows the shooting
        /// head and spawns the grenade at gunPosition without the scroll and camera offsets that
        /// projectiles get. The count is published even when none remain.
        /// </summary>
        public void ThrowGrenade(float power)
        {
            ArmVector.Normalize();
            Vector2 throwVelocity = new Vector2(ArmVector.X, -ArmVector.Y);
            throwVelocity *= power;


            if (grenadeCount > 0)
            {
                shootingDelta = 0;
                shooting = true;

                GameInfo.GameSound.PlayThrowSound();

                listOfGrenades.Add(new Grenade(level, gunPosition, throwVelocity,
                                                            "grenadeTexture"));
                grenadeCount--;
            }

            GameInfo.GrenadeCount = grenadeCount;
        }

        /// <summary>
        /// movement physics of the player
        /// </summary>
        public void ApplyPhysics(GameTime gameTime)
        {
            // Elapsed seconds scale acceleration and displacement. The drag factors below are
            // applied once per frame whatever its length.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Saved before moving so that stalled axes can be detected afterwards.
            previousPosition = Position;

            // At 60 fps full input adds about 233 px/s to horizontal speed before drag.
            velocity.X += movement * MoveAcceleration * elapsed;
            // Gravity raises downward speed by about 58 px/s per 60 fps frame; the result is
            // clamped to ±600.
            velocity.Y = MathHelper.Clamp(velocity.Y +
                                            GravityAcceleration * elapsed,
                                                -MaxFallSpeed, MaxFallSpeed);

            // During a jump's ascent this replaces the gravity-updated vertical speed entirely.
            velocity.Y = DoJump(velocity.Y, gameTime);



            // Uses the ground flag from the previous frame's HandleCollisions, since collisions
            // run after this.
            if (IsOnGround)
                velocity.X *= groundDragFactor;
            else
                velocity.X *= AirDragFactor;

            velocity.X = MathHelper.Clamp(velocity.X, -MaxMoveSpeed, MaxMoveSpeed);

            Position += velocity * elapsed;
            // Rounding to whole pixels means a small velocity can leave Position unchanged; the
            // checks below then treat that axis as stopped and zero its velocity.
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));
            // Decides ground contact, snaps the height and sets the jump or idle pose, all after
            // the move.
            HandleCollisions();

         
            // Facing follows velocity, so it flips as soon as input reverses the speed, and stays
            // put at zero speed.
            if (velocity.X > 0)
                direction = FaceDirection.Right;
            else if (velocity.X < 0)
                direction = FaceDirection.Left;

            // An axis that produced no whole-pixel change is treated as stopped, so its velocity
            // is dropped.
            if (Position.X == previousPosition.X)
                velocity.X = 0;
            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;

            // Footsteps loop only while moving horizontally on the ground, and pause in the air or
            // at rest.
            if (velocity.X != 0 && isOnGround)
                GameInfo.GameSound.PlayFootsteps();
            else
                GameInfo.GameSound.PauseFootsteps();
        }

        /// <summary>
        /// Calculates the Y velocity accounting for jumping and
        /// animates accordingly.
        /// </summary>
        /// <remarks>
        /// During the accent of a jump, the Y velocity is completely
        /// overridden by a power curve. During the decent, gravity takes
        /// over. The jump velocity is controlled by the jumpTime field
        /// which measures time into the accent of the current jump.
        /// </remarks>
        /// <param name="velocityY">
        /// The player's current velocity along the Y axis.
        /// </param>
        /// <param name="gameTime">
        /// A snapshot of the game timing state.
        /// </param>
        /// <returns>
        /// A new Y velocity if beginning or continuing a jump.
        /// Otherwise, the existing Y velocity.
        /// </returns>
        private float DoJump(float velocityY, GameTime gameTime)
        {
            if (isJumping)
            {
                // Begin or continue a jump
                if ((!wasJumping && IsOnGround) || jumpTime > 0.0f)
                {
                    // The grunt plays only on the first frame of a jump, before jumpTime becomes
                    // positive.
                    if (jumpTime == 0.0f)
                    {
                        GameInfo.GameSound.PlayJumpGrunt();
                    }

                    // Setting Jumping means the next grounded frame in HandleCollisions plays the
                    // landing sound.
                    state = State.Jumping;

                    // After one 1/60 s frame jumpTime is about 0.0167. The curve then gives -5200
                    // × (1 − 0.0476^0.14), about -1800 px/s, and the value shrinks toward 0 as
                    // jumpTime nears 0.35 s.
                    jumpTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                // If we are in the ascent of the jump
                if (0.0f < jumpTime && jumpTime <= MaxJumpTime)
                {
                    // Fully override the vertical velocity with a power curve that gives players more control over the top of the jump
                    velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
                }
                else
                {
                    // Reached the apex of the jump
                    jumpTime = 0.0f;
                }
            }
            else
            {
                // Continues not jumping or cancels a jump in progress
                jumpTime = 0.0f;
            }
            // Remembering this frame's input stops a held button from starting another jump once
            // jumpTime has been reset.
            wasJumping = isJumping;

            return velocityY;
        }

        /// <summary>
        /// checks and handles the collisions 
        /// </summary>
        private void HandleCollisions()
        {
            // The ground here is a flat line at Y = ground; nothing else is tested.
            isOnGround = false;
            float diff = this.Position.Y - 1;
            
            // Upward is negative Y, so any height at or below the ground line counts as standing.
            if (this.Position.Y >= ground)
            {
                // Both halves of this test come down to state != Idle. The landing sound plays on
                // the first grounded frame after any non-idle state, such as landing from a jump,
                // and the stride is reset.
                if((isJumping && state != State.Idle) || (!isJumping && state != State.Idle))
                {
                    GameInfo.GameSound.PlayJumpLand();
                    state = Player.State.Idle;
                    legRotation = 0.0f;
                }
                isOnGround = true;
                GameInfo.IsOnGround = isOnGround;
                // Forced every grounded frame, so the Jumping state set earlier this frame lasts
                // only while airborne.
                state = State.Idle;
            }
            else 
            {
                // The airborne pose is the jump head with the legs held at -1.5 radians, reapplied
                // on every frame in the air.
                head.PlayAnimation(headJump);
                legRotation = -1.5f;
                isOnGround = false;
                GameInfo.IsOnGround = isOnGround;
            }
            // diff is Y − 1, so this sets a grounded player's Y to 1 however far below the line
            // the move went.
            if (isOnGround)
                this.Position = new Vector2(this.Position.X, this.Position.Y - diff);
        }

        /// <summary>
        /// Computes the eye angle from the right stick in the same way UpdateArm computes the arm
        /// angle, but without the grenade flip. For example, with the stick pushed straight up (0,
        /// 1) while facing right, acos(0) is π/2, and because Y is not negative the result is -π/2,
        /// which points up on screen.
        /// </summary>
        private void UpdateEyes(GameTime gameTime)
        {
            GamePadState gamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);
            ArmVector = gamePadState.ThumbSticks.Right;

            Vector2 originPos = new Vector2(1.0f, 0);

            // A centered stick cannot be normalized, so the aim falls back to the facing
            // direction.
            if (ArmVector.Length() == 0)
            {
                if (direction == FaceDirection.Right)
                    ArmVector = new Vector2(1, 0);
                else
                    ArmVector = new Vector2(-1, 0);
            }
            ArmVector.Normalize();
            originPos.Normalize();

            if (direction == FaceDirection.Right)
            {
                // Acos gives an angle from 0 to π; its sign is taken from the stick's y, with
                // stick-up turning counter-clockwise on screen.
                eyeDotProduct = Vector2.Dot(originPos, ArmVector);
                if (ArmVector.Y < 0)
                    eyeRotation = (float)Math.Acos(eyeDotProduct);
                else
                    eyeRotation = -(float)Math.Acos(eyeDotProduct);
            }
            else if(direction == FaceDirection.Left)
            {
                // For the flipped sprite the angle is mirrored around π.
                eyeDotProduct = Vector2.Dot(originPos, ArmVector);
                if(ArmVector.Y < 0)
                    eyeRotation = MathHelper.Pi + (float)Math.Acos(eyeDotProduct);
                else
                    eyeRotation = MathHelper.Pi - (float)Math.Acos(eyeDotProduct);

            }

            // Always uses the right-facing right-eye offset, whatever the facing.
            eyePosition = offsetPosition + rightEyeOffsetFR;

        }

        /// <summary>
        /// update the arm position
        /// </summary>
        private void UpdateArm(GameTime gameTime, Vector2 worldPosition)
        {
            // Reads the right stick directly. Empty or centered input defaults the aim to the
            // facing direction, as in UpdateEyes.
            gamePadState = GamePad.GetState(GameInfo.ControllingPlayer.Value);
            ArmVector = gamePadState.ThumbSticks.Right;

            Vector2 originPos = new Vector2(1.0f, 0);

            if (ArmVector.Length() == 0)
            {
                if (direction == FaceDirection.Right)
                    ArmVector = new Vector2(1, 0);
                else
                    ArmVector = new Vector2(-1, 0);
            }
            ArmVector.Normalize();
            originPos.Normalize();

            if (direction == FaceDirection.Right)
            {
                // Without a grenade the arm follows the aim, using the same acos-with-sign rule as
                // the eyes.
                armDotProduct = Vector2.Dot(originPos, ArmVector);
                if (!throwingGrenade)
                {
                    if (ArmVector.Y < 0)
                        armRotation = (float)Math.Acos(armDotProduct);
                    else
                        armRotation = -(float)Math.Acos(armDotProduct);
                }
                else
                {
                    // While charging a grenade the dot is taken with the reversed aim and the sign
                    // is swapped. The arm ends up pointing opposite to the stick: aiming right
                    // while facing right gives acos(-1) = π, an arm pointing left.
                    armDotProduct = Vector2.Dot(originPos, -ArmVector);
                    if (ArmVector.Y < 0)
                        armRotation = -(float)Math.Acos(armDotProduct);
                    else
                        armRotation = (float)Math.Acos(armDotProduct);
                }
            } else if(direction == FaceDirection.Left)
            {
                armDotProduct = Vector2.Dot(originPos, ArmVector);
                if (!throwingGrenade)
                {
                    if (ArmVector.Y < 0)
                        armRotation = MathHelper.Pi + (float)Math.Acos(armDotProduct);
                    else
                        armRotation = MathHelper.Pi - (float)Math.Acos(armDotProduct);
                }
                else
                {
                    // For the left-facing, grenade-charging case the offsets around π are swapped
                    // in the same way.
                    armDotProduct = Vector2.Dot(originPos, -ArmVector);
                    if (ArmVector.Y < 0)
                        armRotation = MathHelper.Pi - (float)Math.Acos(armDotProduct);
                    else
                        armRotation = MathHelper.Pi + (float)Math.Acos(armDotProduct);
                }
            }

            // Level space, without scroll or camera offsets; projectiles add those offsets when
            // they spawn.
            Vector2 levelPosition = initialPosition + position;
            Vector2 armOrigin = levelPosition + armOffsetFR;
            Vector2 point = new Vector2(0, 0);
            // The gun tip before rotation is chosen by gun, facing and the sign of armDotProduct,
            // because the palm sprites used for backward aiming put the muzzle at a different
            // height.
            if (gunState == GunState.Pistol)
            {
                if (direction == FaceDirection.Right)
                {
                    if (armDotProduct >= 0)
                        point = new Vector2(levelPosition.X + armOffsetFR.X + 40, levelPosition.Y + armOffsetFR.Y - 5);
                    else
                        point = new Vector2(levelPosition.X + armOffsetFR.X + 38, levelPosition.Y + armOffsetFR.Y + 3);
                }
                else
                {
                    if (armDotProduct > 0)
                        point = new Vector2(levelPosition.X + armOffsetFL.X - 52, levelPosition.Y + armOffsetFL.Y + 5);
                    else
                        point = new Vector2(levelPosition.X + armOffsetFL.X - 52, levelPosition.Y + armOffsetFL.Y - 6);
                }
            } else if(gunState == GunState.Assault)
            {
                if (direction == FaceDirection.Right)
                {
                    if (armDotProduct >= 0)
                        point = new Vector2(levelPosition.X + armOffsetFR.X + 51, levelPosition.Y + armOffsetFR.Y - 8);
                    else
                        point = new Vector2(levelPosition.X + armOffsetFR.X + 48, levelPosition.Y + armOffsetFR.Y + 8);
                }
                else
                {
                    if (armDotProduct <= 0)
                        point = new Vector2(levelPosition.X + armOffsetFL.X - 62, levelPosition.Y + armOffsetFL.Y - 10);
                    else
                        point = new Vector2(levelPosition.X + armOffsetFL.X - 62, levelPosition.Y + armOffsetFL.Y + 8);
                }
            } else if (gunState == GunState.Shotgun)
            {
                if (direction == FaceDirection.Right)
                {
                    if (armDotProduct >= 0)
                        point = new Vector2(levelPosition.X + armOffsetFR.X + 60, levelPosition.Y + armOffsetFR.Y -6);
                    else
                        point = new Vector2(levelPosition.X + armOffsetFR.X + 54, levelPosition.Y + armOffsetFR.Y + 6);
                }
                else
                {
                    if (armDotProduct <= 0)
                        point = new Vector2(levelPosition.X + armOffsetFL.X - 68, levelPosition.Y + armOffsetFL.Y - 10);
                    else
                        point = new Vector2(levelPosition.X + armOffsetFL.X - 68, levelPosition.Y + armOffsetFL.Y + 10);
                }
            }

            //rotate around point
            gunPosition.X = (float)(armOrigin.X + (point.X - armOrigin.X) * Math.Cos(armRotation) -
                (point.Y - armOrigin.Y) * Math.Sin(armRotation));
            // Together with the X line above, this is a standard 2D rotation of point about
            // armOrigin by armRotation, since cos(-a) = cos a and -sin(-a) = sin a. For example,
            // with the pistol facing right and the aim straight right, armRotation is 0, so
            // gunPosition is armOrigin + (40, -5).
            gunPosition.Y = (float)(armOrigin.Y + (point.Y - armOrigin.Y) * Math.Cos(-armRotation) -
                (point.X - armOrigin.X) * Math.Sin(-armRotation));
        }

        /// <summary>
        /// Updates the legs to running
        /// </summary>
        /// <param name="legRotationSpeed">
        /// The speed of the rotation in which the legs will swing.
        /// </param>
        private void UpdateLeg(float legRotationSpeed)
        {
            // Each call moves the stride one step, and the direction flips at the ±1.2 radian
            // limits. From 0 the value climbs by 0.18 per frame: the seventh step gives 1.26,
            // which is at least 1.2, so the direction reverses there.
            legSet = false;
            legRotationSpeed *= legRotationDirection;
            legRotation -= legRotationSpeed;
            if (legRotation >= 1.2f)
                legRotationDirection = 1.0f;
            else if (legRotation <= -1.2f)
                legRotationDirection = -1.0f;
        }

        /// <summary>
        /// gently moves up and down on the Y axis
        /// </summary>
        private void IdleAnimation(GameTime gameTime)
        {
            // A sine of total game time with amplitude 2 px and angular speed 5 rad/s repeats
            // about every 1.26 s.
            float totalGameTimeSeconds = (float)gameTime.TotalGameTime.TotalSeconds;

            float maxOffset = 2.0f;

            idleOffset = (float)Math.Sin(totalGameTimeSeconds * 5) * maxOffset;            
        }

        /// <summary>
        /// draw the main player
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 scrollOffset)
        {
            // Stored for next frame's UpdateArm and UpdateEyes as well as used for this draw.
            offsetPosition = scrollOffset;
            offsetPosition.Y += idleOffset;

            Vector2 bodyPosition = offsetPosition + Position;
            // Legs leave out the bob, so only the upper body moves up and down.
            Vector2 legPosition = scrollOffset + Position;


            Vector2 muzzlePosition;
            // The flash shares the upper body's bob so it stays on the gun tip.
            muzzlePosition = gunPosition + new Vector2(0, idleOffset);
            if (alive)
            {
                if (direction == FaceDirection.Right)
                {
                    // Drawing back leg, body, then front leg layers the body between them. The
                    // front leg swings opposite the back one.
                    leg.Draw(gameTime, spriteBatch, legPosition + leftLegOffsetFR, SpriteEffects.None, 1.0f, legRotation);
                    body.Draw(gameTime, spriteBatch, bodyPosition + bodyOffsetFR, SpriteEffects.None, 1.0f, 0.0f);
                    leg.Draw(gameTime, spriteBatch, legPosition + rightLegOffsetFR, SpriteEffects.None, 1.0f, -legRotation);

                    head.Draw(gameTime, spriteBatch, bodyPosition, SpriteEffects.None, 1.0f, 0);
                    eyes.Draw(gameTime, spriteBatch, bodyPosition + rightEyeOffsetFR, SpriteEffects.None, 1.0f, eyeRotation);
                    // The second eye is drawn at 0.9 scale.
                    eyes.Draw(gameTime, spriteBatch, bodyPosition + leftEyeOffsetFR, SpriteEffects.None, 0.9f, eyeRotation);

                    // Facing right with a negative dot means the aim points behind the player, so
                    // the palm sprite is used flipped vertically.
                    if (armDotProduct < 0)
                    {
                        if (gunState == GunState.Pistol)
                        {
                            arm.Origin = new Vector2(0, 7);
                            arm.PlayAnimation(armPalmSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR, SpriteEffects.FlipVertically, 1.0f, armRotation);
                            if (flash)
                            {
                                // gunPosition is in level space, so the camera and scroll offsets
                                // are added to match where projectiles spawn.
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, 
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                                Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipVertically, 0.0f);
                            }
                        }
                        else if (gunState == GunState.Assault)
                        {
                            arm.Origin = new Vector2(0, 4);
                            arm.PlayAnimation(armAssaultPalmSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR + new Vector2(2,2), SpriteEffects.FlipVertically, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                    Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipVertically, 0.0f);
                            }
                        }
                        else if (gunState == GunState.Shotgun)
                        {
                            arm.Origin = new Vector2(0, 4);
                            arm.PlayAnimation(armShotgunPalmSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR + new Vector2(2, 2), SpriteEffects.FlipVertically, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                    Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipVertically, 0.0f);
                            }
                        }
                    }
                    else
                    {
                        // Aiming forward uses the regular arm sprite, pivoting on the per-gun
                        // right-facing origin.
                        if (gunState == GunState.Pistol)
                        {
                            arm.Origin = armPistolFaceRightOrigin;
                            arm.PlayAnimation(armSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR, SpriteEffects.None, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset,
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                                   Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.None, 0.0f);
                            }
                        }
                        else if (gunState == GunState.Assault)
                        {
                            arm.Origin = armAssaultFaceRightOrigin;
                            arm.PlayAnimation(armAssaultSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR + new Vector2(0, 2), SpriteEffects.None, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, 
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                    Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipVertically, 0.0f);
                            }
                        } else if (gunState == GunState.Shotgun)
                        {
                            arm.Origin = armShotgunFaceRightOrigin;
                            arm.PlayAnimation(armShotgunSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR + new Vector2(2, 2), SpriteEffects.None, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, 
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                    Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipVertically, 0.0f);
                            }
                        }
                    }
                }
                else if (direction == FaceDirection.Left)
                {
                    // Facing left mirrors the right-facing order, with every part flipped
                    // horizontally and the left-facing offsets.
                    leg.Draw(gameTime, spriteBatch, legPosition + rightLegOffsetFL, SpriteEffects.FlipHorizontally, 1.0f, -legRotation);
                    body.Draw(gameTime, spriteBatch, bodyPosition + bodyOffsetFL, SpriteEffects.FlipHorizontally, 1.0f, 0.0f);
                    leg.Draw(gameTime, spriteBatch, legPosition + leftLegOffsetFL, SpriteEffects.FlipHorizontally, 1.0f, legRotation);

                    head.Draw(gameTime, spriteBatch, bodyPosition + headFaceLeftOffset, SpriteEffects.FlipHorizontally, 1.0f, 0.0f);
                    eyes.Draw(gameTime, spriteBatch, bodyPosition + rightEyeOffsetFL, SpriteEffects.FlipHorizontally, 1.0f, eyeRotation);
                    eyes.Draw(gameTime, spriteBatch, bodyPosition + leftEyeOffsetFL, SpriteEffects.FlipHorizontally, 0.9f, eyeRotation);

                    // Facing left with a positive dot means the aim points to the right, behind
                    // the player, so the palm sprite gets both flips.
                    if (armDotProduct > 0)
                    {
                        if (gunState == GunState.Pistol)
                        {
                            arm.Origin = new Vector2(40, 6);
                            arm.PlayAnimation(armPalmSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFL + new Vector2(-2,-2), 
                                (SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically), 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                                Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                            }
                        }
                        else if (gunState == GunState.Assault)
                        {
                            arm.Origin = new Vector2(52, 4);
                            arm.PlayAnimation(armAssaultPalmSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFR + new Vector2(-4, 0),
                                (SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically), 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, 
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                                Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                            }
                        } else if (gunState == GunState.Shotgun)
                        {
                            arm.Origin = new Vector2(58, 4);
                            arm.PlayAnimation(armShotgunPalmSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFL,
                                (SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically), 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, 
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                                Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                            }
                        }
                    }
                    else
                    {
                        // Aiming forward while facing left uses the regular sprites with the
                        // left-facing origins.
                        if (gunState == GunState.Pistol)
                        {
                            arm.Origin = armPistolFaceLeftOrigin;
                            arm.PlayAnimation(armSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFL + new Vector2(2, -2), SpriteEffects.FlipHorizontally, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, 
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                                Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                            }
                        }
                        else if (gunState == GunState.Assault)
                        {
                            arm.Origin = armAssaultFaceLeftOrigin;
                            arm.PlayAnimation(armAssaultSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFL, SpriteEffects.FlipHorizontally, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, 
                                    muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset,
                                    new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                    Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                            }
                        } else if (gunState == GunState.Shotgun)
                        {
                            arm.Origin = armShotgunFaceLeftOrigin;
                            arm.PlayAnimation(armShotgunSprite);
                            arm.Draw(gameTime, spriteBatch, bodyPosition + armOffsetFL, SpriteEffects.FlipHorizontally, 1.0f, armRotation);
                            if (flash)
                            {
                                spriteBatch.Draw(muzzleFlash, muzzlePosition + GameInfo.CameraOffset + GameInfo.ScrollOffset, new Rectangle(0, 0, muzzleFlash.Width, muzzleFlash.Height),
                                              Color.White, armRotation, new Vector2(0, 7), 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
                            }
                        }
                    }
                }
            } else
            {
                if (direction == FaceDirection.Right)
                {
                    death.PlayAnimation(deathSprite);
                    // The death sprite is drawn at a fixed screen height of 500 rather than the
                    // body's Y, shifted by (49, frame height) and rotated by deathRotation.
                    death.Draw(gameTime, spriteBatch, new Vector2(bodyPosition.X, 500) + new Vector2(49,deathSprite.FrameHeight), SpriteEffects.None, 1.0f, deathRotation);
                } else if (direction == FaceDirection.Left)
                {
                    death.PlayAnimation(deathSprite);
                    death.Draw(gameTime, spriteBatch, new Vector2(bodyPosition.X, 500) + new Vector2(49, deathSprite.FrameHeight), SpriteEffects.FlipHorizontally, 1.0f, deathRotation);
                }
            }

            
            // Projectiles and grenades are drawn after the player and also while dead, so shots in
            // flight stay visible.
            for (int i = 0; i < listOfProjectiles.Count; i++)
            {
                listOfProjectiles[i].Draw(gameTime, spriteBatch);
            }

            //draw the grenades
            for (int i = 0; i < listOfGrenades.Count; i++)
            {
                listOfGrenades[i].Draw(gameTime, spriteBatch);
            }
        }

    }
}
