/*
 * Contract for queuing deferred connection jobs, each a function returning a task, and for reading
 * the queue's size.
 */
using System.Threading.Tasks;

namespace Launcher.Services
{
    public interface IUserSessionQueue
    {
        void Start();
        void Enqueue(System.Func<Task> connectionTask);
        int QueueSize { get; }
    }
}
