/*
 * Base for providers that wrap another values provider. Log and Entry pass straight through to the
 * wrapped provider, while subclasses implement GetValues on top of BaseProvider.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Win.UI.Modules.Trending.ValueProviders
{
    internal abstract class ValuesProviderDecorator : IDataPointValueItemsProvider
    {
        private readonly IDataPointValueItemsProvider _baseProvider;
        
        public IDataPointLog Log
        {
            get { return BaseProvider.Log; }
        }
        
        public abstract ICollection<IDataPointValueItem> GetValues(IRange<DateTime> range);

        public LogEntry Entry
        {
            get { return BaseProvider.Entry; }
        }

        protected IDataPointValueItemsProvider BaseProvider
        {
            get
            {
                return _baseProvider;
            }
        }

        protected ValuesProviderDecorator(IDataPointValueItemsProvider baseProvider)
        {
            // Rejected at construction, so the pass-through members never run on a null wrapped
            // provider.
            if (baseProvider == null)
            {
                throw new ArgumentNullException("baseProvider");
            }
            _baseProvider = baseProvider;
        }
    }
}
