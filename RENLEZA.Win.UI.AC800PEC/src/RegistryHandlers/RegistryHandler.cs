/*
 * Base for handlers that keep one kind of combined target in the shared target list. Derived
 * classes load existing targets in Init and build new ones in Create. Add creates a target and
 * appends it to the list, and Remove takes it out. The constructor requires both the environment
 * and the list.
 */
using System;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers
{
    internal abstract class RegistryHandler<T> where T : class, ICombinedPecTarget
    {
        private readonly ICTEnvironment _environment;
        private readonly IPecTargetList _pecTargetList;

        public abstract void Init();

        protected ICTEnvironment Environment
        {
            get { return _environment; }
        }

        protected IPecTargetList PecTargetList
        {
            get { return _pecTargetList; }
        }

        protected RegistryHandler(ICTEnvironment environment, IPecTargetList pecTargetList)
        {
            if (environment == null)
                throw new ArgumentNullException("environment");
            if (pecTargetList == null)
                throw new ArgumentNullException("pecTargetList");

            _environment = environment;
            _pecTargetList = pecTargetList;
        }

        protected abstract T Create(string identification);

        /// <summary>
        /// A null device throws before the list is touched.
        /// </summary>
        public virtual void Remove(T device)
        {
            if (device == null)
                throw new ArgumentNullException("device");

            _pecTargetList.RemoveTarget(device);
        }

        public virtual T Add(string identification)
        {
            var device = Create(identification);

            _pecTargetList.Add(device);

            return device;
        }
    }
}
