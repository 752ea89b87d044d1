/*
 * Runs queued connection jobs in the background, one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Launcher.Services
{
    public class UserSessionQueue : IUserSessionQueue
    {
        /// <summary>
        /// A default BlockingCollection is backed by a ConcurrentQueue, so jobs come out in the
        /// order they were added.
        /// </summary>
        private readonly BlockingCollection<Func<Task>> connectionTasks = new();

        /// <summary>
        /// Counts only the jobs still waiting in the queue.
        /// </summary>
        public int QueueSize => connectionTasks.Count;

        public void Start() => Task.Run(async () =>
        {
            // Blocks while the queue is empty and awaits each job before taking the next; a
            // failing job's message goes to standard error and the loop goes on.
            foreach (var connectionTask in connectionTasks.GetConsumingEnumerable())
                try { await connectionTask(); }
                catch (Exception exception) { Console.Error.WriteLine(exception.Message); }
        });

        public void Enqueue(Func<Task> connectionTask) => connectionTasks.Add(connectionTask);
    }
}
