using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;


namespace PastryWars
{
    /// <summary>
    /// This one saves and reads the storage for highscores and maybe other things
    /// </summary>
    class Storage
    {
        /// <summary>
        /// Async handle from the storage selector; it is only read after requestSave is set, which
        /// is when it has been assigned.
        /// </summary>
        private IAsyncResult userResult;
        private bool requestSave;

        private StorageDevice device;
        // Input, needed for PlayerIndex
        private Input input;
        private bool saved;

        /// <summary>
        /// Sort of the constructor stuff is here
        /// </summary>
        /// <param name="aInput">The input, needed for the PlayerIndex for storage</param>
        public Storage(Input aInput)
        {
            input = aInput;
            requestSave = false;
        }

        /// <summary>
        /// Request storage devices
        /// </summary>
        public void requestStorage()
        {
            // The selector cannot open while the Guide is showing, and requestSave keeps it from
            // opening more than once.
            if (!Guide.IsVisible && !requestSave)
            {
                requestSave = true;
                userResult = Guide.BeginShowStorageDeviceSelector(input.MainPlayer, null, null);
            }
            // saved marks that the device was collected; EndShowStorageDeviceSelector must run
            // only once for each begin call.
            if (requestSave && userResult.IsCompleted && !saved)
            {
                saved = true;
                device = Guide.EndShowStorageDeviceSelector(userResult);
            }
        }

        /// <summary>
        /// Reading highscores of the game and saving as game if file doesn't exist
        /// </summary>
        /// <returns>Highscore as int</returns>
        public int readHighScore()
        {
            // Needs device to be set, so requestStorage must have finished first; otherwise device
            // is null and this throws.
            StorageContainer container = device.OpenContainer("Pastry Wars");
            string highScoreFile = Path.Combine(container.Path, "highScore.sav");

            // The container is disposed before saveGame because saveGame opens its own container
            // on the same device.
            if (!File.Exists(highScoreFile))
            {
                container.Dispose();
                // Writes a default score of 0 so the read below always finds a file.
                saveGame(0);

                // container1 is opened but the path used is the one from the first container,
                // which is the same folder name.
                StorageContainer container1 = device.OpenContainer("Pastry Wars");
                
                FileStream stream1 = File.Open(highScoreFile, FileMode.Open, FileAccess.Read);

                XmlSerializer y = new XmlSerializer(typeof(saveHighScore));
                saveHighScore saveGame1 = (saveHighScore)y.Deserialize(stream1);

                int highScore1 = saveGame1.highscore;

                stream1.Close();

                container1.Dispose();

                return highScore1;
            }
            else
            {
                FileStream stream = File.Open(highScoreFile, FileMode.Open, FileAccess.Read);
                {
                    try
                    {
                        XmlSerializer x = new XmlSerializer(typeof(saveHighScore));
                        saveHighScore saveGame = (saveHighScore)x.Deserialize(stream);

                        int highScore = saveGame.highscore;

                        stream.Close();

                        container.Dispose();

                        return highScore;
                    }
                    catch (InvalidOperationException)
                    {
                        // The stream must be closed before File.Delete or the delete fails on the
                        // still-open file.
                        stream.Close();
                        File.Delete(highScoreFile);

                        // This container is disposed before saveGame because saveGame opens its
                        // own container on the same device.
                        container.Dispose();
                        saveGame(0);

                        FileStream stream1 = File.Open(highScoreFile, FileMode.Open, FileAccess.Read);

                        XmlSerializer y = new XmlSerializer(typeof(saveHighScore));
                        saveHighScore saveGame1 = (saveHighScore)y.Deserialize(stream1);

                        int highScore1 = saveGame1.highscore;

                        stream1.Close();

                        return highScore1;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Save the game by creating a saveHighScore struct
        /// </summary>
        /// <param name="highscorePara">Int of current highscore</param>
        public void saveGame(int highscorePara)
        { 
            saveHighScore save;
            save.highscore = highscorePara;

            // A cancelled selector leaves no device, so there is nowhere to save.
            if (device == null)
                return;
            StorageContainer container = device.OpenContainer("Pastry Wars");
            string highScoreFile = Path.Combine(container.Path, "highScore.sav");


            // Create truncates an old file, so a shorter XML leaves no trailing bytes behind.
            FileStream stream = File.Open(highScoreFile, FileMode.Create, FileAccess.Write);
            XmlSerializer x = new XmlSerializer(typeof(saveHighScore));
            x.Serialize(stream, save);
            stream.Close();
            
            container.Dispose();

        }

        /// <summary>
        /// Getter from requestSave bool
        /// </summary>
        /// <returns>a bool</returns>
        public bool getRequest()
        {
            return requestSave;
        }

        /// <summary>
        /// Getters
        /// </summary>
        public StorageDevice Device
        {
            get { return device; }
        }

        public IAsyncResult UserResult
        {
            get { return userResult; }
        }

        public bool Saved
        {
            get { return saved; }
        }
    }
}
