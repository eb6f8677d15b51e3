/*
 * Tracks cursor and setting state for the title screen, the options screen and the sound and music
 * submenus, driven by controller presses read through Input. Each cursor is a set of bool flags,
 * and each edge-detected up or down press clears the current flag and sets the next.
 * changeOptionTitle and changeOptionOption freeze while soundMenu or musicMenu is set, and
 * changeOptionSubMenu then toggles sound or music instead. Other code opens and closes the
 * submenus through setSoundMenu and setMusicMenu and reads every flag through the getters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PastryWars
{
    public class TitleScreen
    {
        /// <summary>
        /// Title cursor: startOption, optionsOption, howToPlay, creditOption, exitOption. Options
        /// cursor: musicOption, soundOption, backOption. soundMenu and musicMenu mark an open
        /// submenu; sound and music are the settings they toggle.
        /// </summary>
        private bool howToPlay, optionsOption, creditOption, startOption, exitOption, soundOption, backOption, musicOption, musicMenu, music, soundMenu, sound;
        /// <summary>
        /// One previous pad state per method, so a press read by one menu method is not consumed by
        /// another; each method overwrites only its own.
        /// </summary>
        private GamePadState optionOldState, subMenuOldState, optionOptionsOldState;
        private Input input;

        public TitleScreen (Input anInput)
        {
            input = anInput;
            // The title cursor starts on Start, the options cursor on Music, and both settings
            // start on.
            this.startOption = true;
            this.musicOption = true;
            this.sound = true;
            this.music = true;
        }

        public void changeOptionTitle(GameState currentState, int stageCount)
        {
            // The pad is read first and saved at the end, so press detection keeps running on
            // every call.
            GamePadState padState = input.GetConnectedController(currentState, stageCount);


            // The title cursor only moves in the title state at stage count 1 and while no submenu
            // is open.
            bool frozen = (soundMenu || musicMenu ||
                 (currentState) != GameState.aTitleState) || stageCount != 1;
            if (!frozen)
            {
                // Down order is Start, Options, How to Play, Credits, Exit, then back to Start.
                // Only the first matching direction in this chain counts per call: stick down,
                // stick up, D-pad up, D-pad down. Example: from Exit, one down press lands on
                // Start.
                if (padState.IsButtonDown(Buttons.LeftThumbstickDown) && optionOldState.IsButtonUp(Buttons.LeftThumbstickDown))
                {
                    // If no title flag is set, no branch matches and the press does nothing.
                    if (this.startOption)
                    {
                        this.optionsOption = true;
                        this.startOption = false;
                    }
                    else
                    {
                        if (this.optionsOption)
                        {
                            this.howToPlay = true;
                            this.optionsOption = false;
                        }
                        else
                        {
                            if (this.howToPlay)
                            {
                                this.creditOption = true;
                                this.howToPlay = false;
                            }
                            else
                            {
                                if (this.creditOption)
                                {
                                    this.creditOption = false;
                                    this.exitOption = true;
                                }
                                else
                                {
                                    if (this.exitOption)
                                    {
                                        this.exitOption = false;
                                        this.startOption = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Up runs the reverse order, Credits to How to Play to Options to Start, and
                    // wraps from Start to Exit and from Exit to Credits. Example: from Start, two
                    // up presses reach Credits.
                    if (padState.IsButtonDown(Buttons.LeftThumbstickUp) && optionOldState.IsButtonUp(Buttons.LeftThumbstickUp))
                    {
                        if (this.creditOption)
                        {
                            this.creditOption = false;
                            this.howToPlay = true;
                        }
                        else
                        {
                            if (this.howToPlay)
                            {
                                this.howToPlay = false;
                                this.optionsOption = true;
                            }
                            else
                            {
                                if (this.optionsOption)
                                {
                                    this.startOption = true;
                                    this.optionsOption = false;
                                }
                                else
                                {
                                    if (this.startOption)
                                    {
                                        this.exitOption = true;
                                        this.startOption = false;
                                    }
                                    else
                                    {
                                        if (this.exitOption)
                                        {
                                            this.creditOption = true;
                                            this.exitOption = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The D-pad up and down branches repeat the stick branches step for step.
                        if (padState.IsButtonDown(Buttons.DPadUp) && optionOldState.IsButtonUp(Buttons.DPadUp))
                        {
                            if (this.creditOption)
                            {
                                this.creditOption = false;
                                this.howToPlay = true;
                            }
                            else
                            {
                                if (this.howToPlay)
                                {
                                    this.howToPlay = false;
                                    this.optionsOption = true;
                                }
                                else
                                {
                                    if (this.optionsOption)
                                    {
                                        this.startOption = true;
                                        this.optionsOption = false;
                                    }
                                    else
                                    {
                                        if (this.startOption)
                                        {
                                            this.exitOption = true;
                                            this.startOption = false;
                                        }
                                        else
                                        {
                                            if (this.exitOption)
                                            {
                                                this.creditOption = true;
                                                this.exitOption = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (padState.IsButtonDown(Buttons.DPadDown) && optionOldState.IsButtonUp(Buttons.DPadDown))
                            {
                                if (this.startOption)
                                {
                                    this.optionsOption = true;
                                    this.startOption = false;
                                }
                                else
                                {
                                    if (this.optionsOption)
                                    {
                                        this.howToPlay = true;
                                        this.optionsOption = false;
                                    }
                                    else
                                    {
                                        if (this.howToPlay)
                                        {
                                            this.creditOption = true;
                                            this.howToPlay = false;
                                        }
                                        else
                                        {
                                            if (this.creditOption)
                                            {
                                                this.creditOption = false;
                                                this.exitOption = true;
                                            }
                                            else
                                            {
                                                if (this.exitOption)
                                                {
                                                    this.exitOption = false;
                                                    this.startOption = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Saved even while frozen, so a button held across the moment the menu unfreezes does
            // not count as a new press.
            optionOldState = padState;
        }

        /// <summary>
        /// Moves the options-menu cursor through Music, Sound and Back, wrapping. Down goes Music,
        /// Sound, Back, Music; up goes the opposite way. It is frozen while a submenu is open or
        /// outside the options screen.
        /// </summary>
        public void changeOptionOption(GameState currentState, int stageCount)
        {
            // stageCount only goes to Input here; unlike the title menu, this one has no stage
            // check.
            GamePadState padState = input.GetConnectedController(currentState, stageCount);


            bool frozen = (soundMenu || musicMenu || currentState != GameState.aOptions);
            if (!frozen)
            {
                // Checked in the order stick down, D-pad down, stick up, D-pad up, with at most
                // one move per call. Example: a stick down and a D-pad up in the same call move
                // the cursor down only.
                if (padState.IsButtonDown(Buttons.LeftThumbstickDown) && optionOptionsOldState.IsButtonUp(Buttons.LeftThumbstickDown))
                {
                    if (this.musicOption)
                    {
                        this.soundOption = true;
                        this.musicOption = false;
                    }
                    else
                    {
                        if (this.soundOption)
                        {
                            this.soundOption = false;
                            this.backOption = true;
                        }
                        else
                        {
                            // If none of the three flags is set, nothing moves until
                            // resetOptionOptions selects Music again.
                            if (this.backOption)
                            {
                                this.musicOption = true;
                                this.backOption = false;
                            }
                        }
                    }
                }
                else
                {
                    if (padState.IsButtonDown(Buttons.DPadDown) && optionOptionsOldState.IsButtonUp(Buttons.DPadDown))
                    {
                        if (this.musicOption)
                        {
                            this.soundOption = true;
                            this.musicOption = false;
                        }
                        else
                        {
                            if (this.soundOption)
                            {
                                this.soundOption = false;
                                this.backOption = true;
                            }
                            else
                            {
                                if (this.backOption)
                                {
                                    this.musicOption = true;
                                    this.backOption = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (padState.IsButtonDown(Buttons.LeftThumbstickUp) && optionOptionsOldState.IsButtonUp(Buttons.LeftThumbstickUp))
                        {
                            if (this.musicOption)
                            {
                                this.musicOption = false;
                                this.backOption = true;
                            }
                            else
                            {
                                if (this.backOption)
                                {
                                    this.soundOption = true;
                                    this.backOption = false;
                                }
                                else
                                {
                                    if (this.soundOption)
                                    {
                                        this.musicOption = true;
                                        this.soundOption = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (padState.IsButtonDown(Buttons.DPadUp) && optionOptionsOldState.IsButtonUp(Buttons.DPadUp))
                            {
                                if (this.musicOption)
                                {
                                    this.musicOption = false;
                                    this.backOption = true;
                                }
                                else
                                {
                                    if (this.backOption)
                                    {
                                        this.soundOption = true;
                                        this.backOption = false;
                                    }
                                    else
                                    {
                                        if (this.soundOption)
                                        {
                                            this.musicOption = true;
                                            this.soundOption = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // As in the title menu, saved on every call, frozen or not.
            optionOptionsOldState = padState;
        }

        /// <summary>
        /// Toggles the setting of whichever submenu is open, checking soundMenu first, so if both
        /// flags are set only sound changes. Stick left, stick right, D-pad left and D-pad right
        /// all flip the value, so left and right do the same thing. There is no game-state check;
        /// it acts whenever a submenu flag is set.
        /// </summary>
        public void changeOptionSubMenu(GameState currentState, int stageCount)
        {
            GamePadState padState = input.GetConnectedController(currentState, stageCount);

            if (this.soundMenu)
            {
                // Only the first new press in the chain counts, so stick right and D-pad left
                // together toggle once, not twice.
                if (padState.IsButtonDown(Buttons.LeftThumbstickRight) && subMenuOldState.IsButtonUp(Buttons.LeftThumbstickRight))
                {
                    // A flip rather than a set: each new press alternates sound between on and
                    // off.
                    if (this.sound) { this.sound = false; }
                    else
                    { this.sound = true; }
                }
                else
                {
                    if (padState.IsButtonDown(Buttons.DPadRight) && subMenuOldState.IsButtonUp(Buttons.DPadRight))
                    {
                        if (this.sound) { this.sound = false; }
                        else
                        { this.sound = true; }
                    }
                    else
                    {
                        if (padState.IsButtonDown(Buttons.LeftThumbstickLeft) && subMenuOldState.IsButtonUp(Buttons.LeftThumbstickLeft))
                        {
                            if (this.sound) { this.sound = false; }
                            else
                            { this.sound = true; }
                        }
                        else
                        {
                            if (padState.IsButtonDown(Buttons.DPadLeft) && subMenuOldState.IsButtonUp(Buttons.DPadLeft))
                            {
                                if (this.sound) { this.sound = false; }
                                else
                                { this.sound = true; }
                            }
                        }
                    }
                }
            }
            else
            {
                if (musicMenu)
                {
                    // Music checks stick right, stick left, D-pad right, D-pad left in that order,
                    // unlike sound, but the result is the same single toggle.
                    if (padState.IsButtonDown(Buttons.LeftThumbstickRight) && subMenuOldState.IsButtonUp(Buttons.LeftThumbstickRight))
                    {
                        if (this.music) { this.music = false; }
                        else
                        { this.music = true; }
                    }
                    else
                    {
                        if (padState.IsButtonDown(Buttons.LeftThumbstickLeft) && subMenuOldState.IsButtonUp(Buttons.LeftThumbstickLeft))
                        {
                            if (this.music) { this.music = false; }
                            else
                            { this.music = true; }
                        }
                        else
                        {
                            if (padState.IsButtonDown(Buttons.DPadRight) && subMenuOldState.IsButtonUp(Buttons.DPadRight))
                            {
                                if (this.music) { this.music = false; }
                                else
                                { this.music = true; }
                            }
                            else
                            {
                                if (padState.IsButtonDown(Buttons.DPadLeft) && subMenuOldState.IsButtonUp(Buttons.DPadLeft))
                                {
                                    if (this.music) { this.music = false; }
                                    else
                                    { this.music = true; }
                                }
                            }
                        }
                    }
                }
            }
            // Saved whether or not a submenu is open, so a direction held while a submenu opens
            // does not toggle it on arrival.
            subMenuOldState = padState;
        }

        /// <summary>
        /// The getters report the flags as they stand; reading them never changes menu state.
        /// </summary>
        public bool getMusicOption()
        {
            return musicOption;
        }

        public bool getMusicMenu()
        {
            return musicMenu;
        }

        public bool getSoundOption()
        {
            return soundOption;
        }

        public bool getBackOption()
        {
            return backOption;
        }

        public bool getSound()
        {
            return sound;
        }

        public bool getMusic()
        {
            return music;
        }

        public bool getStartOption()
        {
            return startOption;
        }

        public bool getOptionsOption()
        {
            return optionsOption;
        }

        public bool getCreditsOption()
        {
            return creditOption;
        }

        public bool getExitOption()
        {
            return exitOption;
        }

        public bool getHowToPlay()
        {
            return howToPlay;
        }

        /// <summary>
        /// Opens or closes the sound submenu; while set, both cursor methods freeze and
        /// changeOptionSubMenu toggles sound.
        /// </summary>
        public bool setSoundMenu
        {
            get { return soundMenu; }
            set { soundMenu = value; }
        }

        /// <summary>
        /// Reads and writes startOption, the Start entry of the title cursor, without touching the
        /// other title flags.
        /// </summary>
        public bool setOption
        {
            get { return startOption; }
            set { startOption = value; }
        }

        /// <summary>
        /// Opens or closes the music submenu; if soundMenu is also set, changeOptionSubMenu toggles
        /// sound instead.
        /// </summary>
        public bool setMusicMenu
        {
            get { return musicMenu; }
            set { musicMenu = value; }
        }

        public bool getSoundMenu()
        {
            return soundMenu;
        }

        /// <summary>
        /// Puts the title cursor back on Start by clearing the other four flags.
        /// </summary>
        public void resetOptions()
        {
            this.exitOption = false;
            this.creditOption = false;
            this.optionsOption = false;
            this.howToPlay = false;
            this.startOption = true;
        }

        /// <summary>
        /// Puts the options cursor back on Music; the sound and music settings are kept.
        /// </summary>
        public void resetOptionOptions()
        {
            this.musicOption = true;
            this.soundOption = false;
            this.backOption = false;
        }
    }
}
