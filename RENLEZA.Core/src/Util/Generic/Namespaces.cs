// Namespaces imported by first-commit files of this part (DateTimeUtil, DeviceConfigurationSerializer,
// NumberDisplayRepository) whose types are nowhere in the repository; declared so the imports resolve.
namespace RENLEZA.Core.Util.Generic
{
}

namespace RENLEZA.Core.Config
{
}
