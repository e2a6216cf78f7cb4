using Autofac;
using Evolve.Security.Users;

namespace DRAVEVIO.CT.Security.PecTool
{
    public class UserManagerPlugin : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<UserManager>().As<IUserManager>().SingleInstance();
        }
    }
}
