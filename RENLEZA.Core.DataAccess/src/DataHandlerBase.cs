/*
 * Base class for metadata handlers: it checks its arguments, passes the target locale to the
 * entity handler and copies the entity handler's tags once, at construction.
 */
using RENLEZA.Core.Platform;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RENLEZA.Core.DataAccess
{
    public abstract class DataHandlerBase<TEntityHandler> : IMetaDataProvider
        where TEntityHandler : EntityHandlerBase
    {
        private readonly TEntityHandler _entityHandler;
        private readonly IEnumerable<string> _tags;

        protected TEntityHandler EntityHandler
        {
            get { return _entityHandler; }
        }

        public List<string> Tags
        {
            // A new copy is returned on every call, so callers can change the list without
            // changing the stored tags.
            get { return new List<string>(_tags); }
        }

        protected DataHandlerBase(TEntityHandler entityHandler, CultureInfo locale)
        {
            if (entityHandler == null)
            {
                throw new ArgumentNullException("entityHandler");
            }
            if (locale == null)
            {
                throw new ArgumentNullException("locale");
            }
            _entityHandler = entityHandler;
            // The locale is set on the entity handler before the derived constructor runs, so
            // every later query that handler makes already has it.
            entityHandler.TargetLocale = locale;
            _tags = entityHandler.GetTags().ToArray();
        }
    }
}
