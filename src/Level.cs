/*
 * Loads everything a level needs and holds the state that the rest of the partial class works on.
 * LoadContent fills the sound, font and texture fields, groups the drop and black explosion sounds
 * into two lists and the help images into a third, and builds the pause-menu buttons. The sound
 * and finger-mode buttons take their look from GameSettings as it stands at load time. The ink
 * particle engine and the player are placed at (-1000, -1000), and loadLevels is called last,
 * after every asset field is set. The static currentLevel, currentLevelState and enteringLevel are
 * shared by all Level instances.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    public partial class Level : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Created in LoadContent from Game.GraphicsDevice, so it is null until content has loaded.
        /// </summary>
        SpriteBatch spriteBatch;

        /// <summary>
        /// Built in LoadContent with the InkDrop texture and placed at (-1000, -1000) until
        /// something else moves it.
        /// </summary>
        UserControlledSprite player;

        //Textures
        Texture2D PausedBG;
        /// <summary>
        /// Loaded from Images\PauseBTN, separately from the pause-menu button sprites below.
        /// </summary>
        Texture2D PauseBTNTexture;
        /// <summary>
        /// One of SoundOn and SoundOff becomes SoundBTN's texture, picked from GameSettings.sound
        /// when content loads.
        /// </summary>
        Texture2D SoundOn;
        Texture2D SoundOff;
        /// <summary>
        /// One of FingerOn and FingerOff becomes FingerModeBTN's texture, picked from
        /// GameSettings.SmallScreenMode when content loads.
        /// </summary>
        Texture2D FingerOn;
        Texture2D FingerOff;
        /// <summary>
        /// Help01 to Help03 are also added to HowToPlay in that order, so index 0 holds Help01 and
        /// index 2 holds Help03.
        /// </summary>
        Texture2D Help01;
        Texture2D Help02;
        Texture2D Help03;

        //HTP Images
        List<Texture2D> HowToPlay = new List<Texture2D>();

        //Pause Menu BTNs
        AutomatedSprite ContinueBTN;
        /// <summary>
        /// Like ContinueBTN, these buttons are built in LoadContent with fixed positions and are
        /// null before it runs.
        /// </summary>
        AutomatedSprite RateBTN;
        AutomatedSprite SoundBTN;
        AutomatedSprite FingerModeBTN;

        //Teleporting Game Play Level State
        bool Teleporting = false;

        //Teleporting Locations
        List<Rectangle> LevelTeleport = new List<Rectangle>();

        //Teleporting Circles Images
        List<AutomatedSprite> LevelTeleportCircles = new List<AutomatedSprite>();

        //Game Finished Flag
        bool GameFinished = false;

        //Health/Lives List
        List<AutomatedSprite> livesList = new List<AutomatedSprite>();
        /// <summary>
        /// Starts at 0, and the HowToPlay list it sits beside holds three images.
        /// </summary>
        int HTPCounter = 0;

        //Sounds
        SoundEffect Exp1;
        /// <summary>
        /// Exp1 to Exp17 load Sounds\Drop1 to Sounds\Drop17 and go into BallExpList in number
        /// order, so index i holds Exp(i+1); for example, index 16 is Exp17.
        /// </summary>
        SoundEffect Exp2;
        SoundEffect Exp3;
        SoundEffect Exp4;
        SoundEffect Exp5;
        SoundEffect Exp6;
        SoundEffect Exp7;
        SoundEffect Exp8;
        SoundEffect Exp9;
        SoundEffect Exp10;
        SoundEffect Exp11;
        SoundEffect Exp12;
        SoundEffect Exp13;
        SoundEffect Exp14;
        SoundEffect Exp15;
        SoundEffect Exp16;
        SoundEffect Exp17;
        //Sounds
        SoundEffect BlackExp1;
        /// <summary>
        /// BlackExp1 to BlackExp4 go into BallExpBlackList in number order, at indexes 0 to 3.
        /// </summary>
        SoundEffect BlackExp2;
        SoundEffect BlackExp3;
        SoundEffect BlackExp4;
        /// <summary>
        /// Loaded from Sounds\nextLevel and kept out of both explosion lists, so choosing from
        /// those lists can never pick it.
        /// </summary>
        SoundEffect LevelCompleted;

        //Sound Counters
        bool InvrseExpCounter = false;
        //Sounds Lists
        List<SoundEffect> BallExpList = new List<SoundEffect>();
        /// <summary>
        /// Holds the four black explosion sounds once LoadContent has run; before that it is empty.
        /// </summary>
        List<SoundEffect> BallExpBlackList = new List<SoundEffect>();
        //Pause Menu Botons Counter
        int PauseMenuBtnsLocationCounter = 0;

        //Explosion Random Play Counter
        int expPlayCounter = 0;

        //Level Number
        public static LevelNumber currentLevel;
        /// <summary>
        /// An instance field, unlike the static currentLevelState below, so each Level object keeps
        /// its own copy.
        /// </summary>
        public Level.LevelState PrvLevelState;
        //Updates Weather We ar in One of the levels
        public static LevelState currentLevelState;

        //Render Element
        List<AutomatedSprite> LevelBullets = new List<AutomatedSprite>();
        //Black Holes
        List<AutomatedSprite> LevelBlackHoles = new List<AutomatedSprite>();
        //Different Kinds of rotating Bullets
        List<RotatingBullets> LevelRotatingBullets = new List<RotatingBullets>();
        //Contains the diffeent shapes
        List<AutomatedCircles> LevelCircles = new List<AutomatedCircles>();
        //Contains the different colored amount of balls
        List<AutomatedBlackCircles> LevelBlackCircles = new List<AutomatedBlackCircles>();
        /// <summary>
        /// Static, so its value is shared by all Level instances and stays after one is disposed.
        /// </summary>
        public static bool enteringLevel = false;

        //Ink Particles
        ParticleEngine Ink;



        //Level Text Animation
        SpriteFont LevelTextFont;
        /// <summary>
        /// Starts empty, with LevelTextDisplayCompleted false and LevelTextColorCounter at 0.
        /// </summary>
        String LevelTextString = "";
        bool LevelTextDisplayCompleted = false;
        int LevelTextColorCounter = 0;
        /// <summary>
        /// A struct, so it holds default(Color) until it is assigned.
        /// </summary>
        Color LevelTextColor;

        //Circles
        Texture2D CircleBabyBlue;
        /// <summary>
        /// Like every circle texture field here, this one is loaded from Images\Circles in
        /// LoadContent under the same name.
        /// </summary>
        Texture2D CircleBabyBlue20;
        Texture2D CircleBabyBlue50;
        Texture2D CircleBabyBlue10;
        Texture2D CircleBabyBlue35;
        Texture2D CircleBabyBlue60;
        Texture2D CircleBabyBlue70;
        Texture2D CircleBabyBlue80;
        Texture2D CircleBabyBlue90;
        Texture2D CircleBabyBlue100;
        Texture2D CirclePurple50;
        Texture2D CirclePurple10;
        Texture2D CirclePurple60;
        Texture2D CirclePurple70;
        Texture2D CirclePurple35;
        Texture2D CircleOrange50;
        Texture2D CircleOrange10;
        Texture2D CircleOrange35;
        Texture2D CircleRed50;
        Texture2D CircleRed10;
        Texture2D CircleRed70;
        Texture2D CircleRed35;
        Texture2D CircleRed100;
        Texture2D CircleRed20;
        Texture2D CircleBlack70;
        Texture2D CircleBlack100;
        Texture2D CircleBlack80;
        Texture2D CircleBlack50;
        Texture2D CircleBlack25;
        Texture2D CircleBlack35;
        Texture2D CircleBlack15;
        Texture2D CircleTeleport80;
        Texture2D CircleWhite10;

        //Level Completed Flag
        bool LevelCompleated = false;

        //Set Level Complete Counter
        int levelcompletedCounter = 0;

        //Black Hole Variable
        bool BlackCollision = false;

        //Level Failed Counter
        int levelFailedCounter = 0;


        /// <summary>
        /// Only passes the game to the base component; all content is set up later in LoadContent.
        /// </summary>
        public Level(Game game)
            : base(game)
        {

        }

        /// <summary>
        /// Adds no setup of its own.
        /// </summary>
        public override void Initialize()
        {
            // For a DrawableGameComponent, the base Initialize leads to LoadContent, so the
            // content fields are filled by the time this returns.
            base.Initialize();
        }

        /// <summary>
        /// Must run before loadLevels needs any asset, because loadLevels is called at the end of
        /// this method, after all fields are assigned.
        /// </summary>
        protected override void LoadContent()
        {
            // Needs a ready graphics device; this is why it is created here and not in the
            // constructor.
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);

            //Load Explosion Sounds
            Exp1 = Game.Content.Load<SoundEffect>("Sounds\\Drop1");
            // The content manager caches assets by name, so loading the same asset again elsewhere
            // gives back the cached object.
            Exp2 = Game.Content.Load<SoundEffect>("Sounds\\Drop2");
            Exp3 = Game.Content.Load<SoundEffect>("Sounds\\Drop3");
            Exp4 = Game.Content.Load<SoundEffect>("Sounds\\Drop4");
            Exp5 = Game.Content.Load<SoundEffect>("Sounds\\Drop5");
            Exp6 = Game.Content.Load<SoundEffect>("Sounds\\Drop6");
            Exp7 = Game.Content.Load<SoundEffect>("Sounds\\Drop7");
            Exp8 = Game.Content.Load<SoundEffect>("Sounds\\Drop8");
            Exp9 = Game.Content.Load<SoundEffect>("Sounds\\Drop9");
            Exp10 = Game.Content.Load<SoundEffect>("Sounds\\Drop10");
            Exp11 = Game.Content.Load<SoundEffect>("Sounds\\Drop11");
            Exp12 = Game.Content.Load<SoundEffect>("Sounds\\Drop12");
            Exp13 = Game.Content.Load<SoundEffect>("Sounds\\Drop13");
            Exp14 = Game.Content.Load<SoundEffect>("Sounds\\Drop14");
            Exp15 = Game.Content.Load<SoundEffect>("Sounds\\Drop15");
            Exp16 = Game.Content.Load<SoundEffect>("Sounds\\Drop16");
            Exp17 = Game.Content.Load<SoundEffect>("Sounds\\Drop17");
            // The black explosion set lives in its own list, apart from the drop sounds.
            BlackExp1 = Game.Content.Load<SoundEffect>("Sounds\\BlackExp1");
            BlackExp2 = Game.Content.Load<SoundEffect>("Sounds\\BlackExp2");
            BlackExp3 = Game.Content.Load<SoundEffect>("Sounds\\BlackExp3");
            BlackExp4 = Game.Content.Load<SoundEffect>("Sounds\\BlackExp4");
            // Loaded from the nextLevel asset.
            LevelCompleted = Game.Content.Load<SoundEffect>("Sounds\\nextLevel");
            // The order of these Add calls fixes each sound's index in BallExpList, so adding,
            // removing or reordering a line shifts the index of every later sound.
            BallExpList.Add(Exp1);
            BallExpList.Add(Exp2);
            BallExpList.Add(Exp3);
            BallExpList.Add(Exp4);
            BallExpList.Add(Exp5);
            BallExpList.Add(Exp6);
            BallExpList.Add(Exp7);
            BallExpList.Add(Exp8);
            BallExpList.Add(Exp9);
            BallExpList.Add(Exp10);
            BallExpList.Add(Exp11);
            BallExpList.Add(Exp12);
            BallExpList.Add(Exp13);
            BallExpList.Add(Exp14);
            BallExpList.Add(Exp15);
            BallExpList.Add(Exp16);
            BallExpList.Add(Exp17);

            // These four Add calls fix the indexes 0 to 3 of BallExpBlackList in the same way.
            BallExpBlackList.Add(BlackExp1);
            BallExpBlackList.Add(BlackExp2);
            BallExpBlackList.Add(BlackExp3);
            BallExpBlackList.Add(BlackExp4);

            //load font
            LevelTextFont = Game.Content.Load<SpriteFont>("Fonts\\LevelTextFont");
            // load the BG
            PausedBG = Game.Content.Load<Texture2D>("Images\\BackGround");
            // The textures from here on come from the Images folder and its subfolders.
            PauseBTNTexture = Game.Content.Load<Texture2D>("Images\\PauseBTN");
            //Pause Menu Options
            SoundOn = Game.Content.Load<Texture2D>("Images\\Pause\\SoundONGrayBTN");
            // SoundOn and SoundOff are both loaded so either one can serve as the sound button's
            // texture.
            SoundOff = Game.Content.Load<Texture2D>("Images\\Pause\\SoundOffGrayBTN");
            FingerOn = Game.Content.Load<Texture2D>("Images\\Pause\\FingerModeOn");
            FingerOff = Game.Content.Load<Texture2D>("Images\\Pause\\FingerModeOff");
            //HTP
            Help01 = Game.Content.Load<Texture2D>("Images\\Help\\HTP01");
            // Help02 and Help03 load from the Images\Help folder, as Help01 does.
            Help02 = Game.Content.Load<Texture2D>("Images\\Help\\HTP02");
            Help03 = Game.Content.Load<Texture2D>("Images\\Help\\HTP03");
            // The order of these three Add calls decides the order of the images in HowToPlay.
            HowToPlay.Add(Help01);
            HowToPlay.Add(Help02);
            HowToPlay.Add(Help03);

            //Pause Menu BTNs
            ContinueBTN = new AutomatedSprite(Game.Content.Load<Texture2D>("Images\\Pause\\ContinueBTN"), new Vector2(585, 545), new Point(45, 80), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, 1, 0);
            // ContinueBTN and RateBTN load their textures inline and keep no separate texture
            // field.
            RateBTN = new AutomatedSprite(Game.Content.Load<Texture2D>("Images\\Pause\\RateGameBTN"), new Vector2(432, 545), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, 1, 0);
            // The sound button shows SoundOn when GameSettings.sound is true and SoundOff
            // otherwise; the choice is made only once, at load, and no other line in this method
            // changes it.
            if (GameSettings.sound == true)
                SoundBTN = new AutomatedSprite(SoundOn, new Vector2(292, 545), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, 1, 0);
            else
                SoundBTN = new AutomatedSprite(SoundOff, new Vector2(292, 545), new Point(70, 70), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, 1, 0);
            // The finger-mode button shows FingerOn when GameSettings.SmallScreenMode is true and
            // FingerOff otherwise, again decided only at load time.
            if (GameSettings.SmallScreenMode == true)
                FingerModeBTN = new AutomatedSprite(FingerOn, new Vector2(170, 530), new Point(40, 105), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, 1, 0);
            else
                FingerModeBTN = new AutomatedSprite(FingerOff, new Vector2(170, 530), new Point(40, 105), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, 1, 0);
            //CIRCLE Baby Blue
            CircleBabyBlue = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue");
            // The rest of the baby blue set follows, loaded to match each field's name.
            CircleBabyBlue50 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue50");
            CircleBabyBlue10 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue10");
            CircleBabyBlue20 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue20");
            CircleBabyBlue35 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue35");
            CircleBabyBlue60 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue60");
            CircleBabyBlue70 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue70");
            CircleBabyBlue80 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue80");
            CircleBabyBlue90 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue90");
            CircleBabyBlue100 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBabyBlue100");
            //CIRCLE Purple
            CirclePurple10 = Game.Content.Load<Texture2D>("Images\\Circles\\CirclePurple10");
            CirclePurple50 = Game.Content.Load<Texture2D>("Images\\Circles\\CirclePurple50");
            CirclePurple60 = Game.Content.Load<Texture2D>("Images\\Circles\\CirclePurple60");
            CirclePurple70 = Game.Content.Load<Texture2D>("Images\\Circles\\CirclePurple70");
            CirclePurple35 = Game.Content.Load<Texture2D>("Images\\Circles\\CirclePurple35");
            //CIRCLE Orange
            CircleOrange10 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleOrange10");
            CircleOrange50 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleOrange50");
            CircleOrange35 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleOrange35");
            //CIRCLE Black
            CircleBlack100 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack100");
            CircleBlack50 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack50");
            CircleBlack25 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack25");
            CircleBlack70 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack70");
            CircleBlack35 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack35");
            CircleBlack15 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack15");
            CircleBlack80 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleBlack80");
            //CIRCLE Red
            CircleRed20 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleRed20");
            CircleRed50 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleRed50");
            CircleRed70 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleRed70");
            CircleRed10 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleRed10");
            CircleRed35 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleRed35");
            CircleRed100 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleRed100");
            //CIRCLE GREEN TRANSPARNT
            CircleTeleport80 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleTeleport80");
            //CIRCLE White
            CircleWhite10 = Game.Content.Load<Texture2D>("Images\\Circles\\CircleWhite10");


            //Create a list of Textures for the ink texture
            List<Texture2D> InkTextures = new List<Texture2D>();
            // The ink list has one texture, the same InkDrop asset the player uses. Next, the ink
            // engine and the player are both placed at (-1000, -1000), and loadLevels runs once
            // all assets are in place.
            InkTextures.Add(Game.Content.Load<Texture2D>("Images\\InkDrop"));

            //Create Ink Explosion of the cnter of the game components
            Ink = new ParticleEngine(InkTextures, new Vector2(-1000, -1000), new Vector2(0, 0));

            //load tyhe player
            player = new UserControlledSprite(Game.Content.Load<Texture2D>("Images\\InkDrop"), new Vector2(-1000, -1000), new Point(20, 20), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), 0);


            //Load the current loaded level
            loadLevels();

            // Comes after loadLevels, so the level is already loaded when the base LoadContent
            // runs.
            base.LoadContent();
        }
    }
}
