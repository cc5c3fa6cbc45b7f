namespace Poker_Tracker
{
    /// <summary>
    /// Holds the database that the forms use; Program sets it at start.
    /// </summary>
    public static class DatabaseManager
    {
        public static IDatabase Database { get; set; }
    }
}
