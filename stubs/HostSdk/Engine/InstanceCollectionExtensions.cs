// Stand-in for the host platform's instance collection as the older host version's files call it: their
// IV-object-to-instrument maps name QX.Base.Common.IVObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYTEVIO.Blitz.Core
{
    public static class StrategyInstanceCollectionQXExtensions
    {
        public static bool CreateStrategyInstance(this CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection collection, string name, Guid strategyConstantID, string clientID, KeyValuePair<QX.Base.Common.IVObject, long>[] ivObjectToInstrumentIDMap, StrategyParameterInfo[] parameters, ref string error) =>
            collection.CreateStrategyInstance(name, strategyConstantID, clientID,
                (ivObjectToInstrumentIDMap ?? new KeyValuePair<QX.Base.Common.IVObject, long>[0]).Select(p => new KeyValuePair<CYTEVIO.Base.Common.IVObject, long>(p.Key, p.Value)).ToArray(),
                parameters, out error);
    }
}
