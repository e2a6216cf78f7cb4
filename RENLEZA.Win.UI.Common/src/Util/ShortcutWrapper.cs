using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Util
{
    /// <summary>
    /// Used to associate a function/execution with a keyboard shortcut. Checks if the associated key(s) where pressed and 
    /// executes the action if the optional canExecute predicate evaluates to true.
    /// </summary>
    public class ShortcutWrapper
    {
        readonly Keys _firstShortcut;
        readonly Keys _secondShortcut;
        readonly Action _toDoAction;
        readonly Func<bool> _canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortcutWrapper"/> class.
        /// </summary>
        /// <param name="firstShortCut">The first short cut to expect.</param>
        /// <param name="secondShortcut">The second short cut to expect.</param>
        /// <param name="toDoAction">The action to do when the short cut is handled.</param>
        /// <param name="canExecute">The canExecute predicate to determine if the short occurs in the correct scope.</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public ShortcutWrapper(Keys firstShortCut, Keys secondShortcut, Action toDoAction, Func<bool> canExecute)
        {
            if (toDoAction == null)
                throw new ArgumentNullException("toDoAction");

            _firstShortcut = firstShortCut;
            _secondShortcut = secondShortcut;
            _toDoAction = toDoAction;
            _canExecute = canExecute ?? (() => true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortcutWrapper"/> class.
        /// </summary>
        /// <param name="firstShortCut">The first short cut to expect.</param>
        /// <param name="secondShortcut">The second short cut to expect.</param>
        /// <param name="toDoAction">The action to do when the short cut is handled.</param>
        public ShortcutWrapper(Keys firstShortCut, Keys secondShortcut, Action toDoAction)
            : this(firstShortCut, secondShortcut, toDoAction, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortcutWrapper"/> class.
        /// </summary>
        /// <param name="shortcut">The short cut to expect.</param>
        /// <param name="toDoAction">The action to do when the short cut is handled.</param>
        /// <param name="canExecute">The canExecute predicate to determine if the short occurs in the correct scope.</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public ShortcutWrapper(Keys shortcut, Action toDoAction, Func<bool> canExecute)
            : this(shortcut, Keys.None, toDoAction, canExecute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortcutWrapper"/> class.
        /// </summary>
        /// <param name="shortcut">The short cut to expect.</param>
        /// <param name="toDoAction">The action to do when the short cut is handled.</param>
        public ShortcutWrapper(Keys shortcut, Action toDoAction)
            : this(shortcut, Keys.None, toDoAction)
        {
        }

        /// <summary>
        /// Handles the shortcut if it matches the given combination.
        /// </summary>
        /// <param name="firstShortcut">The first shortcut.</param>
        /// <param name="secondShortcut">The second shortcut.</param>
        /// <returns>True if the shortcut condition was met with the short cut and canExecute predicated were satisfied</returns>
        public bool HandleShortcut(Keys firstShortcut, Keys secondShortcut)
        {
            if (firstShortcut != _firstShortcut || secondShortcut != _secondShortcut) return false;
            // condition was met (shortcurt), do the action if we can if the predicate and return true
            if (_canExecute.Invoke())
            {
                _toDoAction.Invoke();
                return true;
            }
            // the canExecute predicate failed, return false from the execute condition
            return false;
        }

        /// <summary>
        /// Handles the shortcut if it matches the given combination with one only one key.
        /// </summary>
        /// <param name="shortcut">The shortcut.</param>
        /// <returns></returns>
        public bool HandleShortcut(Keys shortcut)
        {
            return HandleShortcut(shortcut, Keys.None);
        }

        public override bool Equals(object obj)
        {
            var shortCut = obj as ShortcutWrapper;
            if (shortCut == null) return false;
            return _firstShortcut == shortCut._firstShortcut && _secondShortcut == shortCut._secondShortcut;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = (int)_firstShortcut;
                result = (result*397) ^ (int)_secondShortcut;
                return result;
            }
        }
    }
}
