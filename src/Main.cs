/*
 * Runs the whole game loop for a 2D shooter on XNA. The constructor builds the shared game objects
 * and hands each one the references it needs. LoadContent loads every texture and font. Update and
 * Draw both branch on transitional.getTransState() and getStageCount(), so the state object is the
 * single switch that picks which logic runs and which screen is drawn each frame. The exiting flag
 * is shared by both methods: it idles gameplay in Update and overlays a confirm prompt in Draw. In
 * play state, Update runs in a fixed order: movement, location updates, hit checks, removal of
 * dead items, then lives, score, win and transition checks.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion
namespace PastryWars
{
    /// <summary>
    /// Game subclass that owns all collaborators and routes each frame to them. Every collaborator
    /// is created once in the constructor and kept for the life of the game. A restart after game
    /// over resets these objects in place rather than rebuilding them.
    /// </summary>
    public class Main : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Seconds spent on the game over screen. It is added to each Update in that state and set
        /// back to 0 when a restart is accepted, so the 1.5 second input delay starts again on
        /// every game over.
        /// </summary>
        double gameOverTime;
        Enemy enemy;
        /// <summary>
        /// Guards the game over save so it happens once per visit. It goes 0 to 1 on the first game
        /// over frame and back to 0 on restart.
        /// </summary>
        int gameOverCount = 0;
        /// <summary>
        /// Exit confirmation flag. While it is true, Update skips the transition and play branches,
        /// and Draw overlays the confirm text on whatever screen is current. Pressing B on the
        /// controller clears it again.
        /// </summary>
        bool exiting;
        RotationBoss rotationBoss;
        TitleScreen titleScreen;
        Player player;
        GameTime gameTime = new GameTime();
        CleanUp cleanUp;
        Audio audio;
        FieldDetection field;
        Hearts hearts;
        ScoreKeeper scoreKeeper;
        Victory victory;
        EnemyInitializer enemyInitializer;
        LocationUpdater locationUpdater;
        Transitional transitional;
        Storage storage;
        Animation animation;
        Input input;
        GraphicsDeviceManager graphics;
        ContentManager content;
        Texture2D cakeBossVictory, rotationBossTexture, rotationMiniSheet, titleScreenTexture, backGround, playerSpriteSheet, cupcakeSpriteSheet, starTexture, cookieTexture, pieSheet, cakeSheet, playerPortraitTexture, heartTexture, gameOverTexture, scoreSheet, cakeBossSpriteSheet, pieBossTexture, gingerBossTexture, flanVictory, cursor, options, pieLadyVictory, gingerBossVictory;
        Texture2D fireball, creditScreen, fire, howToPlayTexture;
        /// <summary>
        /// Local aliases for the GameState values that are compared against
        /// transitional.getTransState(). The credits state has no alias and is compared directly in
        /// Draw.
        /// </summary>
        GameState titleState = GameState.aTitleState;
        GameState playState = GameState.aPlayState;
        GameState transitionState = GameState.aTransition;
        GameState gameOver = GameState.aGameOver;
        GameState optionsState = GameState.aOptions;
        GameState howToPlay = GameState.aHowToPlay;
        /// <summary>
        /// Player projectiles. The same list goes to createStar, the location updater, every hit
        /// check and cleanUp.removeItems, and it is emptied on each transition frame.
        /// </summary>
        List<Star> starList;
        SpriteFont transitionFont, lifeFont, victoryFont, optionsFont;
        /// <summary>
        /// BackGroundBatch draws full-screen images and the HUD, and ForeGroundBatch draws sprites.
        /// In Draw the background batch is always begun and ended before the foreground batch, so
        /// sprites land on top.
        /// </summary>
        SpriteBatch ForeGroundBatch, BackGroundBatch;
        /// <summary>
        /// Builds collaborators in dependency order. Each constructor receives objects created on
        /// earlier lines, and a field used before its assignment would still be null. Moving a line
        /// above one of its arguments, such as player above input or field above animation, would
        /// pass null in.
        /// </summary>
        public Main()
        {
           
            starList = new List<Star>();
            enemy = new Enemy();
            cleanUp = new CleanUp();
            rotationBoss = new RotationBoss();
            // Same call the game over reset makes after clearTheta, so the rotation boss starts
            // from the same setup on the first run and on every restart.
            rotationBoss.addTheta();
            input = new Input();
            player = new Player(input);
            titleScreen = new TitleScreen(input);
            animation = new Animation(player, cleanUp);
            field = new FieldDetection(cleanUp, player, animation);
            victory = new Victory(field);
            storage = new Storage(input);
            scoreKeeper = new ScoreKeeper(field, storage);
            hearts = new Hearts(scoreKeeper, field);
            transitional = new Transitional(victory, field, titleScreen, hearts, input, scoreKeeper, storage);
            locationUpdater = new LocationUpdater(field, player, cleanUp, rotationBoss, transitional);
            enemyInitializer = new EnemyInitializer(field, rotationBoss);
            audio = new Audio(player, field, victory, transitional, titleScreen);
            // Gamer services must be registered for the Guide to work. Update catches
            // GuideAlreadyVisibleException from the storage request.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            graphics = new GraphicsDeviceManager(this);
            // Separate ContentManager built from Services rather than the Game's own Content. That
            // is why every asset path in LoadContent carries the full "Content/Content/" prefix.
            content = new ContentManager(Services);
            // Every Draw coordinate is an absolute pixel position for this 736 by 552 back buffer.
            // Examples are the player at y 416 and the HUD high score at x 582, so changing the
            // size means moving those numbers too.
            graphics.PreferredBackBufferWidth = 736;
            graphics.PreferredBackBufferHeight = 552;
        }
        /// <summary>
        /// base.Initialize triggers LoadContent in XNA, so audio setup runs after all textures and
        /// fonts are loaded.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            audio.initializeAudio();

        }
        /// <summary>
        /// Loads every asset once. Draw uses these fields without null checks, so an asset that
        /// fails to load throws here at startup rather than mid-game.
        /// </summary>
        protected override void LoadContent()
        {
            howToPlayTexture = content.Load<Texture2D>("Content/Content/HowToPlay");
            fire = content.Load<Texture2D>("Content/Content/fireicon");
            fireball = content.Load<Texture2D>("Content/Content/specialSheet");
            gingerBossVictory = content.Load<Texture2D>("Content/Content/gingerBossVictory");
            creditScreen = content.Load<Texture2D>("Content/Content/creditScreen");
            pieLadyVictory = content.Load<Texture2D>("Content/Content/PieLadyVictory");
            victoryFont = content.Load<SpriteFont>("Content/Content/SpriteFont3");
            cakeBossVictory = content.Load<Texture2D>("Content/Content/victory1");
            gingerBossTexture = content.Load<Texture2D>("Content/Content/gingerBoss");
            pieBossTexture = content.Load<Texture2D>("Content/Content/pieBoss");
            rotationBossTexture = content.Load<Texture2D>("Content/Content/rotationBoss");
            rotationMiniSheet = content.Load<Texture2D>("Content/Content/rotationMini");
            cakeBossSpriteSheet = content.Load<Texture2D>("Content/Content/cakeBossSpriteSheet");
            scoreSheet = content.Load<Texture2D>("Content/Content/scoreSheet");
            cakeSheet = content.Load<Texture2D>("Content/Content/cakeTexture");
            titleScreenTexture = content.Load<Texture2D>("Content/Content/titleScreen");
            backGround = content.Load<Texture2D>("Content/Content/backGround");
            playerSpriteSheet = content.Load<Texture2D>("Content/Content/playerSpriteSheet");
            cupcakeSpriteSheet = content.Load<Texture2D>("Content/Content/cupcakeSpriteSheet");
            starTexture = content.Load<Texture2D>("Content/Content/star");
            pieSheet = content.Load<Texture2D>("Content/Content/pieSheet");
            transitionFont = content.Load<SpriteFont>("Content/Content/SpriteFont1");
            cookieTexture = content.Load<Texture2D>("Content/Content/cookie");
            playerPortraitTexture = content.Load<Texture2D>("Content/Content/playerPortrait");
            heartTexture = content.Load<Texture2D>("Content/Content/heart");
            gameOverTexture = content.Load<Texture2D>("Content/Content/gameOver");
            lifeFont = content.Load<SpriteFont>("Content/Content/SpriteFont2");
            flanVictory = content.Load<Texture2D>("Content/Content/FlanVictory");
            optionsFont = content.Load<SpriteFont>("Content/Content/SpriteFont4");
            cursor = content.Load<Texture2D>("Content/Content/cursor");
            options = content.Load<Texture2D>("Content/Content/options");

            // Create a new SpriteBatch, which can be used to draw textures.
            ForeGroundBatch = new SpriteBatch(graphics.GraphicsDevice);
            // Both batches share one graphics device. They are two objects only so that background
            // and foreground can be begun and ended separately.
            BackGroundBatch = new SpriteBatch(graphics.GraphicsDevice);
        }

        /// <summary>
        /// Releases everything loaded through this content manager, since all assets in LoadContent
        /// were loaded through it.
        /// </summary>
        protected override void UnloadContent()
        {
            content.Unload();
        }

        /// <summary>
        /// Per-frame logic. The always-run steps (exit handling, storage, music, A press, menu
        /// navigation) happen before the state-specific branch. Pause input is read last, so a
        /// pause toggle takes effect on the next frame's check.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Updates registered components, including gamer services, before any game logic reads
            // input or storage this frame.
            base.Update(gameTime);

            // Exit chosen from the title menu saves the high score first and then calls Exit. Exit
            // only requests the loop to stop, so the rest of this Update still runs, with exiting
            // true keeping the gameplay branches idle.
            if(transitional.getTransState()==titleState&&transitional.exit())
            {
                exiting = true;
                storage.saveGame(scoreKeeper.getHighScore());
                Exit();
            }

            // Exit the game when back is pressed.
            if (input.GetConnectedController(transitional.getTransState(), transitional.getStageCount()).Buttons.Back == ButtonState.Pressed || exiting == true)
            {
                exiting = true;

                // Checked in the same frame as Back too, so Back and A held together quit at once.
                if (input.GetConnectedController(transitional.getTransState(), transitional.getStageCount()).Buttons.A == ButtonState.Pressed)
                {
                    this.Exit();
                }

                else if (input.GetConnectedController(transitional.getTransState(), transitional.getStageCount()).Buttons.B == ButtonState.Pressed)
                {
                    exiting = false;
                }
                
            }

            //Storage Request
            try
            {
                // May open the storage Guide. If the Guide is already showing, the exception skips
                // setHighScore for this frame and is not rethrown, so the game keeps running.
                storage.requestStorage();
                scoreKeeper.setHighScore();
            }
            catch (GuideAlreadyVisibleException)
            {
                // Inside the catch, base.Update runs a second time within this frame.
                base.Update(gameTime);
            }

            // Called every frame in every state, including the menus and game over.
            audio.playMusic();
            //update controls

            input.PressA(transitional.getTransState(), transitional.getStageCount());
            // Runs every frame regardless of state, with the real frame time, so its timing is not
            // tied to the branches below.
            transitional.startGameTransition(gameTime);

            // The three menu navigation calls also run every frame in all states, and each
            // receives the current state and stage.
            titleScreen.changeOptionTitle(transitional.getTransState(), transitional.getStageCount());
            titleScreen.changeOptionSubMenu(transitional.getTransState(), transitional.getStageCount());
            titleScreen.changeOptionOption(transitional.getTransState(), transitional.getStageCount());

            // Runs on every frame while the state is transition, not once. Enemy setup for the
            // current stage count is redone and bullets, stars and player state are cleared each
            // frame, so the play state always starts from a fresh field built for that stage.
            if (transitional.getTransState() == transitionState && !exiting)
            {

                animation.clearAnimations();
                transitional.transitionalTimer(gameTime);
                scoreKeeper.addScore();

                // The stage number chooses the enemy layout. Boss stages are multiples of 5, as
                // Draw shows for stages 5, 10, 15 and 20.
                enemyInitializer.initializeEnemies(transitional.getStageCount());
                field.getEnemyBullets().Clear();
                starList.Clear();
                player.playerClearAll();

            }

            else if (transitional.getTransState() == playState && !exiting)
            {
                // While paused, nothing in play state moves or is checked. pressPause at the end
                // of Update still runs, so unpausing is possible.
                if (!input.getPauseState())
                {
                    // While the power-up is active, normal play is suspended: no movement,
                    // spawning or hit checks. Only the special audio and ClearCookies run until
                    // GetPowerUp returns false.
                    if (!player.GetPowerUp())
                    {
                        // New stars spawn at playerX plus 90 and y 450. With the player drawn at y
                        // 416 from a 100 by 100 frame, that is inside the player sprite. For
                        // example, playerX 200 gives a star at 290, 450.
                        player.createStar(starList, player.playerX + 90, 450, transitional.getTransState(), transitional.getStageCount());
                        player.SpecialAttack(transitional.getTransState(), transitional.getStageCount());
                        player.PlayerMovement(transitional.getTransState(), transitional.getStageCount());
                        
                        // Positions move before any hit check, so collisions are tested against
                        // this frame's positions. The speed-up count comes from transitional.
                        locationUpdater.updateLocations(gameTime, starList, transitional.getSpeedUpCount());

                        // Player projectiles are tested against each regular enemy type, then
                        // enemy fire against the player.
                        field.checkHitsCupCakes(starList);
                        field.checkHitsCakes(starList);
                        field.checkHitsPies(starList);
                        field.checkHitsPlayer();
                        // Must follow checkHitsPlayer because it reads the player hit result from
                        // this frame.
                        player.playerImmunity(field.getPlayerHit(), gameTime);
                        // Each boss check receives the stage count, so it runs on every frame and
                        // is given the stage to test against.
                        field.checkHitsCakeBoss(starList, transitional.getStageCount());
                        field.checkHitsPieBoss(starList, transitional.getStageCount());
                        field.checkHitsFlanBoss(starList, transitional.getStageCount());
                        field.checkHitsGingerBoss(starList, transitional.getStageCount());

                        // Removal runs after all hit checks so that items marked this frame are
                        // dropped before lives, score and victory are evaluated. The four
                        // animation lists are passed so finished animations are trimmed as well.
                        cleanUp.removeItems(starList, field.getEnemyBullets(), field.getBBulletList(), field.getCakeList(), field.getCupCakeList(), field.getPieList(), field.getBossList(), field.getMiniList(), field.getRotationList(), animation.getCakesToAnimate(), animation.getCupCakesToAnimate(), animation.getPiesToAnimate(), animation.getMiniToAnimate());

                        // Lives, score, win check and extra life run before victoryTransition and
                        // gameOver, so a state change in this frame reflects the hits just
                        // processed.
                        hearts.takeAwayHearts(transitional.getTransState());
                        scoreKeeper.addScore();
                        victory.checkWin(transitional.getTransState(), transitional.getStageCount(), transitional.getSpeedUpCount());
                        hearts.checkExtraLife();

                        transitional.victoryTransition();
                        transitional.gameOver();

                        audio.playAudio();
                        // Field reset and cleanUp.clearAll come last, after audio has reacted to
                        // this frame's events.
                        field.ClearField();

                        cleanUp.clearAll();
                    }

                    else
                    {
                        //Go To FireBall
                        audio.playSpecial(gameTime);
                        // The power-up state and the real frame time are passed in, so cookie
                        // clearing during the special is driven by elapsed time.
                        field.ClearCookies(player.GetPowerUp(), gameTime);
                    }
                }
            }

            else if (transitional.getTransState() == gameOver)
            {
                // Accumulates real seconds on the game over screen. The field is never reset on
                // entry, only on restart at the line below.
                gameOverTime = gameOverTime + gameTime.ElapsedGameTime.TotalSeconds;
                // Saves the high score once on the first game over frame. The count then blocks
                // repeat saves until a restart sets it back to 0.
                if (gameOverCount == 0)
                {
                    storage.saveGame(scoreKeeper.getHighScore());
                    gameOverCount++;
                }
                // Start is ignored for the first 1.5 seconds, which is about 90 frames at 60
                // updates per second, so a button still held from play does not restart at once.
                if (input.getPressStart() && gameOverTime >= 1.5)
                {
                    gameOverTime = 0;

                    // Restart sequence. It resets state, score and player, then refills power-ups
                    // to 1, empties every enemy list, and resets audio flags, the rotation boss
                    // and menu selections, so the next run starts like the first.
                    transitional.resetTrans();
                    scoreKeeper.resetScore();
                    player.playerClearAll();

                    // Power-up stock goes back to 1, the same value shown by the fire icon counter
                    // in the HUD.
                    player.PowerUpNo = 1;

                    // Each enemy and boss list is emptied before resetField is called.
                    field.getCakeList().Clear();
                    field.getCupCakeList().Clear();
                    field.getPieList().Clear();
                    field.getRotationList().Clear();
                    field.getMiniList().Clear();
                    field.getBossList().Clear();
                    field.resetField();

                    // Audio flags are reset to the same values used for a fresh game: play-once 0,
                    // special 1 and fireball 1.
                    audio.setPlayOnce = 0;
                    audio.setSpecial = 1;
                    audio.setFireball = 1;

                    // Clearing before adding keeps the rotation boss from collecting a second set
                    // of theta values on each restart.
                    rotationBoss.clearTheta();
                    rotationBoss.addTheta();

                    titleScreen.resetOptions();
                    titleScreen.resetOptionOptions();

                    // Re-arms the one-time game over save for the next game over.
                    gameOverCount = 0;
                }
            }

            // Read after all branches, so a pause pressed this frame is seen by the pause check on
            // the next Update.
            input.pressPause(transitional.getTransState(), transitional.getStageCount());
        }


        /// <summary>
        /// Draws exactly one screen chosen by the same state and stage used in Update, then the
        /// exit overlay on top. Each branch pairs every Begin with an End before the next batch
        /// starts.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            //Image Draws
            if (transitional.getTransState() == titleState)
            {
                // The title state covers both the main menu at stage 1 and the victory screens
                // shown after a boss. Those come at stage counts 6, 11 and 16, one past the boss
                // stages 5, 10 and 15.
                BackGroundBatch.Begin();

                if (transitional.getStageCount() == 1)
                {
                    BackGroundBatch.Draw(titleScreenTexture, new Vector2(0, 0), Color.White);

                    BackGroundBatch.DrawString(optionsFont, "Start", new Vector2(335, 300), Color.Black);
                    BackGroundBatch.DrawString(optionsFont, "Options", new Vector2(335, 330), Color.Black);
                    BackGroundBatch.DrawString(optionsFont, "How To Play", new Vector2(335, 360), Color.Black);
                    BackGroundBatch.DrawString(optionsFont, "Credits", new Vector2(335, 390), Color.Black);
                    BackGroundBatch.DrawString(optionsFont, "Exit", new Vector2(335, 420), Color.Black);

                    // Only the first option getter that returns true gets the cursor, checked in
                    // menu order, so at most one cursor is drawn.
                    if(titleScreen.getStartOption())
                        BackGroundBatch.Draw(cursor, new Vector2(315, 305), Color.White);

                    else if (titleScreen.getOptionsOption())
                        BackGroundBatch.Draw(cursor, new Vector2(315, 340), Color.White);

                    else if (titleScreen.getHowToPlay())
                        BackGroundBatch.Draw(cursor, new Vector2(315, 370), Color.White);

                    else if (titleScreen.getCreditsOption())
                        BackGroundBatch.Draw(cursor, new Vector2(315, 400), Color.White);

                    else if (titleScreen.getExitOption())
                        BackGroundBatch.Draw(cursor, new Vector2(315, 430), Color.White);

                }

                else if (transitional.getStageCount() == 6)
                {
                    // Shown at stage 6, after the stage 5 cake boss. The "Press A" text is drawn
                    // here, but the key is handled outside Draw.
                    BackGroundBatch.Draw(cakeBossVictory, new Vector2(0, 0), Color.White);
                    BackGroundBatch.DrawString(victoryFont, "Congratulations!", new Vector2(250, 240), Color.White);
                    BackGroundBatch.DrawString(transitionFont, "Press A To Continue", new Vector2(250, 300), Color.White);
                }
                else if (transitional.getStageCount() == 11)
                {
                    BackGroundBatch.Draw(flanVictory, new Vector2(0, 0), Color.White);
                    BackGroundBatch.DrawString(victoryFont, "Congratulations!", new Vector2(250, 240), Color.White);
                    BackGroundBatch.DrawString(transitionFont, "Press A To Continue", new Vector2(250, 300), Color.White);
                }
                else if (transitional.getStageCount() == 16)
                {
                    BackGroundBatch.Draw(pieLadyVictory, new Vector2(0, 0), Color.White);
                    BackGroundBatch.DrawString(victoryFont, "Congratulations!", new Vector2(250, 240), Color.White);
                    BackGroundBatch.DrawString(transitionFont, "Press A To Continue", new Vector2(250, 300), Color.White);
                }

                BackGroundBatch.End();
            }

            else if (transitional.getTransState() == optionsState)
            {
                // Options screen. Both "On" and "Off" are first drawn in black for each row, and
                // then the current setting is redrawn in orange at the same spot, which highlights
                // it.
                BackGroundBatch.Begin();
                BackGroundBatch.Draw(options, new Vector2(0, 0), Color.White);

                //DRAW WORDS
                BackGroundBatch.DrawString(optionsFont, "Music", new Vector2(335, 270), Color.Black);
                
                BackGroundBatch.DrawString(optionsFont, "Sound", new Vector2(335, 300), Color.Black);
                BackGroundBatch.DrawString(optionsFont, "Back", new Vector2(335, 330), Color.Black);

                BackGroundBatch.DrawString(optionsFont, "On", new Vector2(425, 270), Color.Black);
                BackGroundBatch.DrawString(optionsFont, "Off", new Vector2(475, 270), Color.Black);
                BackGroundBatch.DrawString(optionsFont, "Off", new Vector2(475, 300), Color.Black);
                BackGroundBatch.DrawString(optionsFont, "On", new Vector2(425, 300), Color.Black);

                // Cursor rows follow the text rows: Music at 270, Sound at 300 and Back at 330,
                // with the cursor 10 pixels lower.
                if(titleScreen.getMusicOption())
                    BackGroundBatch.Draw(cursor, new Vector2(315, 280), Color.White);
                else if (titleScreen.getSoundOption())
                    BackGroundBatch.Draw(cursor, new Vector2(315, 310), Color.White);
                else if (titleScreen.getBackOption())
                    BackGroundBatch.Draw(cursor, new Vector2(315, 340), Color.White);

                // The else branch tests false explicitly, so exactly one of the two words is
                // highlighted for each setting.
                if (titleScreen.getSound())
                    BackGroundBatch.DrawString(optionsFont, "On", new Vector2(425, 300), Color.Orange);
                else if (titleScreen.getSound() == false)
                    BackGroundBatch.DrawString(optionsFont, "Off", new Vector2(475, 300), Color.Orange);


                if (titleScreen.getMusic())
                    BackGroundBatch.DrawString(optionsFont, "On", new Vector2(425, 270), Color.Orange);
                else if (titleScreen.getMusic() == false)
                    BackGroundBatch.DrawString(optionsFont, "Off", new Vector2(475, 270), Color.Orange);


                BackGroundBatch.End();
            }

            else if (transitional.getTransState() == GameState.aCredits)
            {
                BackGroundBatch.Begin();
                BackGroundBatch.Draw(creditScreen, new Vector2(0, 0), Color.White);
                BackGroundBatch.End();
            }

            else if (transitional.getTransState() == transitionState)
            {
                // Transition screen. It shows the HUD, the player's first sprite frame and a
                // static preview of the coming stage with a "Player Ready!" banner.
                BackGroundBatch.Begin();

                BackGroundBatch.Draw(backGround, new Vector2(0, 0), Color.White);
                BackGroundBatch.Draw(playerPortraitTexture, new Vector2(50, 50), Color.White);

                // Score and high score panels are the left and right halves of one sheet. The
                // source rectangles (0,0,105,55) and (106,0,105,55) take the two 105 pixel wide
                // panels, skipping one pixel between them.
                BackGroundBatch.Draw(scoreSheet, new Vector2(50, 160), new Rectangle(0, 0, 105, 55), Color.White);
                BackGroundBatch.DrawString(transitionFont, "" + scoreKeeper.getScore(), new Vector2(55, 185), Color.White);

                BackGroundBatch.Draw(scoreSheet, new Vector2(582, 160), new Rectangle(106, 0, 105, 55), Color.White);
                BackGroundBatch.DrawString(transitionFont, "" + scoreKeeper.getHighScore(), new Vector2(587, 185), Color.White);

                BackGroundBatch.Draw(heartTexture, new Vector2(65, 140), Color.White);
                BackGroundBatch.DrawString(lifeFont, "X" + hearts.getLives(), new Vector2(80, 140), Color.White);

                BackGroundBatch.Draw(fire, new Vector2(595, 135), Color.White);
                BackGroundBatch.DrawString(lifeFont, "X" + player.GetPowerUpNo(), new Vector2(616, 140), Color.White);

                BackGroundBatch.End();

                ForeGroundBatch.Begin();
                ForeGroundBatch.Draw(playerSpriteSheet, new Vector2(player.playerX, 416), new Rectangle(0, 0, 100, 100), Color.White);

                // Stage counts that are not multiples of 5 preview the regular enemies. Multiples
                // of 5 fall to the boss previews below, and only 5, 10, 15 and 20 have one.
                if (transitional.getStageCount() % 5 != 0)
                {
                    foreach (Enemy sprite in field.getPieList())
                    ForeGroundBatch.Draw(pieSheet, new Vector2(sprite.pieX, sprite.pieY), new Rectangle(0, 0, 50, 50), Color.White);

                    foreach (Enemy sprite in field.getCupCakeList())
                    ForeGroundBatch.Draw(cupcakeSpriteSheet, new Vector2(sprite.cupcakeX, sprite.cupcakeY), new Rectangle(0, 0, 25, 25), Color.White);

                    foreach (Enemy sprite in field.getCakeList())
                    ForeGroundBatch.Draw(cakeSheet, new Vector2(sprite.cakeX, sprite.cakeY), new Rectangle(0, 0, 75, 75), Color.White);
                }
                else
                {
                    if (transitional.getStageCount() == 5)
                    {
                        // During the transition, the cake and flan boss labels show "X" with no
                        // hit count appended. Only the gingerbread preview appends getGingerHits.
                        ForeGroundBatch.Draw(cakeBossSpriteSheet, new Vector2(250, 80), new Rectangle(0, 0, 200, 200), Color.White);
                        ForeGroundBatch.DrawString(transitionFont, "The Cake", new Vector2(51, 230), Color.Red);

                        ForeGroundBatch.DrawString(lifeFont, "Left Eye: ", new Vector2(53, 255), Color.Red);
                        ForeGroundBatch.Draw(heartTexture, new Vector2(108, 255), Color.Red);
                        ForeGroundBatch.DrawString(lifeFont, "X", new Vector2(123, 255), Color.Red);

                        ForeGroundBatch.DrawString(lifeFont, "Right Eye: ", new Vector2(53, 275), Color.Red);
                        ForeGroundBatch.Draw(heartTexture, new Vector2(113, 275), Color.Red);
                        ForeGroundBatch.DrawString(lifeFont, "X", new Vector2(128, 275), Color.Red);
                    }
                    else if (transitional.getStageCount() == 10)
                    {
                        ForeGroundBatch.Draw(rotationBossTexture, new Vector2(300, 155), Color.White);

                        foreach(RotationBoss sprite in field.getMiniList())
                        ForeGroundBatch.Draw(rotationMiniSheet, new Vector2(sprite.miniHitBoxX - 25, sprite.miniHitBoxY - 25), new Rectangle(0, 0, 50, 50), Color.White);
                        
                        ForeGroundBatch.DrawString(transitionFont, "The Flan", new Vector2(51, 230), Color.Red);

                        ForeGroundBatch.DrawString(lifeFont, "Flan: ", new Vector2(53, 255), Color.Red);
                        ForeGroundBatch.Draw(heartTexture, new Vector2(83, 255), Color.Red);
                        ForeGroundBatch.DrawString(lifeFont, "X", new Vector2(98, 255), Color.Red);

                    }
                    else if (transitional.getStageCount() == 15)
                    {
                        ForeGroundBatch.DrawString(transitionFont, "The Pie", new Vector2(51, 230), Color.Red);
                        ForeGroundBatch.DrawString(transitionFont, "Lady", new Vector2(51, 255), Color.Red);
                        ForeGroundBatch.DrawString(lifeFont, "Pie Lady: ", new Vector2(53, 280), Color.Red);
                        ForeGroundBatch.Draw(heartTexture, new Vector2(108,280), Color.Red);
                        ForeGroundBatch.DrawString(lifeFont, "X", new Vector2(123, 280), Color.Red);

                        foreach(Enemy sprite in field.getBossList())
                        ForeGroundBatch.Draw(pieBossTexture, new Vector2( sprite.pieLadyX, sprite.pieLadyY), Color.White);
                           
                    }
                    else if (transitional.getStageCount() == 20)
                    {
                        ForeGroundBatch.DrawString(transitionFont, "The", new Vector2(51, 230), Color.Red);
                        ForeGroundBatch.DrawString(transitionFont, "GingerBread", new Vector2(51, 255), Color.Red);
                        ForeGroundBatch.DrawString(transitionFont, "Man:", new Vector2(51, 280), Color.Red);

                        ForeGroundBatch.DrawString(lifeFont, "Ginger Man: ", new Vector2(53, 305), Color.Red);
                        ForeGroundBatch.Draw(heartTexture, new Vector2(123, 305), Color.Red);
                        ForeGroundBatch.DrawString(lifeFont, "X"+field.getGingerHits(), new Vector2(139, 305), Color.Red);
                        //draw ginger boss
                        ForeGroundBatch.Draw(gingerBossTexture, new Vector2(220, 60), Color.White);
                    }
                }

                // Banner text follows the player's x position, and the stage number sits 25 pixels
                // right of it.
                ForeGroundBatch.DrawString(transitionFont, "Player Ready!", new Vector2(player.playerX, 230), Color.White);
                ForeGroundBatch.DrawString(transitionFont, "Stage " + transitional.getStageCount(), new Vector2(player.playerX + 25, 250), Color.White);

                ForeGroundBatch.End();
            }

            else if (transitional.getTransState() == playState)
            {
                //Sprite drawing
                BackGroundBatch.Begin();
                // The play HUD draws the same panels and counters as the transition HUD at the
                // same positions, so the screen does not jump when play starts.
                BackGroundBatch.Draw(backGround, new Vector2(0, 0), Color.White);
                BackGroundBatch.Draw(heartTexture, new Vector2(65, 140), Color.White);
                BackGroundBatch.DrawString(lifeFont, "X" + hearts.getLives(), new Vector2(80, 140), Color.White);
                BackGroundBatch.Draw(playerPortraitTexture, new Vector2(50, 50), Color.White);
                BackGroundBatch.Draw(scoreSheet, new Vector2(50, 160), new Rectangle(0, 0, 105, 55), Color.White);
                BackGroundBatch.DrawString(transitionFont, "" + scoreKeeper.getScore(), new Vector2(55, 185), Color.White);

                BackGroundBatch.Draw(scoreSheet, new Vector2(582, 160), new Rectangle(106, 0, 105, 55), Color.White);
                BackGroundBatch.DrawString(transitionFont, "" + scoreKeeper.getHighScore(), new Vector2(587, 185), Color.White);

                BackGroundBatch.Draw(fire, new Vector2(595, 135), Color.White);
                BackGroundBatch.DrawString(lifeFont, "X" + player.GetPowerUpNo(), new Vector2(616, 140), Color.White);
                
                BackGroundBatch.End();

                ForeGroundBatch.Begin();
                // Unlike the transition screen, the player is drawn through animation, so its
                // frame can change.
                animation.drawPlayer(playerSpriteSheet, ForeGroundBatch, player.playerX, 416, Color.White);

                if(transitional.getStageCount()==5)
                {
                    // The cake boss frame is picked from the boss list count. With 2 entries the
                    // top row is used. With 1 entry, the row at y 402 is used if getRightEyeHits()
                    // is 0, otherwise the row at y 201 if getLeftEyeHits() is 0. If neither
                    // applies, no boss frame is drawn.
                    if (field.getBossList().Count == 2)
                        ForeGroundBatch.Draw(cakeBossSpriteSheet, new Vector2(250, 80), new Rectangle(0, 0, 200, 200), Color.White);

                    else if (field.getBossList().Count == 1 && field.getRightEyeHits() == 0)
                        ForeGroundBatch.Draw(cakeBossSpriteSheet, new Vector2(250, 80), new Rectangle(0, 402, 200, 200), Color.White);

                    else if (field.getBossList().Count == 1 && field.getLeftEyeHits() == 0)
                        ForeGroundBatch.Draw(cakeBossSpriteSheet, new Vector2(250, 80), new Rectangle(0, 201, 200, 200), Color.White);

                    ForeGroundBatch.DrawString(transitionFont, "The Cake", new Vector2(51, 230), Color.Red);

                    ForeGroundBatch.DrawString(lifeFont, "Left Eye: ", new Vector2(53, 255), Color.Red);
                    ForeGroundBatch.Draw(heartTexture, new Vector2(108, 255), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "X" + field.getLeftEyeHits(), new Vector2(123, 255), Color.Red);

                    ForeGroundBatch.DrawString(lifeFont, "Right Eye: ", new Vector2(53, 275), Color.Red);
                    ForeGroundBatch.Draw(heartTexture, new Vector2(113, 275), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "X" +field.getRightEyeHits(), new Vector2(128, 275), Color.Red);
                }
                else if (transitional.getStageCount() == 10)
                {
                    // Stage 10 draws the rotation boss, the live minis, and any minis still
                    // animating, all with the same 25 pixel centering offset.
                    foreach (RotationBoss sprite in field.getRotationList())
                        ForeGroundBatch.Draw(rotationBossTexture, new Vector2(sprite.rotationBossX, sprite.rotationBossY), Color.White);

                    foreach (RotationBoss sprite in field.getMiniList())
                        ForeGroundBatch.Draw(rotationMiniSheet, new Vector2(sprite.miniHitBoxX - 25, sprite.miniHitBoxY - 25), new Rectangle(0, 0, 50, 50), Color.White);

                    foreach (RotationBoss sprite in animation.getMiniToAnimate())
                        animation.drawMini(rotationMiniSheet, ForeGroundBatch, sprite.miniHitBoxX - 25, sprite.miniHitBoxY - 25, Color.White, sprite);
                    
                    ForeGroundBatch.DrawString(transitionFont, "The Flan", new Vector2(51, 230), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "Flan: ", new Vector2(53, 255), Color.Red);
                    ForeGroundBatch.Draw(heartTexture, new Vector2(83, 255), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "X" + field.getFlanHits(), new Vector2(98, 255), Color.Red);

                }
                else if (transitional.getStageCount() == 15)
                {
                    foreach (Enemy sprite in field.getBossList())
                        ForeGroundBatch.Draw(pieBossTexture, new Vector2(sprite.pieLadyX, sprite.pieLadyY), Color.White);

                    // Boss bullets use the star texture tinted red, so they share art with the
                    // player's stars but differ in color.
                    foreach (Cookie sprite in field.getBBulletList())
                        ForeGroundBatch.Draw(starTexture, new Vector2(sprite.cookieX, sprite.cookieY), Color.Red);

                    ForeGroundBatch.DrawString(transitionFont, "The Pie", new Vector2(51, 230), Color.Red);
                    ForeGroundBatch.DrawString(transitionFont, "Lady", new Vector2(51, 255), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "Pie Lady: ", new Vector2(53, 280), Color.Red);
                    ForeGroundBatch.Draw(heartTexture, new Vector2(108, 280), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "X" + field.getBossHits(), new Vector2(123, 280), Color.Red);
                }
                else if (transitional.getStageCount() == 20)
                {
                    //draw ginger boss
                    ForeGroundBatch.Draw(gingerBossTexture, new Vector2(220, 60), Color.White);

                    foreach (Cookie sprite in field.getBBulletList())
                        ForeGroundBatch.Draw(starTexture, new Vector2(sprite.cookieX, sprite.cookieY), Color.Red);

                    ForeGroundBatch.DrawString(transitionFont, "The", new Vector2(51, 230), Color.Red);
                    ForeGroundBatch.DrawString(transitionFont, "GingerBread", new Vector2(51, 255), Color.Red);
                    ForeGroundBatch.DrawString(transitionFont, "Man:", new Vector2(51, 280), Color.Red);

                    ForeGroundBatch.DrawString(lifeFont, "Ginger Man: ", new Vector2(53, 305), Color.Red);
                    ForeGroundBatch.Draw(heartTexture, new Vector2(123, 305), Color.Red);
                    ForeGroundBatch.DrawString(lifeFont, "X" + field.getGingerHits(), new Vector2(139, 305), Color.Red);
                }

                //draw cakes
                foreach (Enemy sprite in field.getCakeList())
                ForeGroundBatch.Draw(cakeSheet, new Vector2(sprite.cakeX, sprite.cakeY), new Rectangle(0, 0, 75, 75), Color.White);

                //draw cupcakes
                foreach (Enemy sprite in field.getCupCakeList())
                ForeGroundBatch.Draw(cupcakeSpriteSheet, new Vector2(sprite.cupcakeX, sprite.cupcakeY), new Rectangle(0, 0, 25, 25), Color.White);

                //draw pies
                foreach (Enemy sprite in field.getPieList())
                ForeGroundBatch.Draw(pieSheet, new Vector2(sprite.pieX, sprite.pieY), new Rectangle(0, 0, 50, 50), Color.White);

                //draw stars
                foreach (Star sprite in starList)
                ForeGroundBatch.Draw(starTexture, new Vector2(sprite.X, sprite.Y), Color.White);

                //draw cookies
                foreach (Cookie sprite in field.getEnemyBullets())
                ForeGroundBatch.Draw(cookieTexture, new Vector2(sprite.cookieX, sprite.cookieY), Color.White);

                // Animated enemies are drawn after the live ones, so their frames sit on top. Each
                // call receives the sprite object along with its position.
                foreach (Enemy sprite in animation.getCupCakesToAnimate())
                animation.drawCupCakes(cupcakeSpriteSheet, ForeGroundBatch, sprite.cupcakeX, sprite.cupcakeY, Color.White, sprite);

                foreach (Enemy sprite in animation.getPiesToAnimate())
                animation.drawPies(pieSheet, ForeGroundBatch, sprite.pieX, sprite.pieY, Color.White, sprite);

                foreach (Enemy sprite in animation.getCakesToAnimate())
                animation.drawCakes(cakeSheet, ForeGroundBatch, sprite.cakeX, sprite.cakeY, Color.White, sprite);

                // The pause banner is drawn over the gameplay, which stays visible underneath.
                if (input.getPauseState())
                    ForeGroundBatch.DrawString(transitionFont, "PAUSED", new Vector2(315, 270), Color.White);

                // The special attack animation is drawn last in the foreground batch, over
                // everything else.
                if (player.GetPowerUp())
                {
                    animation.drawSpecial(fireball, ForeGroundBatch, Color.White, gameTime);

                }
                ForeGroundBatch.End();
            }
            else if (transitional.getTransState() == gameOver)
            {
                BackGroundBatch.Begin();
                // Stage count 21 means the last boss at stage 20 was beaten. The game over state
                // then shows the final victory tally instead of the game over image.
                if (transitional.getStageCount() == 21)
                {
                    // addBonus is called from Draw on each draw of this screen, with lives times
                    // 1000.
                    scoreKeeper.addBonus(hearts.getLives() * 1000);
                    BackGroundBatch.Draw(gingerBossVictory, new Vector2(0, 0), Color.White);
                    BackGroundBatch.DrawString(transitionFont, "Congratulations!", new Vector2(315, 260), Color.White);

                    // The shown score removes one bonus from the total. For example, with 3 lives
                    // and a total of 15000 it reads Score 12000, Bonus 3000, Total Score 15000.
                    BackGroundBatch.DrawString(transitionFont, "Score: " + (scoreKeeper.getScore() - hearts.getLives() * 1000), new Vector2(315, 290), Color.White);
                    BackGroundBatch.DrawString(transitionFont, "Bonus: " + (hearts.getLives() * 1000), new Vector2(315, 320), Color.White);
                    BackGroundBatch.DrawString(transitionFont, "Total Score: " + scoreKeeper.getScore(), new Vector2(315, 350), Color.White);

                    BackGroundBatch.DrawString(transitionFont, "Press A To Continue", new Vector2(315, 400), Color.White);
                }
                else
                {
                    BackGroundBatch.Draw(gameOverTexture, new Vector2(0, 0), Color.White);

                    
                }

                BackGroundBatch.End();
            }

            else if (transitional.getTransState() == howToPlay)
            {
                BackGroundBatch.Begin();
                BackGroundBatch.Draw(howToPlayTexture, new Vector2(0, 0), Color.White);
                BackGroundBatch.End();
            }


            // Drawn in its own batch after the state screen, so the confirm prompt appears over
            // any screen, including menus and game over.
            if (exiting)
            {
                BackGroundBatch.Begin();

                BackGroundBatch.DrawString(transitionFont, "Confirm exit? ", new Vector2(315, 230), Color.White);
                BackGroundBatch.DrawString(transitionFont, "A - Yes B - No", new Vector2(315, 260), Color.White);
                BackGroundBatch.End();
            }
            // Lets registered components, such as gamer services, draw after the game's own
            // batches.
            base.Draw(gameTime);
        }
    }
}
