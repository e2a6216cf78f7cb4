using System;
using System.Linq.Expressions;
using RENLEZA.Core.Platform.DeviceEvents;
using System.Runtime.Serialization;

namespace RENLEZA.Core
{
    /// <summary>
    /// Helps to create versioning-ready objects of serializable types.
    /// </summary>
    public class BinarySerializationVersioningHelper
    {
        /// <summary>
        /// Gets the value from the serialization info object that ideally should have a 
        /// key exactly equal the name returned by
        /// <see cref="BinarySerializationVersioningHelper.NameOf"/>. But, if key is not present
        /// in the info object it might throw a <see cref="SerializationException"/>. In such a 
        /// case this method can be used with one or more candidate names; the first one
        /// that is present is returned.
        /// </summary>
        /// <typeparam name="T">Type of th value to retrieve</typeparam>
        /// <param name="info">The info object (that ideally should have only one data member)</param>
        /// <param name="candidateNames">Candidate names of the key</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="InvalidCastException"/>
        public static T GetValue<T>(SerializationInfo info, params string[] candidateNames)
        {
            foreach (var name in candidateNames)
            {
                try
                {
                    return (T)info.GetValue(name, typeof(T));
                }
                catch (SerializationException)
                {
                    continue;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Gets the name of a data member which is created automatically by the compiler in synthesized event types 
        /// such as those based on <see cref="DeviceEventDescriptor"/>.
        /// </summary>
        /// <typeparam name="T">Type of the data member</typeparam>
        /// <param name="memberExpression">A lambda expression in the format x => x.Member</param>
        /// <returns>The name of the member</returns>
        public static string NameOf<T>(Expression<Func<DeviceEventDescriptor, T>> memberExpression)
        {
            if (memberExpression == null)
            {
                throw new ArgumentNullException("memberExpression");
            }

            var body = memberExpression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("Lambda must return a property.");
            }

            return body.Member.Name;
        }

        /// <summary>
        /// Gets the name of a data member which is created automatically by the compiler in synthesized event types 
        /// such as those based on <see cref="DeviceEventDescriptor"/>.
        /// <remarks> This method is useful for automatic properties only since compiler uses another name for them.
        /// To make it work for fields combine them with the target type name. Like this: <![CDATA[
        /// NameOf<int>(x => x.Member) + "MyClass" ]]>
        /// </remarks>
        /// </summary>
        /// <typeparam name="T">Type of the data member</typeparam>
        /// <param name="memberExpression">A lambda expression in the format x => x.Member</param>
        /// <returns>The name of the member</returns>
        public static string NameOfAutomatic<T>(Expression<Func<DeviceEventDescriptor, T>> memberExpression)
        {
            return "<" + NameOf(memberExpression) + ">k__BackingField";
        }
    }
}
