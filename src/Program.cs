namespace PastryWars
{ 
    /// <summary>
    /// Creates the game, runs it and disposes it when Run returns.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        { 
            using (Main game = new Main()) 
            {
                game.Run();
            } 
        } 
    }
} 
