using System;
using System.Collections.Generic;

namespace Poker_Tracker
{
    /// <summary>
    /// Works out every player's finish position in a game from the knockout times.
    /// </summary>
    public class finishPositionHelper
    {
        /// <summary>
        /// A player still in (no knockout time) is 1. A knocked-out player is 1 + the number of
        /// players still in or knocked out later, e.g. the first of five out finishes 5th.
        /// </summary>
        public void updateFinishPosition(int gameID)
        {
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("@gameID", gameID);
            DatabaseManager.Database.Update("UPDATE PlayerGameDetails SET FinishPosition = " +
                "CASE WHEN IFNULL(KnockedOutTime, '') = '' THEN 1 " +
                "ELSE 1 + (SELECT COUNT(*) FROM PlayerGameDetails AS other WHERE other.GameID = PlayerGameDetails.GameID " +
                "AND (IFNULL(other.KnockedOutTime, '') = '' OR other.KnockedOutTime > PlayerGameDetails.KnockedOutTime)) END " +
                "WHERE GameID = @gameID", parameters);
        }
    }
}
