using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
//Texture loading and bounding rectangle creation
namespace AngryRobotRampage
{
    /// <summary>
    /// Base class for a static textured object whose screen position follows the camera and scroll
    /// offsets.
    /// </summary>
    class GameObject
    {
        //Variables available to the game object class
        #region Variables
        //Game level
        private Level level;
        //Records if it's finished
        protected bool finished;
        //Vector2 objects for position
        protected Vector2 initialPosition, worldPosition, position;
        //texture object for the sprites
        protected Texture2D objectTexture;
        //rectangle for grid positions and hot spots
        protected Rectangle objectRectangle, boundingRectangle, sizeRectangle;
        #endregion
        #region Properties
        //Properties for the finished flag, position, bounding rectangles and level
        public bool Finished { get { return finished; } set { finished = value; } }
        public Vector2 InitialPosition { get { return initialPosition; } }
        public Rectangle BoundingRectangle { get { return boundingRectangle; } }
        public Level Level { get { return level; } }
        #endregion
        #region Method List
        //constructor method for this class, takes the level, the position and the to be loaded string
        public GameObject(Level level, Vector2 position, string assetName)
        {
            //Initialize the position
            this.initialPosition = position;
            // position stays at zero in this class, so the world position is the spawn point plus
            // the offsets.
            this.position = Vector2.Zero;
            this.worldPosition = Vector2.Zero;
            //The level
            this.level = level;
            //Load the textures
            LoadContent(assetName);
        }
        public void LoadContent(string assetName)
        {
            //Load the texture
            objectTexture = level.Content.Load<Texture2D>("Textures/" + assetName);
            //The rectangle for the texture
            objectRectangle = new Rectangle(0, 0, objectTexture.Width, objectTexture.Height);
            //The rectangle for players interaction
            boundingRectangle = new Rectangle((int)initialPosition.X, (int)initialPosition.Y + 140, objectTexture.Width, objectTexture.Height);
            // Both rectangles start 140 pixels below the spawn point, but Update overwrites their
            // Y from the world position.
            sizeRectangle = new Rectangle((int)initialPosition.X, (int)initialPosition.Y + 140, objectTexture.Width, objectTexture.Height);
        }
        /// <summary>
        /// UpdateBoundingInfo has to run after worldPosition is computed, or the box lags a frame
        /// behind.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            //Update world position based on initial position and all offsets
            worldPosition = initialPosition + position + GameInfo.CameraOffset + GameInfo.ScrollOffset;
            //Update the bounding info
            UpdateBoundingInfo();
        }
        //Method for updating the bounding rectangle based on camera offset
        public void UpdateBoundingInfo()
        {
            //Update the sizeRectangle used for drawing
            sizeRectangle.X = (int)worldPosition.X;
            sizeRectangle.Y = (int)worldPosition.Y;
            //Update the boundingRectangle used for collision checks
            boundingRectangle.X = (int)worldPosition.X;
            boundingRectangle.Y = (int)worldPosition.Y;
        }
        /// <summary>
        /// The draw rectangle sizeRectangle can shrink apart from the bounding box, as Pickup does.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            //Draw the texture
            spriteBatch.Draw(objectTexture, sizeRectangle, objectRectangle, Color.White);
        }
        #endregion
    }
}
