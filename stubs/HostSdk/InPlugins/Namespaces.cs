// Stand-in for the host platform: namespaces the plugins import and take no type from. Compiled into
// Plugins.dll (through Aliases.props), since an empty namespace exists only in its own compilation.
namespace CYTEVIO.Blitz.ClientCore { }
namespace QX.Base.Common.Message { }
namespace CYTEVIO.Base.Common.InstrumentInfo { }
namespace CYTEVIO.Base.Common.Message { }
namespace CYTEVIO.Base.Core { }
namespace CYTEVIO.Common.Helper { }
namespace CYTEVIO.Blitz.Client.ClientCore { }
namespace CYTEVIO.Blitz.Client.Interface { }
namespace CYTEVIO.Blitz.Common { }
