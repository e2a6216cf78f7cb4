using System;
using System.Collections.Generic;
using System.Threading;
using DRAVEVIO.CT.Plugins.TasksCore;
using Xunit;
using TaskStatus = DRAVEVIO.CT.Plugins.TasksCore.TaskStatus;

namespace Core.Tests
{
    // Collection tasks (synchronous, asynchronous, aggregated) run to their end status and hand over results.
    public class FrameworkTasksTests
    {
        [Fact]
        public void AggregatedTasksRunToFinished()
        {
            var consumer = new ListConsumer();
            var sync = new SynchronousTask<string>("sync", new Operation(() => "read-log"), consumer);
            var async = new AsyncTask<string>("async", new AsyncProvider("cit-log"), consumer);
            var aggregate = new AggregatingTask("collect", new ICollectionTask[] { sync, async });
            var finished = new ManualResetEventSlim();
            aggregate.StatusChanged += (s, e) => { if (e.Status.IsTerminal()) finished.Set(); };

            aggregate.Run();

            Assert.True(finished.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(TaskStatus.Finished, aggregate.Status);
            Assert.Equal(new[] { "cit-log", "read-log" }, consumer.Sorted());
        }

        [Fact]
        public void FailingOperationEndsTaskFailed()
        {
            var consumer = new ListConsumer();
            var task = new SynchronousTask<string>("sync", new Operation(() => { throw new InvalidOperationException("no answer"); }), consumer);

            task.Run();

            Assert.Equal(TaskStatus.Failed, task.Status);
            Assert.Empty(consumer.Sorted());
        }

        [Fact]
        public void AsyncTimeoutEndsTaskFailed()
        {
            var task = new AsyncTask<string>("async", new AsyncProvider(null), new ListConsumer());

            task.Run();

            Assert.Equal(TaskStatus.Failed, task.Status);
            Assert.Equal("Timeout elapsed", task.TextStatus);
        }

        [Fact]
        public void StopAfterTheEndKeepsTheTaskFinished()
        {
            var task = new SynchronousTask<string>("sync", new Operation(() => "read-log"), new ListConsumer());
            task.Run();

            task.Stop();

            Assert.Equal(TaskStatus.Finished, task.Status);
        }

        private sealed class Operation : SynchronousOperation<string>
        {
            private readonly Func<string> _execute;
            public Operation(Func<string> execute) { _execute = execute; }
            protected override SynchronousOperationResult<string> ExecuteInternal() { return Success(_execute()); }
        }

        // Answers on a worker thread, or times out when it has no result.
        private sealed class AsyncProvider : IAsyncResultProvider<string>
        {
            private readonly string _result;
            public AsyncProvider(string result) { _result = result; }
            public event EventHandler<ResultReceivedEventArgs<string>> ResultReceived;
            public event EventHandler TimeoutElapsed;
            public void GetResultAsync()
            {
                if (_result == null)
                {
                    TimeoutElapsed(this, EventArgs.Empty);
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => ResultReceived(this, new ResultReceivedEventArgs<string>(_result)));
            }
        }

        private sealed class ListConsumer : IConsumer<string>
        {
            private readonly List<string> _results = new List<string>();
            public void Consume(string result) { lock (_results) _results.Add(result); }
            public List<string> Sorted() { lock (_results) { var copy = new List<string>(_results); copy.Sort(StringComparer.Ordinal); return copy; } }
        }
    }
}
