/*
 * Names four propagation directions: none, up, down, or both up and down.
 */
namespace RENLEZA.Core.DataAccess.Synchronization
{
    public enum EventPropagationDirection
    {
        None,
        Up,
        Down,
        UpDown
    }
}
