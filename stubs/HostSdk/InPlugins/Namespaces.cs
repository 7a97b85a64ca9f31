// Stand-in for the host platform: namespaces the plugins import and take no type from. Compiled into
// Plugins.dll (through Aliases.props), since an empty namespace exists only in its own compilation.
namespace CYTEVIO.Blitz.ClientCore { }
namespace QX.Base.Common.Message { }
namespace CYTEVIO.Base.Common.InstrumentInfo { }
namespace CYTEVIO.Base.Common.Message { }
namespace CYTEVIO.Base.Core { }
namespace CYTEVIO.Common.Helper { }
namespace XTS.RestLib.Order { }
namespace CYTEVIO.Blitz.Core.Notification { }
namespace CYTEVIO.Blitz.Client.Core.DataProcessing { }
namespace CYTEVIO.Blitz.Client.Core.OrderManager.OrderFlowHandling.OrderContainers { }
namespace CYTEVIO.Blitz.Client.Core.UI { }
namespace CYTEVIO.Blitz.Client.Core.Runtime { }
namespace CYTEVIO.Blitz.Client.Core.MultiInstance { }
namespace CYTEVIO.Blitz.Client.Core.PositionManagement { }
namespace CYTEVIO.Blitz.Client.Core.ValEnums { }
namespace CYTEVIO.Blitz.ClientRepository.Compatibility { }
namespace CYTEVIO.Blitz.ClientRepository.ExtensionMethod { }
namespace CYTEVIO.Blitz.Core.Ext { }
namespace CYTEVIO.Blitz.Core.Position.Closed { }
namespace Syncfusion.Windows.Forms.Tools.XPMenus { }
namespace CYTEVIO.Blitz.SimpleGateway.Interface { }
namespace CYTEVIO.Base.Common.CommonUtilities { }
namespace CYTEVIO.Blitz.Client.Core.Plugin { }
namespace CYTEVIO.Blitz.Client.ClientCore { }
namespace CYTEVIO.Blitz.Client.Interface { }
namespace CYTEVIO.Blitz.Common { }
