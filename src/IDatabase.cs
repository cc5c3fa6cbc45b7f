using System;
using System.Collections.Generic;
using System.Data;

namespace Poker_Tracker
{
    /// <summary>
    /// The data layer that the forms use through DatabaseManager.Database.
    /// </summary>
    public interface IDatabase
    {
        string Identify();
        bool Connect();
        bool doesDatabaseExist(String connectionString);
        DataTable Select(string thisQuery);
        // Values go in as parameters, e.g. "@gameID" in the query with the key "@gameID".
        DataTable Select(string thisQuery, Dictionary<String, Object> parameters);
        string SelectSingle(string thisQuery);
        void Insert(String table, String fields, String values);
        void Update(String query);
        void Update(String query, Dictionary<String, Object> parameters);
        void UpdateImage(String query, String fieldname, Byte[] image);
        String formatDateAsString(DateTime inputDate);
        void Delete(String thisQuery);
    }
}
