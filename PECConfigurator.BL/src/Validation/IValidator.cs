namespace PECConfigurator.BL.Validation
{
    /// <summary>Checks a configuration argument value against its argument element (type and range); throws when it does not fit.</summary>
    public interface IValidator
    {
        void Validate(string value, object item);
    }
}
