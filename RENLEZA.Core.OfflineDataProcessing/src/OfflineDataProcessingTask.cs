namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;

    using DRAVEVIO.CT.Plugins.TasksCore;

    /// <summary>
    /// A collection task that writes its data into the output directory when run (synchronously).
    /// </summary>
    internal abstract class OfflineDataProcessingTask : SynchronousTask<bool>, ICollectionTask
    {
        protected OfflineDataProcessingTask(string outputDirectory)
            : this(new Writer(outputDirectory))
        {
        }

        private OfflineDataProcessingTask(Writer writer)
            : base(string.Empty, writer, writer)
        {
            writer.Task = this;
        }

        public new abstract string Name { get; }

        protected abstract void RunInternal(string outputDirectory);

        private class Writer : SynchronousOperation<bool>, IConsumer<bool>
        {
            private readonly string _outputDirectory;

            public Writer(string outputDirectory)
            {
                if (outputDirectory == null)
                {
                    throw new ArgumentNullException("outputDirectory");
                }

                _outputDirectory = outputDirectory;
            }

            public OfflineDataProcessingTask Task { private get; set; }

            protected override SynchronousOperationResult<bool> ExecuteInternal()
            {
                Task.RunInternal(_outputDirectory);
                return Success(true);
            }

            public void Consume(bool result)
            {
            }
        }
    }
}
