using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Collection of <see cref="ISubscriptionGroup"/> that are keyed with <see cref="ISubscriptionGroup.SubscriptionGroupId"/> property
    /// </summary>
    public class SubscriptionGroupCollection : NumericallyKeyedCollection<ISubscriptionGroup>
    {
        /// <summary>
        /// Gets the text of the exception message thrown when a key is not found.
        /// </summary>
        /// <param name="key">The key that was not found.</param>
        /// <returns>
        /// The text of the exception message.
        /// </returns>
        protected override string GetKeyNotFoundMessage(int key)
        {
            return string.Format(CoreExceptions.InvalidSubscriptionGroupId, key);
        }

        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <returns>
        /// The key for the specified element.
        /// </returns>
        protected override int GetKeyForItem(ISubscriptionGroup item)
        {
            return item.SubscriptionGroupId;
        }
    }
}
