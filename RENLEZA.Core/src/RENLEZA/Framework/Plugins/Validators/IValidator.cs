namespace RENLEZA.Framework.Plugins.Validators
{
    public interface IValidator<in T>
    {
        ValidationResult Validate(T subject);
    }
}
