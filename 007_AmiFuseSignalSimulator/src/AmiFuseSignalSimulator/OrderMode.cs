/*
 * Lists the kinds of order an order signal can carry, such as buy, sell, short, cover and
 * protective exits.
 */
using System;

using XTS.Enums;
using XTS.RestLib;
using XTS.RestLib.Order;
using XTS.Common.Lib;
using Newtonsoft.Json.Bson;
using XTS.Common.Lib.Persistence;
using XTS.Common.Lib.DataQueue;

namespace AmiFuseSignalSimulator
{
    #region OrderMode Enum

    /// <summary>
    /// Sets mode of the orders.
    /// </summary>
    public enum OrderMode
    {
        /// <summary>
        /// None is the first member, so it is the default value of an OrderMode field.
        /// </summary>
        None,
        BUY,
        SELL,
        SHORT,
        COVER,
        TrailingSL,
        ProfitTarget,
        StopLoss
    }

    #endregion OrderMode Enum
   
}
