/*
 * Runs as a file-based program that pulls in xUnit and the services project, with two tests: one
 * for the view model's stored state and callback order, one for the queue's run order.
 */
#:package xunit.v3@3.2.2
#:project ../src/Launcher.Services.csproj
using Launcher.Services;
using Launcher.Services.ActivityViewModel;
using Xunit;

public class Tests
{
    [Fact]
    public void ViewModelKeepsAndReportsState()
    {
        var reported = "";
        // Both callbacks append to one string, so the assertion sees the calls in order.
        var viewModel = new ActivityViewModel { OnPropertyChanged = name => reported += name, OnUserSessionChanged = id => reported += id };
        viewModel.ServerHost = "";
        var id = Guid.NewGuid();
        var session = new ActiveUserSession(id, "", "", default);
        viewModel.AddUserSession(session);
        viewModel.UpdateUserSessionState(id, "Connected");
        viewModel.UserSessionEnded(id);
        Assert.True(session.Status == "Connected" && session.Finished && session.LastUpdateTime != default);
        // One property name, then the id three times, once each from add, update and end.
        Assert.Equal("ServerHost" + id + id + id, reported);
        // The default Guid was never added, so the indexer throws.
        Assert.Throws<KeyNotFoundException>(() => viewModel.UserSessionEnded(default));
    }

    [Fact]
    public void QueueRunsJobsInOrderPastAFailure()
    {
        var ran = "";
        var queue = new UserSessionQueue();
        // Appending an int to a string adds "1"; the throw happens when the queue invokes the job,
        // inside its try.
        queue.Enqueue(() => { ran += 1; throw new Exception(); });
        queue.Enqueue(() => Task.Run(() => ran += 2));
        // Nothing runs before Start.
        Assert.True(queue.QueueSize == 2 && ran == "");
        queue.Start();
        // Waits up to 5000 ms for both jobs, then checks their order.
        SpinWait.SpinUntil(() => ran.Length == 2, 5000);
        Assert.Equal("12", ran);
    }
}
