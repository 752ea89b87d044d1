/*
 * Holds one user's connection session to an environment and account. A new session starts in the
 * Connecting status, with its last update time equal to its start time.
 */
using System;

namespace Launcher.Services.ActivityViewModel
{
    public class ActiveUserSession
    {
        public ActiveUserSession(Guid userSessionId, string environment, string account, DateTime startTime)
        {
            UserSessionId = userSessionId;
            Environment = environment;
            Account = account;
            StartTime = startTime;
            LastUpdateTime = startTime;
            Status = "Connecting";
        }

        public Guid UserSessionId { get; }
        public string Environment { get; }
        public string Account { get; }
        public DateTime StartTime { get; }
        public string Status { get; set; }
        public DateTime LastUpdateTime { get; set; }
        public bool Finished { get; set; }
    }
}
