namespace RENLEZA.Core.DataAccess
{
    using System;
    using System.Globalization;
    using System.Linq;
    using RENLEZA.Core.DataAccess.Synchronization;
    using RENLEZA.Core.Platform.DeviceEvents;
    using RENLEZA.DataAccess.Entities.EntityClasses;
    using RENLEZA.DataAccess.Entities.HelperClasses;

    /// <summary>
    /// Provides mapping between the <see cref="EventEntity"/> and the <see cref="IDeviceEventDescriptor"/> instance. 
    /// </summary>
    public static class EventEntityMapper
    {
        /// <summary>
        /// Maps the specified input source <see cref="EventEntity"/> to the <see cref="IDeviceEventDescriptor"/> instance provided as result by
        /// the <paramref name="builder"/> function.  
        /// </summary> 
        /// <param name="source">The input source entity.</param>
        /// <param name="builder">The function that creates a <see cref="IDeviceEventDescriptor"/> instance that will contain mapped <paramref name="source"/>.</param>
        /// <param name="culture">The culture that should be queried for the localized name of the event.</param>
        /// <returns>An instance of the <see cref="IDeviceEventDescriptor"/> instance mapped with values of the input entity.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="source"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="builder"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="culture"/> is <see langword="null" />.
        /// </exception>
        public static T MapEntityOnDeviceEvent<T>(EventEntity source, Func<T> builder, CultureInfo culture) where T : class, IDeviceEventDescriptor
        {
            return MapEntityOnDeviceEvent(source, builder, culture, source.TryGetLocalizedContent);
        }

        /// <summary>
        /// Maps the specified input source <see cref="EventEntity"/> to the <see cref="IDeviceEventDescriptor"/> instance provided as result by
        /// the <paramref name="builder"/> function.  
        /// </summary> 
        /// <param name="source">The input source entity.</param>
        /// <param name="builder">The function that creates a <see cref="IDeviceEventDescriptor"/> instance that will contain mapped <paramref name="source"/>.</param>
        /// <param name="culture">The culture that should be queried for the localized name of the event.</param>
        /// <returns>An instance of the <see cref="IDeviceEventDescriptor"/> instance mapped with values of the input entity.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="source"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="builder"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="culture"/> is <see langword="null" />.
        /// </exception>
        public static IDeviceEventDescriptor MapEntityOnDeviceEvent(EventEntity source, Func<IDeviceEventDescriptor> builder, CultureInfo culture)
        {
            return MapEntityOnDeviceEvent(source, builder, culture, source.TryGetLocalizedContent);
        }

        /// <summary>
        /// Maps the specified input source <see cref="EventEntity"/> to the <see cref="IDeviceEventDescriptor"/> instance provided as result by
        /// the <paramref name="builder"/> function.  
        /// </summary> 
        /// <param name="source">The input source entity.</param>
        /// <param name="builder">The function that creates a <see cref="IDeviceEventDescriptor"/> instance that will contain mapped <paramref name="source"/>.</param>
        /// <returns>An instance of the <see cref="IDeviceEventDescriptor"/> instance mapped with values of the input entity.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="source"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="builder"/> is <see langword="null" />.
        /// </exception>
        public static IDeviceEventDescriptor MapEntityOnDeviceEvent(EventEntity source, Func<IDeviceEventDescriptor> builder)
        {
            return MapEntityOnDeviceEvent(source, builder, CultureInfo.InvariantCulture, a => source.Localizations.SingleOrDefault());
        }

        private static T MapEntityOnDeviceEvent<T>(EventEntity source, Func<T> builder, CultureInfo culture, Func<CultureInfo, EventLocalizationEntity> func) where T :
            class, IDeviceEventDescriptor
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (builder == null)
            {
                throw new ArgumentNullException("builder");
            }
            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }

            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            var result = builder();
            result.EventType = (DeviceEventType) source.EventTypeId;
            result.SourceId = source.SourceId;
            result.QualifiedName = source.QualifiedName;
            var localization = func(culture);
            result.Name = localization == null ? string.Empty : localization.LocalizedName;

            foreach (var entityTag in source.Tags.Where(entityTag => entityTag.IsDeleted == false))
            {
                result.AddTag(entityTag.AppTag.TagName);
            }

            return result;
        }

        /// <summary>
        /// Maps the specified input <paramref name="source"/> <see cref="IDeviceQualifiedEventDescriptor"/> to the <paramref name="destination"/>
        /// <see cref="EventEntity"/> instance.
        /// </summary>
        /// <param name="source">The source data.</param>
        /// <param name="destination">The destination event entity.</param>
        /// <param name="culture">The culture that should be updated or created.</param>
        /// <param name="context">The snapshot context.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="source"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="destination"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="culture"/> is <see langword="null" />.
        /// -or-
        /// <paramref name="context"/> is <see langword="null" />.
        /// </exception>
        public static void MapDeviceEventOnEntity(IDeviceEventDescriptor source, EventEntity destination, CultureInfo culture, SnapshotContext context)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            destination.EventTypeId = (short)source.EventType;
            destination.SourceId = source.SourceId;
            destination.QualifiedName = source.QualifiedName;

            // Tags
            destination.Tags.Clear();
            foreach (var tag in source.Tags)
            {
                var tagEntity = context.GetOrCreateAppTag(tag);
                var taggable = new EventTagEntity { Event = destination, AppTag = tagEntity };
                destination.Tags.Add(taggable);
            }

            // Name
            var localizedContent = destination.TryGetLocalizedContent(culture);
            if (localizedContent == null)
            {
                localizedContent = destination.Localizations.AddNew();
                localizedContent.Locale = culture.Name;
            }
            localizedContent.LocalizedName = source.Name;
        }

        internal static IDeviceEventDescriptor CreateDefaultEventDescriptor()
        {
            return new DeviceEventDescriptor();
        }
    }
}
