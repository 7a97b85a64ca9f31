/*
 * Holds one fixed Guid in a public static field; the class has no other members or behavior, so
 * its only role is to expose that identifier to other code in the program.
 */
using System;
using CYTEVIO.Blitz.Controls;
using CYTEVIO.Blitz.Client.Presentation.Module;
using CYTEVIO.Blitz.Client.Core.Commands;
using CYTEVIO.Blitz.Client.Core.Dialog;
using CYTEVIO.Blitz.Client.Core.Services.Common;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Client.Presentation.Service;
using CYTEVIO.Blitz.Client.Presentation.Common;
using CYTEVIO.Blitz.Client.Enums;
using CYTEVIO.Blitz.Client.Core.Common;
using CYTEVIO.Blitz.Client.Core.Helper;
using CYTEVIO.Blitz.Client.Presentation.Common.MarketDataSubscribe;
using CYTEVIO.Blitz.Client.Presentation.Common.StockImport;
using CYTEVIO.Blitz.Client.Services;
using CYTEVIO.Blitz.Client.Service;
using CYTEVIO.Blitz.Client.Core.Services;
using CYTEVIO.Blitz.Client.Eums.BusinessEntity;
using CYTEVIO.Blitz.Client.Eums.DataTransfer;
using CYTEVIO.Blitz.Client.Presentation.Properties;
using CYTEVIO.Blitz.Client.Core.Eums;
using CYTEVIO.Blitz.Client.Presentation.Common.Menu;
using CYTEVIO.Blitz.Client.Presentation;
using System.Drawing.Drawing2D;
using CYTEVIO.Blitz.Client.Presentation.CommandParameterObject;
using CYTEVIO.Blitz.Client.Presentation.Strategy.Common;
using CYTEVIO.Blitz.Client.Presentation.StrategyVisualOrder;
using CYTEVIO.Blitz.Client.Presentation.QXMsgBox;
using CYTEVIO.Blitz.Client.Core.Strategy;

namespace CYTEVIO.Blitz.Strategy.POVX1
{
    /// <summary>
    /// 查询当片委托信息
    /// </summary>
    internal static class GetPendingSliceOrderInfoCmd
    {
        /// <summary>
        /// The value is parsed by the Guid string constructor, which accepts this braced
        /// 32-hex-digit form, and is set once when the static class is first touched. If the string
        /// were malformed, the type's static initialization would throw on first access.
        /// </summary>
        public static Guid CommandStaticID = new Guid("{00CB32B6-F96D-4D0B-B09C-BACAE4FDE077}");
    }
}
