/*
 * The launcher's observable state and its users' sessions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Launcher.Services.ActivityViewModel
{
    /// <summary>
    /// Holds the launcher's status values and a dictionary of user sessions keyed by id, and
    /// reports each change through two optional callbacks: OnPropertyChanged gets a property name,
    /// and OnUserSessionChanged gets a session id.
    /// </summary>
    public class ActivityViewModel : IActivityViewModel
    {
        /// <summary>
        /// Add throws on a duplicate id, and the indexers in the methods below throw
        /// KeyNotFoundException on an unknown id.
        /// </summary>
        private readonly Dictionary<Guid, ActiveUserSession> userSessions = new();

        public Action<string> OnPropertyChanged { get; set; }
        public Action<Guid> OnUserSessionChanged { get; set; }

        /// <summary>
        /// Builds a new array on each read, so callers cannot change the dictionary through it.
        /// </summary>
        public ActiveUserSession[] UserSessions => [.. userSessions.Values];

        /// <summary>
        /// Each setter stores the value and then calls Notify, even when the value has not changed.
        /// </summary>
        public bool IsReconnecting { get; set { field = value; Notify(); } }
        public bool IsShuttingDown { get; set { field = value; Notify(); } }
        public string LauncherName { get; set { field = value; Notify(); } }
        public string BootstrapStep { get; set { field = value; Notify(); } }
        public string ServerHost { get; set { field = value; Notify(); } }
        public string ServerVersion { get; set { field = value; Notify(); } }
        public bool LauncherIsDisabled { get; set { field = value; Notify(); } }
        public string LauncherVersion { get; set { field = value; Notify(); } }

        public void AddUserSession(ActiveUserSession userSession)
        {
            // Unlike the update paths, adding does not set LastUpdateTime.
            userSessions.Add(userSession.UserSessionId, userSession);
            OnUserSessionChanged?.Invoke(userSession.UserSessionId);
        }

        public void UpdateUserSessionState(Guid userSessionId, string state)
        {
            userSessions[userSessionId].Status = state;
            UserSessionChanged(userSessionId);
        }

        public void UserSessionEnded(Guid userSessionId)
        {
            userSessions[userSessionId].Finished = true;
            UserSessionChanged(userSessionId);
        }

        /// <summary>
        /// Stamps the local time and then notifies, so handlers see the new time.
        /// </summary>
        private void UserSessionChanged(Guid userSessionId)
        {
            userSessions[userSessionId].LastUpdateTime = DateTime.Now;
            OnUserSessionChanged?.Invoke(userSessionId);
        }

        /// <summary>
        /// CallerMemberName fills in the setter's property name, such as "ServerHost".
        /// </summary>
        private void Notify([CallerMemberName] string propertyName = null) => OnPropertyChanged?.Invoke(propertyName);
    }
}
