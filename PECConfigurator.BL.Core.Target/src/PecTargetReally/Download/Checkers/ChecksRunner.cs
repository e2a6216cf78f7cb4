/*
 * Wraps a sequence of checkers as a single IChecker, running them in the sequence's order on each
 * Check call, so that order decides which failure is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers
{
    internal class ChecksRunner : IChecker
    {
        /// <summary>
        /// The sequence is held by reference and enumerated anew on every Check call.
        /// </summary>
        private readonly IEnumerable<IChecker> _checkers;

        public ChecksRunner(IEnumerable<IChecker> checkers)
        {
            if (checkers == null)
            {
                throw new ArgumentNullException("checkers");
            }
            _checkers = checkers;
        }

        /// <summary>
        /// With no arguments, Check always returns NoErrors.
        /// </summary>
        public ChecksRunner(params IChecker[] checkers)
            : this(checkers.AsEnumerable())
        {
        }

        #region IChecker Members

        public ValidationResult Check()
        {           
            foreach (var checker in _checkers)
            {
                var result = checker.Check();
                // Returning here means no later checker runs after the first failure.
                if (!result.IsValid)
                {
                    return result;
                }
            }

            return ValidationResult.NoErrors;
        }        

        #endregion      
    }
}
