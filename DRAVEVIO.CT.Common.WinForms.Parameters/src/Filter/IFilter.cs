/*
 * Generic predicate contract: implementations decide for each item of type T whether it passes.
 */
namespace DRAVEVIO.CT.Common.WinForms.Parameters.Filter
{
    public interface IFilter<T>
    {
        bool IsItemValid(T item);
    }
}
