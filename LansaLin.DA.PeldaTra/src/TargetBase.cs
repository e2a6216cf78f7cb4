using System;
using System.IO;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Runs target operations and maps their failures to the access exceptions: target exceptions
    /// pass, missing files/directories become TargetFileNotAvailableException, the rest
    /// TargetInternalException.
    /// </summary>
    public abstract class TargetBase
    {
        protected static void Wrap(Action action)
        {
            Wrap(() =>
            {
                action();
                return true;
            });
        }

        protected static T Wrap<T>(Func<T> function)
        {
            try
            {
                return function();
            }
            catch (TargetException)
            {
                throw;
            }
            catch (FileNotFoundException e)
            {
                throw new TargetFileNotAvailableException("Could not find " + e.FileName, e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw new TargetFileNotAvailableException(e.Message, e);
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
        }
    }
}
