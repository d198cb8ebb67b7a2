/*
 * Runs the whole game as a state machine over GameState: a logo splash, a scripted intro, a main
 * menu, a sliding level-select panel, an ad screen reached by Back, and level play. In the intro,
 * still images scroll and text fades in. On the menu, taps or the dragged ink sprite hit buttons.
 * Level play is handed to a Level component that is enabled only in InGame. Update reads touch
 * once per frame into a shared static collection and handles input for the current state, while
 * Draw both renders and advances the intro's timeline counters. Settings and the highest unlocked
 * level are read from isolated storage at load, only the sound flag is written back, and the hit
 * rectangles at the end are fixed screen coordinates that must match where their textures are
 * drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using System.IO;
using Microsoft.Phone.Tasks;

namespace Blek
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Start covers both the intro and the main menu, Ad is the screen that Back on the menu
        /// leads to, and Exit ends the game on the next Update.
        /// </summary>
        public enum GameState { Start, Exit, InGame, LevelSelect, Ad }

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Touch snapshot taken once at the top of every Update; it is public and static, so every
        /// reader in the same frame sees the same set of touches.
        /// </summary>
        public static TouchCollection TC;

        // intro
        Texture2D mov01, mov02, mov03;
        /// <summary>
        /// BlackArc is drawn as a 215x480 strip on the left once the menu is showing, and
        /// DuetADTexture fills the whole screen in the Ad state.
        /// </summary>
        Texture2D Swip, BlackArc, DuetADTexture;

        /// <summary>
        /// Set once the diagonal sweep image has finished moving; the scrolling intro images start
        /// only after that.
        /// </summary>
        bool SwipFinished;
        /// <summary>
        /// Once true, the full-screen background is drawn beneath everything in every state; it is
        /// set when the intro's final pan ends.
        /// </summary>
        bool ShowBG;
        /// <summary>
        /// Offsets of the sweep image: Y falls by 3 and X by 24 per step, so after 70 steps Y is
        /// -210 and X is -1680, and the sweep stops.
        /// </summary>
        int MoveSwipX;
        int MoveSwipY;

        /// <summary>
        /// Offsets shared by the three scrolling intro images; Y falls to -4510 in steps of 5 while
        /// X pans only inside set ranges of Y.
        /// </summary>
        int MoveMovieX;
        int MoveMovieY;
        /// <summary>
        /// Counts down by 4 during the intro's last leftward pan; from 537 it takes 140 steps to
        /// reach -23, the first value not above -20, after which the background is turned on.
        /// </summary>
        int finalMovieCounter = 537;

        /// <summary>
        /// Alpha colours for the intro lines and the title text; the int Color constructor clamps
        /// alpha to 255, so counters above 255 draw fully opaque.
        /// </summary>
        Color MessageColor = new Color();
        Color MessageColorInk = new Color();
        /// <summary>
        /// Intro lines in display order; Draw picks the font and vertical spacing from the index,
        /// so the first two use the large font and the rest the smaller one.
        /// </summary>
        List<string> Message = new List<string>();
        /// <summary>
        /// Scale shared by every text draw; the centring formulas multiply the measured width by
        /// it, so text stays centred if it changes.
        /// </summary>
        float fontScale = 1f;
        /// <summary>
        /// Splash counter. Draw adds one per frame while it is 100 or less and shows the logo, and
        /// Update adds one per call until it passes 500, after which menu input is handled. During
        /// the splash both increment it, so it climbs about two per frame there.
        /// </summary>
        int loadingTime = 0;

        /// <summary>
        /// Counts Update calls made while in InGame; nothing here resets it.
        /// </summary>
        public static int time = 0;

        #region - Main Game Elements -
        /// <summary>
        /// The enum's default value is Start, so the game opens in the intro.
        /// </summary>
        public GameState currentGameState = new GameState();
        Texture2D Logo;
        public static Texture2D BackGround;

        //Levels Level Class;
        public Level levels;

        SpriteFont LogoFont;
        SpriteFont syribexFont;
        SpriteFont InkFont;

        /// <summary>
        /// Fade-in counter for the intro lines; it rises by one per line each frame until it equals
        /// 700, which sets MessageInOut and starts the sweep.
        /// </summary>
        int MessageColorCounter;
        /// <summary>
        /// Vertical offset shared by every intro line, lowered by 5 per step down to -500 so the
        /// text scrolls away with the images.
        /// </summary>
        int messageMoveUp;
        bool MessageInOut;

        /// <summary>
        /// Becomes true when the image scroll ends; from then the menu (left strip, buttons and
        /// title) is drawn.
        /// </summary>
        bool DrawInk;
        /// <summary>
        /// Title counter: it rises by 17 per frame until it passes 550, stopping at 561. Below 255
        /// it serves as alpha; from 255 on it moves the title left by the excess, at most 306
        /// pixels.
        /// </summary>
        int inkColorCounter;

        /// <summary>
        /// Ink sprite the player drags; every menu action parks it at (-1000,-1000) so its
        /// rectangle cannot touch a button.
        /// </summary>
        UserControlledSprite player;
        /// <summary>
        /// Particle trail that follows the player sprite; its current and previous emitter points
        /// are moved to the sprite's centre on each update.
        /// </summary>
        ParticleEngine Ink;
        AutomatedSprite Arrow;
        AutomatedSprite Finger;
        /// <summary>
        /// Start button; its initial position and 70x70 size equal the NewGame hit rectangle, so
        /// tapping it or dragging the ink into it both open level select.
        /// </summary>
        AutomatedCircles StartBTN;

        /// <summary>
        /// Index of the highest unlocked level, loaded from storage; buttons 0 to CurrentLevel
        /// accept taps, and the one at CurrentLevel gets the animated texture.
        /// </summary>
        public static int CurrentLevel = 0;
        /// <summary>
        /// Background and overlay of the level panel; they start at x 800 and 810, just past the
        /// right edge of the 800-wide screen, and are positioned absolutely from moveLeft.
        /// </summary>
        AutomatedSprite LevelWhiteLayer;
        AutomatedSprite LevelBTNInterface;
        Texture2D LevelBTNLockedTexture;
        Texture2D LevelBTNUnlockedTexture;
        Texture2D CurrentLevelBTNTexture;

        /// <summary>
        /// Direction of the current panel scroll; a drag sets exactly one of them, and each clears
        /// itself when easeMotion drops below 1.
        /// </summary>
        bool Up = false;
        bool Down = false;

        /// <summary>
        /// Scroll speed in pixels per frame; a drag sets it to 20, and each moving frame lowers it
        /// by one before applying it.
        /// </summary>
        int easeMotion = 0;

        /// <summary>
        /// Parallel lists with one index per level: LevelBTNBGLayer holds the 70x70 button sprites
        /// that are drawn and LevelsBTNList the 50x50 hit rectangles at the same origins. Both are
        /// shifted together on every slide and scroll so that taps line up with what is drawn.
        /// </summary>
        List<AutomatedSprite> LevelBTNBGLayer = new List<AutomatedSprite>();
        List<Rectangle> LevelsBTNList = new List<Rectangle>();
        /// <summary>
        /// How far the panel has slid in, from 0 to 240 in steps of 10; the two layers use it as an
        /// absolute offset.
        /// </summary>
        int moveLeft = 0;
        /// <summary>
        /// This frame's change of moveLeft (10, -10 or 0). It is applied to the buttons, whose
        /// positions are stored absolutely and so can only follow by deltas.
        /// </summary>
        int moveLeftForReferancedValues;
        /// <summary>
        /// Asks the panel to slide back out; it is set by Back, by a tap left of the panel, or by
        /// picking a level.
        /// </summary>
        bool returnToMenufromStages;
        /// <summary>
        /// Tells the end of the slide-out whether to return to the menu (false) or start the fade
        /// into the chosen level (true).
        /// </summary>
        bool EnteringGame;
        /// <summary>
        /// Started is set when the slide-out ends with EnteringGame true; Completed is set once the
        /// fade reaches zero, which switches to InGame.
        /// </summary>
        bool NewGameAnimationStarted;
        bool NewGameAnimationCompleted;
        /// <summary>
        /// Fade value passed to the menu sprites' Draw; it falls by 10 per frame from 255 while
        /// entering a level and stays 255 otherwise.
        /// </summary>
        int fadeCounterNewGame = 255;
        
        //sound button
        Texture2D RateBTN;
        /// <summary>
        /// Points at either the on or the off texture, following GameSettings.sound.
        /// </summary>
        Texture2D SoundBTN;
        Texture2D SoundBTNTextureOn;
        Texture2D SoundBTNTextureOff;

        //sound
        SoundEffect SoundCheck;

        #endregion

        #region - Constructers & Initalizers -

        /// <summary>
        /// Sets up a full-screen landscape device with vsync off, enables the gestures that touch
        /// handling reads, and takes the trial status before content loads.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.SynchronizeWithVerticalRetrace = false;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft;
            graphics.IsFullScreen = true;

            // VerticalDrag is the gesture the level panel scrolls on; TouchPanel queues only the
            // gesture types listed here.
            TouchPanel.EnabledGestures = GestureType.VerticalDrag | GestureType.FreeDrag | GestureType.Pinch | GestureType.Flick;

            checkIfTrial();
        }

        /// <summary>
        /// Copies the platform trial flag into GameSettings.isTrial; it runs at construction and
        /// once more on the first start press while allowCheckingTryBuy is set.
        /// </summary>
        public void checkIfTrial()
        {
            // inside your Game constructor or in your
            // LoadContent,  before you expect to 
            // use the trial mode
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                // do something for Trial mode
                GameSettings.isTrial = true;
            }
            else
            {
                // full experience
                GameSettings.isTrial = false;
            }
        }
        /// <summary>
        /// The Level component is added here but kept disabled and invisible, so its Update and
        /// Draw do nothing until a level is entered from level select.
        /// </summary>
        protected override void Initialize()
        {
            levels = new Level(this);
            this.Components.Add(levels);
            levels.Enabled = false;
            levels.Visible = false;

            // base.Initialize initializes the added components and then calls LoadContent.
            base.Initialize();
        }

        protected override void LoadContent()
        {
             // Runs first so the storage directory exists before any later SaveSettings write, and
             // so the sound flag and CurrentLevel are known. The button texture it assigns is
             // still null at this point, which is why SoundBTN is chosen again after the textures
             // load.
             LoadSettings();
            //intro
            mov01 = Content.Load<Texture2D>(@"Images\Movie\MoviePic01");
            mov02 = Content.Load<Texture2D>(@"Images\Movie\MoviePic02");
            mov03 = Content.Load<Texture2D>(@"Images\Movie\MoviePic03");
            Swip = Content.Load<Texture2D>(@"Images\Movie\Swip");
            BlackArc = Content.Load<Texture2D>(@"Images\Movie\BlackArc");

            DuetADTexture = Content.Load<Texture2D>(@"Images\DuetAd");
            
            SoundCheck = Content.Load<SoundEffect>(@"Sounds\BallExp1");

            // Create a new SpriteBatch, which can be used to draw textures.
            BackGround = Content.Load<Texture2D>(@"Images\BackGround");
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Logo = Content.Load<Texture2D>(@"Images\Logo");

            RateBTN = Content.Load<Texture2D>(@"Images\Start\RateStar");
            SoundBTNTextureOn = Content.Load<Texture2D>(@"Images\Start\SoundOn");
            SoundBTNTextureOff = Content.Load<Texture2D>(@"Images\Start\SoundOff");

            if (GameSettings.sound)
                SoundBTN = SoundBTNTextureOn;
            else
                SoundBTN = SoundBTNTextureOff;

            LogoFont = Content.Load<SpriteFont>(@"Fonts\LogoFont");
            
            syribexFont = Content.Load<SpriteFont>(@"Fonts\SyribexFont");
            InkFont = Content.Load<SpriteFont>(@"Fonts\INKFont");

            Message.Add("SAMPLESOFT");
            Message.Add("Presents");
            Message.Add("In association with");
            Message.Add("Alex Example and Sam Sample");

            List<Texture2D> particleTextures = new List<Texture2D>();
            particleTextures.Add(Content.Load<Texture2D>(@"Images\InkDrop"));
            // A single particle texture; the emitter positions given here are replaced on every
            // update from the player sprite.
            Ink = new ParticleEngine(particleTextures, new Vector2(0, 0), new Vector2(0, 0));

            // Starting at (-1000,-1000) keeps its collision rectangle away from every button; its
            // 20x20 frame size is why the emitter offsets add 10.
            player = new UserControlledSprite(Content.Load<Texture2D>(@"Images\InkDrop"), new Vector2(-1000, -1000),
                new Point(20, 20), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), 0);

            Arrow = new AutomatedSprite
                (Content.Load<Texture2D>(@"Images\Start\Arrow"),
                new Vector2(300, 205), new Point(200, 60), 0, new Point(1, 1), new Point(1, 1),
                new Vector2(0, 0), "", 0, 1, 0);

            Finger = new AutomatedSprite
               (Content.Load<Texture2D>(@"Images\Start\ArrowHand"),
               new Vector2(300, 210), new Point(200, 150), 0, new Point(1, 1), new Point(5, 4), new Vector2(0, 0), 60, "", 0);

            // Same position and size as the NewGame hit rectangle and as the reset in
            // ResetVariables.
            StartBTN = new AutomatedCircles
               (Content.Load<Texture2D>(@"Images\Start\StartBall"),
               new Vector2(680, 205), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0, 1, 0);

            // The three button looks: locked is the starting look for all 60 buttons, and
            // UpdateLevelsList swaps in the unlocked and current textures.
            LevelBTNLockedTexture = Content.Load<Texture2D>(@"Images\Stages\LockedLevelBTN");
            LevelBTNUnlockedTexture = Content.Load<Texture2D>(@"Images\Stages\UnlockedLevelBTN");
            CurrentLevelBTNTexture = Content.Load<Texture2D>(@"Images\Stages\CurrentLevelBTN");

            // Must come after the three textures above, because the button sprites are built with
            // LevelBTNLockedTexture.
            LoadLevelsButtons();

            // Tall panel 1550 pixels high, starting just past the right edge; it slides in
            // horizontally and scrolls vertically between Y 0 and about -1100.
            LevelWhiteLayer = new AutomatedSprite
               (Content.Load<Texture2D>(@"Images\Stages\LevelsWhiteLayer"),
               new Vector2(800, 0), new Point(240, 1550), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0);

            LevelBTNInterface = new AutomatedSprite
              (Content.Load<Texture2D>(@"Images\Stages\LevelsTransLayer"),
               new Vector2(810, 0), new Point(240, 1580), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0);


        }

        /// <summary>
        /// Builds the 60 level buttons in 3 columns at x 830, 900 and 970 and 20 rows from y 130 to
        /// 1460 in steps of 70, all starting off screen to the right. Index i is level i, with row
        /// i / 3 and column i % 3; for example, index 4 sits at (900, 200). The 50x50 hit
        /// rectangles sit inside the 70x70 sprites, leaving 20-pixel gaps between buttons that
        /// register no hit.
        /// </summary>
        public void LoadLevelsButtons()
        {
            LevelsBTNList.Add(new Rectangle(830, 130, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 130, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 130, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 200, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 200, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 200, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 270, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 270, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 270, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 340, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 340, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 340, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 410, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 410, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 410, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 480, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 480, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 480, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 550, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 550, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 550, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 620, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 620, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 620, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 690, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 690, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 690, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 760, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 760, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 760, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 830, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 830, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 830, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 900, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 900, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 900, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 970, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 970, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 970, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1040, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1040, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1040, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1110, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1110, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1110, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1180, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1180, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1180, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1250, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1250, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1250, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1320, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1320, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1320, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1390, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1390, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1390, 50, 50));

            LevelsBTNList.Add(new Rectangle(830, 1460, 50, 50));
            LevelsBTNList.Add(new Rectangle(900, 1460, 50, 50));
            LevelsBTNList.Add(new Rectangle(970, 1460, 50, 50));

            // Sprites are added in the same order as the rectangles so one index refers to both,
            // and every button starts locked.
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 130), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 130), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 130), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 200), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 200), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 200), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 270), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 270), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 270), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 340), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 340), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 340), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 410), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 410), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 410), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 480), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 480), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 480), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 550), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 550), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 550), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 620), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 620), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 620), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 690), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 690), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 690), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 760), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 760), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 760), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 830), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 830), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 830), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 900), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 900), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 900), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 970), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 970), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 970), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1040), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1040), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1040), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1110), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1110), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1110), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1180), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1180), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1180), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1250), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1250), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1250), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1320), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1320), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1320), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1390), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1390), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1390), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(830, 1460), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(900, 1460), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
            LevelBTNBGLayer.Add(new AutomatedSprite
              (LevelBTNLockedTexture,
               new Vector2(970, 1460), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1),
               new Vector2(0, 0), "", 0));
        }
        protected override void UnloadContent()
        {
        }
        #endregion

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            TC = TouchPanel.GetState();

            switch (currentGameState)
            {
                case GameState.Start:
                    // Back on the menu leads to the Ad screen instead of quitting.
                    GamePadState gamepadState0 = GamePad.GetState(PlayerIndex.One);
                    GamePadButtons bs0 = gamepadState0.Buttons;
                    if (bs0.Back == ButtonState.Pressed)
                        currentGameState = GameState.Ad;

                    // Menu sprites keep animating during the splash, before input is accepted.
                    Arrow.Update(gameTime, Window.ClientBounds);
                    Finger.Update(gameTime, Window.ClientBounds);
                    StartBTN.Update(gameTime, Window.ClientBounds);

                    // Every menu frame puts Level back into StartLevel and keeps the Level
                    // component inactive.
                    Level.currentLevelState = Level.LevelState.StartLevel;

                    levels.Enabled = false;
                    levels.Visible = false;

                    // Menu input and the ink trail are ignored until the splash counter passes
                    // 500.
                    if (loadingTime > 500)
                    {
                        foreach (TouchLocation touch in TC)
                        {
                            // Only touches right of x 600 are tested, which covers all three
                            // buttons since each starts at x 680 or more.
                            if (touch.Position.X > 600)
                            {
                                if (touch.State == TouchLocationState.Pressed)
                                {
                                    // Each button check fires only on the Pressed frame of a
                                    // touch, so holding a finger on a button triggers it once.
                                    if (SoundOnOff().Contains((int)touch.Position.X, (int)touch.Position.Y))
                                       
                                            SetSound();
                         
                                }
                                if (touch.State == TouchLocationState.Pressed)
                                {
                                    if (NewGame().Contains((int)touch.Position.X, (int)touch.Position.Y))
                                    {
                                        // Trial status is read again only on the first start
                                        // press; clearing the flag stops further checks.
                                        if (GameSettings.allowCheckingTryBuy)
                                        {
                                            checkIfTrial();
                                            GameSettings.allowCheckingTryBuy = false;
                                        }

                                        OpenLevelSelectMenu();
                                    }
                                }
                                if (touch.State == TouchLocationState.Pressed)
                                {
                                    if (RateStar().Contains((int)touch.Position.X, (int)touch.Position.Y))
                                    {
                                        RateGame();
                                    }
                                }
                            }
                        }

                        // Settings changed elsewhere and flagged through GameSettings are reloaded
                        // here while the menu is showing.
                        if (GameSettings.PauseSettingsUpdated)
                        {
                            LoadSettings();
                            GameSettings.PauseSettingsUpdated = false;
                        }

                        player.isMainMenu = true;
                        player.Update(gameTime, Window.ClientBounds);
                        // Offsets of 10 put the emitter at the centre of the 20x20 ink sprite, for
                        // both the current and the previous position.
                        Ink.EmitterLocation = new Vector2(player.GetPosition.X + 10, player.GetPosition.Y + 10);
                        Ink.PrevEmitterLocation = new Vector2(player.prevPosition.X + 10, player.prevPosition.Y + 10);
                        Ink.Update();

                        // Dragging the ink into a button triggers it just like a tap. Each of the
                        // three actions moves the sprite to (-1000,-1000), so the hit does not
                        // repeat on the next frame.
                        if (player.collisionRectangle.Intersects(StartBTN.collisionRectangle))
                        {
                            OpenLevelSelectMenu();
                        }
                        if (player.collisionRectangle.Intersects(RateStar()))
                        {
                            RateGame();
                        }
                        if (player.collisionRectangle.Intersects(SoundOnOff()))
                        {
                            SetSound();
                        }
                    }
                    else
                    {
                        loadingTime ++;
                    }
                    break;
                case GameState.InGame:
                    // Play itself runs in the Level component; here only the frame counter
                    // advances.
                    time++;
                    break;
                case GameState.Ad:
                    // Back on the Ad screen exits the game.
                    GamePadState gamepadState2 = GamePad.GetState(PlayerIndex.One);
                    GamePadButtons bs2 = gamepadState2.Buttons;
                    if (bs2.Back == ButtonState.Pressed)
                        Exit();

                    foreach (TouchLocation touch in TC)
                    {
                        if (touch.State == TouchLocationState.Pressed)
                        {
                            // A press inside TryDuet opens a store detail page, and a press inside
                            // ExitGame exits.
                            if (TryDuet().Contains((int)touch.Position.X, (int)touch.Position.Y))
                            {
                                var task = new MarketplaceDetailTask
                                {
                                    ContentType = MarketplaceContentType.Applications,
                                    ContentIdentifier = "00000000-0000-0000-0000-000000000000"
                                };
                                task.Show();
                            }
                        }
                        if (touch.State == TouchLocationState.Pressed)
                        {
                            if (ExitGame().Contains((int)touch.Position.X, (int)touch.Position.Y))
                            {
                                Exit();
                            }
                        }
                    }

                    break;
                case GameState.LevelSelect:
                    foreach (TouchLocation touch in TC)
                    {
                        // A level is picked on Released touches, and only while no gesture is
                        // queued, so a drag on the panel scrolls instead. Only buttons with an
                        // index up to CurrentLevel respond; for example, with CurrentLevel 2 the
                        // first three work.
                        for (int i = 0; i < LevelsBTNList.Count(); i++)
                        {
                            if (touch.State == TouchLocationState.Released && TouchPanel.IsGestureAvailable == false)
                            {
                                if ((LevelsBTNList[i].Contains(new Point((int)touch.Position.X, (int)touch.Position.Y))) && (i < CurrentLevel + 1))
                                {
                                    if(GameSettings.sound)
                                        SoundCheck.Play();
                                    // Picking a level also sets returnToMenufromStages, so the
                                    // panel slides out first, and EnteringGame then makes it start
                                    // the fade instead of returning to the menu.
                                    Level.currentLevel = (Level.LevelNumber)i;
                                    EnteringGame = true;
                                    returnToMenufromStages = true;
                                }
                            }
                        }
                    }
                    // Back slides the panel out and returns to the menu.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                    {
                        returnToMenufromStages = true;
                    }
                    
                    //Moving the slides out and update
                    if (!NewGameAnimationStarted)
                    {
                        if (!returnToMenufromStages)
                        {
                            // Slide-in takes 24 frames of 10 pixels each; the ink trail keeps
                            // updating only during this slide.
                            if (moveLeft < 240)
                            {
                                player.Update(gameTime, Window.ClientBounds);
                                Ink.EmitterLocation = new Vector2(player.GetPosition.X + 10, player.GetPosition.Y + 10);
                                Ink.PrevEmitterLocation = new Vector2(player.prevPosition.X + 10, player.prevPosition.Y + 10);
                                Ink.Update();
                                moveLeft += 10;
                                moveLeftForReferancedValues = 10;
                            }
                            else
                                moveLeftForReferancedValues = 0;
                        }
                        else
                        {
                            //Moving the slides back, and going back to the menu
                            if (moveLeft > 0)
                            {
                                moveLeft -= 10;
                                // Slide-out reverses at -10 per frame; the state changes once
                                // moveLeft is back to 0.
                                moveLeftForReferancedValues = -10;
                                Ink.Update();
                            }
                            else
                            {
                                moveLeftForReferancedValues = 0;
                                returnToMenufromStages = false;
                                if (!EnteringGame)
                                {
                                    // Puts the start button back into its menu state, the same as
                                    // ResetVariables does.
                                    StartBTN.setPosition(680, 205);
                                    StartBTN.ifHitted = false;
                                    StartBTN.Alpha = 255;
                                    StartBTN.ResetScale();
                                    currentGameState = GameState.Start;
                                }
                                else
                                { //Going into the game
                                    // Hands over to the fade below; from now on the slide code no
                                    // longer runs.
                                    NewGameAnimationStarted = true;
                                }
                            }

                        }
                    }
                    foreach (TouchLocation touch in TC)
                    {
                        if (touch.State == TouchLocationState.Pressed)
                        {
                            // This rectangle covers everything left of the panel once it has fully
                            // slid in, at x below 560.
                            if (BackFromStagesMenu().Contains(new Point((int)touch.Position.X, (int)touch.Position.Y)))
                            {
                                returnToMenufromStages = true;
                            }
                        }
                    }
                    if (!NewGameAnimationStarted)
                    {
                        // The layers follow moveLeft directly, while the buttons get only this
                        // frame's delta; both must run every frame or the buttons drift away from
                        // the panel.
                        LevelWhiteLayer.setPosition(800 - moveLeft, LevelWhiteLayer.GetPosition.Y);
                        LevelBTNInterface.setPosition(810 - moveLeft, LevelBTNInterface.GetPosition.Y);

                        for (int i = 0; i < LevelsBTNList.Count(); i++)
                        {
                            Rectangle temp = LevelsBTNList[i];
                            temp.X -= moveLeftForReferancedValues;
                            LevelsBTNList[i] = temp;
                        }
                        for (int i = 0; i < LevelBTNBGLayer.Count(); i++)
                        {
                            LevelBTNBGLayer[i].setPosition(LevelBTNBGLayer[i].GetPosition.X - moveLeftForReferancedValues, LevelBTNBGLayer[i].GetPosition.Y);
                        }
                    }
                    else
                    {
                        // From 255 the value drops by 10 to -5 in 26 frames, and the next frame
                        // marks the fade complete.
                        if (fadeCounterNewGame > 0)
                            fadeCounterNewGame -= 10;
                        else
                            NewGameAnimationCompleted = true;

                        //Hide the screen and move to the game ScreenBar
                        if (NewGameAnimationCompleted)
                        {
                            // Switches on the Level component. Level01 opens in its Help state and
                            // the others go straight to InLevel, and enteringLevel is raised for
                            // the new level.
                            currentGameState = GameState.InGame;
                            levels.Visible = true;
                            levels.Enabled = true;
                            if (Level.currentLevel == Level.LevelNumber.Level01)
                                Level.currentLevelState = Level.LevelState.Help;
                            else
                                Level.currentLevelState = Level.LevelState.InLevel;
                            Level.enteringLevel = true;
                            player.isMainMenu = false;
                        }
                    }

                    //if the touch press is not in picking a level, it will be infromation about darg for the btns
                    GestureSample gesture;
                    // Reads queued gestures, acting only on a vertical drag with x above 560, on
                    // the panel, and stopping at the first one; any later gestures wait for the
                    // next frame. A positive Delta.Y (finger moving down) sets Down, and anything
                    // else sets Up.
                    while (TouchPanel.IsGestureAvailable)
                    {
                        gesture = TouchPanel.ReadGesture();
                        if (gesture.Position.X > 560)
                        {
                            if (gesture.GestureType == GestureType.VerticalDrag)
                            {


                                if (gesture.Delta.Y > 0)
                                {
                                    Up = false;
                                    Down = true;
                                }
                                else
                                {
                                    Up = true;
                                    Down = false;
                                }
                                // Restarts the ease, so a new drag during a scroll resets the
                                // speed to 20.
                                easeMotion = 20;
                                break;
                            }
                        }
                    }
                    //Move the Manu Up
                    if (Up)
                    {
                        // Moves the whole panel up by a shrinking step while its top is above
                        // -1100. Starting from 20, the steps are 19, 18, down to 0, 190 pixels in
                        // all. The bound is checked before each step, so the panel can end up to
                        // one step past -1100.
                        if (LevelWhiteLayer.GetPosition.Y > -1100)
                        {
                            easeMotion--;
                            LevelWhiteLayer.setPosition(LevelWhiteLayer.GetPosition.X, (LevelWhiteLayer.GetPosition.Y) - (easeMotion));
                            LevelBTNInterface.setPosition(LevelBTNInterface.GetPosition.X, (LevelBTNInterface.GetPosition.Y) - (easeMotion));

                            for (int i = 0; i < LevelsBTNList.Count(); i++)
                            {
                                Rectangle temp = LevelsBTNList[i];
                                temp.Y -= easeMotion;
                                LevelsBTNList[i] = temp;
                            }
                            for (int i = 0; i < LevelBTNBGLayer.Count(); i++)
                            {
                                LevelBTNBGLayer[i].setPosition(LevelBTNBGLayer[i].GetPosition.X, LevelBTNBGLayer[i].GetPosition.Y - easeMotion);
                            }
                        }

                        // Stops once the speed runs out; while the panel sits at its limit
                        // easeMotion is not lowered, so Up stays set but nothing moves until a new
                        // drag.
                        if (easeMotion < 1)
                            Up = false;
                    }

                    //Move the Menu Down
                    if (Down)
                    {
                        // Mirror of the upward scroll, limited by the panel's top reaching Y 0.
                        if (LevelWhiteLayer.GetPosition.Y < 0)
                        {
                            easeMotion--;
                            LevelWhiteLayer.setPosition(LevelWhiteLayer.GetPosition.X, (LevelWhiteLayer.GetPosition.Y) + (easeMotion));
                            LevelBTNInterface.setPosition(LevelBTNInterface.GetPosition.X, (LevelBTNInterface.GetPosition.Y) + (easeMotion));

                            for (int i = 0; i < LevelsBTNList.Count(); i++)
                            {
                                Rectangle temp = LevelsBTNList[i];
                                temp.Y += easeMotion;
                                LevelsBTNList[i] = temp;

                            }

                            for (int i = 0; i < LevelBTNBGLayer.Count(); i++)
                            {
                                LevelBTNBGLayer[i].setPosition(LevelBTNBGLayer[i].GetPosition.X, LevelBTNBGLayer[i].GetPosition.Y + easeMotion);
                            }
                        }
                        if (easeMotion < 1)
                            Down = false;
                    }

                    // Menu sprites keep updating behind the panel while level select is showing.
                    LevelWhiteLayer.Update(gameTime, Window.ClientBounds);

                    foreach (AutomatedSprite L in LevelBTNBGLayer)
                        L.Update(gameTime, Window.ClientBounds);

                    LevelBTNInterface.Update(gameTime, Window.ClientBounds);
                    Arrow.Update(gameTime, Window.ClientBounds);
                    Finger.Update(gameTime, Window.ClientBounds);
                    StartBTN.Update(gameTime, Window.ClientBounds);

                    break;
                case GameState.Exit:
                    Exit();
                    break;
                default:
                    break;
            }

            // base.Update also updates the Level component when it is enabled.
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);


            #region - Start Draw - 
            // NonPremultiplied blending makes the alpha in Color(255,255,255,a) fade textures and
            // text as plain alpha; Deferred mode draws in call order, so later calls appear on
            // top.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if (ShowBG)
            {
                spriteBatch.Draw(BackGround, new Rectangle(0, 0, 800, 480), null,
                                    Color.White, 0.0f, Vector2.Zero,
                                    SpriteEffects.None, 0.0f);
            }

            // Until the splash counter passes 100 only the logo is drawn, and this method advances
            // the counter in that branch.
            if (loadingTime > 100)
            {


                switch (currentGameState)
                {
                    case GameState.Start:

                        // The intro timeline advances here in Draw. Because its steps sit inside
                        // the per-line loop, each counter moves once per line, which is four times
                        // per frame with four lines.
                        for (int i = 0; i < Message.Count; i++)
                        {
                            if (!MessageInOut)
                            {
                                MessageColorCounter++;
                                // Exact equality works because the counter rises by one at a time.
                                if (MessageColorCounter == 700)
                                {
                                    MessageInOut = true;
                                }
                            }
                            else
                            {
                                if (!SwipFinished)
                                {
                                    // The sweep takes 70 steps to move Y from 0 to -210, then it
                                    // is marked finished and no longer drawn.
                                    if (MoveSwipY > -210)
                                    {
                                        MoveSwipY -= 3;
                                        MoveSwipX -= 24;
                                    }
                                    else
                                    {
                                        SwipFinished = true;
                                    }
                                    spriteBatch.Draw(Swip, new Rectangle(902 + MoveSwipX, 420 + MoveSwipY, 1578, 240), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    // Intro text rises 5 per step until -500, moving along with
                                    // the images.
                                    if (messageMoveUp > -500)
                                    {
                                        messageMoveUp -= 5;
                                    }

                                    // Scrolls the three images in 902 steps of 5 pixels down to Y
                                    // -4510. X pans -15 between Y -230 and -630, +5 between -1410
                                    // and -2436, and -5 between -2797 and -3855, so the view
                                    // follows a path across the images.
                                    if (MoveMovieY > -4510)
                                    {
                                        MoveMovieY -= 5;
                                        if (((MoveMovieY < -230) && (MoveMovieY > -630)))
                                        {
                                            MoveMovieX -= 15;
                                        }
                                        if (((MoveMovieY < -1410) && (MoveMovieY > -2436)))
                                        {
                                            MoveMovieX += 5;
                                        }
                                        if (((MoveMovieY < -2797) && (MoveMovieY > -3855)))
                                        {
                                            MoveMovieX -= 5;
                                        }
                                    }
                                    else
                                    {
                                        // With the scroll done, the menu starts drawing and a last
                                        // leftward pan of 4 per step runs until finalMovieCounter
                                        // is no longer above -20; then the background turns on.
                                        DrawInk = true;
                                        if (finalMovieCounter > -20)
                                        {
                                            finalMovieCounter -= 4;
                                            MoveMovieX -= 4;
                                        }
                                        else
                                        {
                                            ShowBG = true;
                                        }
                                    }
                                    // The three images form one tall layout at offsets (0, 280),
                                    // (8, 2275) and (1852, 4268), all shifted by the same
                                    // MoveMovie values.
                                    spriteBatch.Draw(mov01, new Rectangle(0 + MoveMovieX, 280 + MoveMovieY, 2000, 2000), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(mov02, new Rectangle(8 + MoveMovieX, 2275 + MoveMovieY, 2000, 2000), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);

                                    spriteBatch.Draw(mov03, new Rectangle(1852 + MoveMovieX, 4268 + MoveMovieY, 880, 730), null,
                       Color.White, 0.0f, Vector2.Zero,
                       SpriteEffects.None, 0.0f);

                                }

                            }
                            // Alpha clamps at 255 once the counter passes it, so the lines stay
                            // opaque until they scroll away.
                            MessageColor = new Color(255, 255, 255, MessageColorCounter);
                            if (i < 2)
                            {

                                // Centred horizontally as (800 - text width * scale) / 2. The
                                // first two lines sit at y 150 and 280, and the others at 205 and
                                // 245 (i * 40 + 125), all raised by messageMoveUp.
                                spriteBatch.DrawString(LogoFont, Message[i], new Vector2((800 - LogoFont.MeasureString(Message[i]).X * fontScale) / 2, (i * 130) + 150 + messageMoveUp), MessageColor, 0.0f, Vector2.Zero, fontScale, SpriteEffects.None, 1.0f);

                            }
                            else
                            {
                                spriteBatch.DrawString(syribexFont, Message[i], new Vector2((800 - syribexFont.MeasureString(Message[i]).X * fontScale) / 2, (i * 40) + 125 + messageMoveUp), MessageColor, 0.0f, Vector2.Zero, fontScale, SpriteEffects.None, 1.0f);
                            }
                        }

                        // From here the menu is drawn over the last intro image.
                        if (DrawInk)
                        {
                            spriteBatch.Draw(BlackArc, new Rectangle(0, 0, 215, 480), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);

                            // fadeCounterNewGame is still 255 on the menu; it falls only while
                            // leaving level select.
                            Arrow.Draw(gameTime, spriteBatch, fadeCounterNewGame);
                            Finger.Draw(gameTime, spriteBatch, fadeCounterNewGame);
                            StartBTN.Draw(gameTime, spriteBatch, fadeCounterNewGame);


                            MessageColorInk = new Color(255, 255, 255, inkColorCounter);

                            // These two positions equal the RateStar and SoundOnOff rectangles, so
                            // a tap lands where the icon is drawn.
                            spriteBatch.Draw(RateBTN, new Rectangle(685, 390, 70, 70), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);

                            spriteBatch.Draw(SoundBTN, new Rectangle(685, 20, 70, 70), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);

                            if (inkColorCounter < 550)
                                inkColorCounter += 17;

                            // At exactly 255 the else branch applies with a zero offset, so the
                            // title does not jump when it starts sliding.
                            if (inkColorCounter < 255)
                                spriteBatch.DrawString(InkFont, "Blek",
                                    new Vector2((800 - InkFont.MeasureString("Blek").X * fontScale) / 2, 180),
                                    MessageColorInk, 0.0f, Vector2.Zero,
                                    fontScale, SpriteEffects.None, 1.0f);
                            else
                                spriteBatch.DrawString(InkFont, "Blek",
                                    new Vector2((800 - InkFont.MeasureString("Blek").X * fontScale) / 2 - (inkColorCounter - 255), 180),
                                    MessageColorInk, 0.0f, Vector2.Zero,
                                    fontScale, SpriteEffects.None, 1.0f);

                        }

                        // Drawn after the menu so the ink trail and sprite appear on top of it.
                        Ink.Draw(gameTime, spriteBatch);
                        player.Draw(gameTime, spriteBatch);

                        break;
                    case GameState.Ad:

                        spriteBatch.Draw(DuetADTexture, new Rectangle(0, 0, 800, 480), null,
                                Color.White, 0.0f, Vector2.Zero,
                                SpriteEffects.None, 0.0f);
                        break;
                    case GameState.LevelSelect:

                        // In level select the menu stays drawn behind the panel, and StartBTN is
                        // drawn without the fade value.
                        Arrow.Draw(gameTime, spriteBatch, fadeCounterNewGame);
                        Finger.Draw(gameTime, spriteBatch, fadeCounterNewGame);
                        StartBTN.Draw(gameTime, spriteBatch);

                        if (ShowBG)
                        {
                            spriteBatch.Draw(BlackArc, new Rectangle(0, 0, 215, 480), null,
                               Color.White, 0.0f, Vector2.Zero,
                               SpriteEffects.None, 0.0f);
                        }


                        if (inkColorCounter < 255)
                            spriteBatch.DrawString(InkFont, "Blek",
                                new Vector2((800 - InkFont.MeasureString("Blek").X * fontScale) / 2, 180),
                                MessageColorInk, 0.0f, Vector2.Zero,
                                fontScale, SpriteEffects.None, 1.0f);
                        else
                            spriteBatch.DrawString(InkFont, "Blek",
                                new Vector2((800 - InkFont.MeasureString("Blek").X * fontScale) / 2 - (inkColorCounter - 255), 180),
                                MessageColorInk, 0.0f, Vector2.Zero,
                                fontScale, SpriteEffects.None, 1.0f);


                        Ink.Draw(gameTime, spriteBatch);
                        player.Draw(gameTime, spriteBatch);

                        // The panel is drawn last, with its background first, then the button
                        // sprites, then the overlay on top.
                        LevelWhiteLayer.Draw(gameTime, spriteBatch);

                        foreach (AutomatedSprite L in LevelBTNBGLayer)
                            L.Draw(gameTime, spriteBatch);

                        LevelBTNInterface.Draw(gameTime, spriteBatch);
                        break;
                }
            }
            else
            {
                // The logo fills the window during the splash.
                spriteBatch.Draw(Logo, new Rectangle(0, 0, this.Window.ClientBounds.Height, this.Window.ClientBounds.Width), null,
                                Color.White, 0.0f, Vector2.Zero,
                                SpriteEffects.None, 0.0f);
                 loadingTime++;
            }
            #endregion
            spriteBatch.End();
            base.Draw(gameTime);
        }
        #region - Other Functions -

        /// <summary>
        /// Gives the unlocked look to buttons 0 through CurrentLevel - 1 and the current-level
        /// texture, with a 15-frame sheet in one row, to the button at CurrentLevel; other buttons
        /// keep their look. CurrentLevel must be below 60, the number of buttons, or the indexing
        /// throws. It runs each time level select opens, so saved progress shows.
        /// </summary>
        public void UpdateLevelsList()
        {

            for (int i = 0; i <= CurrentLevel; i++)
            {
                LevelBTNBGLayer[i].setTexture(LevelBTNUnlockedTexture);
                LevelBTNBGLayer[i].setSheetSize(new Point(1, 1));
                if (i == CurrentLevel)
                {
                    LevelBTNBGLayer[i].setTexture(CurrentLevelBTNTexture);
                    LevelBTNBGLayer[i].setSheetSize(new Point(15, 1));
                }
            }
        }
        /// <summary>
        /// Returns the level-select flow to its starting point: not entering a game, no fade in
        /// progress, fade at 255, and the start button back at (680, 205), unhit, opaque and at its
        /// normal scale.
        /// </summary>
        public void ResetVariables()
        {
            EnteringGame = false;
            NewGameAnimationStarted = false;
            NewGameAnimationCompleted = false;
            fadeCounterNewGame = 255;

            StartBTN.setPosition(680, 205);
            StartBTN.ifHitted = false;
            StartBTN.Alpha = 255;
            StartBTN.ResetScale();
        }
        /// <summary>
        /// Reads three 4-byte integers written with BitConverter from files under InkFiles,
        /// creating the directory first if it is absent. A missing file keeps the default: sound on
        /// (1), finger mode off (0), and CurrentLevel unchanged, which is 0 on a first run. Only
        /// the value 1 turns each flag on, so any other stored number means off.
        /// </summary>
        public void LoadSettings()
        {
            using IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication();
            int soundAN = 1;
            int fingerMAN = 0;

            using (var isolatedStorage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // This separate store handle only makes sure the directory exists before the reads
                // here and before later writes by SaveSettings.
                if (!isolatedStorage.DirectoryExists("InkFiles"))
                    isolatedStorage.CreateDirectory("InkFiles");
            }
            if (storage.FileExists(@"InkFiles\Sound.save"))
            {
                using (IsolatedStorageFileStream stream = storage.OpenFile(@"InkFiles\Sound.save", FileMode.Open))
                {
                    if (stream != null)
                    {
                        byte[] data = new byte[4];

                        // Only the first four bytes are read, in the platform's byte order,
                        // matching BitConverter.GetBytes in SaveSettings.
                        stream.Read(data, 0, 4);
                        soundAN = BitConverter.ToInt32(data, 0);
                    }
                }
            }
            if (storage.FileExists(@"InkFiles\FingerMode.save"))
            {
                using (IsolatedStorageFileStream stream = storage.OpenFile(@"InkFiles\FingerMode.save", FileMode.Open))
                {
                    if (stream != null)
                    {
                        byte[] data = new byte[4];

                        stream.Read(data, 0, 4);
                        fingerMAN = BitConverter.ToInt32(data, 0);
                    }
                }
            }
            // The saved value becomes the highest unlocked level used by level select.
            if (storage.FileExists(@"InkFiles\CurrentLevel.save"))
            {
                using (IsolatedStorageFileStream stream = storage.OpenFile(@"InkFiles\CurrentLevel.save", FileMode.Open))
                {
                    if (stream != null)
                    {
                        byte[] data = new byte[4];

                        stream.Read(data, 0, 4);
                        CurrentLevel = BitConverter.ToInt32(data, 0);

                    }
                }
            }

            // The icon texture set here is null when this runs from LoadContent, which reassigns
            // it after loading.
            if (soundAN == 1)
            {
                GameSettings.sound = true;
                SoundBTN = SoundBTNTextureOn;
            }
            else
            {
                GameSettings.sound = false;
                SoundBTN = SoundBTNTextureOff;
            }

            // Finger mode is kept only as GameSettings.SmallScreenMode.
            if (fingerMAN == 1)
                GameSettings.SmallScreenMode = true;
            else
                GameSettings.SmallScreenMode = false;
        }
        /// <summary>
        /// Writes only the sound flag, as 1 or 0 in four bytes, and CreateFile replaces any earlier
        /// file. The InkFiles directory must already exist, which LoadSettings ensures at load.
        /// </summary>
        public void SaveSettings()
        {

            using IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication();
            int soundAN = 1;
            if (GameSettings.sound)
                soundAN = 1;
            else
                soundAN = 0;

            using (var stream = storage.CreateFile(@"InkFiles\Sound.save"))
            {
                if (stream != null)
                {
                    byte[] data = BitConverter.GetBytes(soundAN);
                    stream.Write(data, 0, 4);
                }
            }
        }
        /// <summary>
        /// Empties the gesture queue so the drag that reached the button does not scroll the panel,
        /// marks the start button hit, and hides the ink sprite. It then refreshes the button
        /// textures from CurrentLevel, and plays the click only when sound is on.
        /// </summary>
        public void OpenLevelSelectMenu()
        {
            while (TouchPanel.IsGestureAvailable)
            {
                TouchPanel.ReadGesture();
            }

            if (GameSettings.sound)
                SoundCheck.Play();

            StartBTN.ifHitted = true;
            currentGameState = GameState.LevelSelect;
            player.clearGesture();
            player.setPosition(-1000, -1000);

            UpdateLevelsList();
        }
        /// <summary>
        /// Clears gestures and hides the ink sprite, then toggles sound and swaps the icon; the
        /// click plays only when sound is being turned on. MainSettingsUpdated is raised and the
        /// new value is saved at once.
        /// </summary>
        public void SetSound()
        {
            while (TouchPanel.IsGestureAvailable)
            {
                TouchPanel.ReadGesture();
            }

            player.clearGesture();
            player.setPosition(-1000, -1000);
            
            if (GameSettings.sound)
            { 
                GameSettings.sound = false;
                SoundBTN = SoundBTNTextureOff;
            }
            else
            {
                GameSettings.sound = true;
                SoundBTN = SoundBTNTextureOn;
                SoundCheck.Play();
            }
            GameSettings.MainSettingsUpdated = true;
            SaveSettings();
        }

        /// <summary>
        /// Clears gestures and hides the ink sprite like the other menu actions, then opens the
        /// platform's review page for the app.
        /// </summary>
        public void RateGame()
        {
            while (TouchPanel.IsGestureAvailable)
            {
                TouchPanel.ReadGesture();
            }

            player.clearGesture();
            player.setPosition(-1000, -1000);

            MarketplaceReviewTask ReviewBlek = new MarketplaceReviewTask();
            ReviewBlek.Show();
        }
        #endregion

        #region - Collision Retangles -

        /// <summary>
        /// Matches StartBTN's initial position and 70x70 size.
        /// </summary>
        protected Rectangle NewGame()
        {
            return new Rectangle(680, 205, 70, 70);
        }
        /// <summary>
        /// Lower-right area of the Ad screen that exits the game.
        /// </summary>
        protected Rectangle ExitGame()
        {
            return new Rectangle(700, 414, 80, 50);
        }
        /// <summary>
        /// Area of the Ad image that opens the store detail page.
        /// </summary>
        protected Rectangle TryDuet()
        {
            return new Rectangle(306, 346, 162, 88);
        }
        /// <summary>
        /// The same rectangle the rate icon is drawn in on the menu.
        /// </summary>
        protected Rectangle RateStar()
        {
            return new Rectangle(685, 390, 70, 70);
        }

        /// <summary>
        /// The same rectangle the sound icon is drawn in on the menu.
        /// </summary>
        protected Rectangle SoundOnOff()
        {
            return new Rectangle(685, 20, 70, 70);
        }
        protected Rectangle BackFromStagesMenu()
        {
            // Everything left of x 560, where the level panel begins once fully slid in; drags are
            // also treated as panel scrolls only right of this x.
            return new Rectangle(0, 0, 560, 480);
        }

        #endregion
    }

}
