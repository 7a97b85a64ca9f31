// Stand-in for the host platform: the instance collection as some plugins name it, under CYTEVIO.Blitz.ClientRepository.
// CYTEVIO.Blitz.Core.IStrategyInstanceCollection derives from it, so the host's one collection serves both names
// (the global alias IStrategyInstanceCollection picks the Core one where a file imports both namespaces).
using System;
using System.Collections.Generic;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;

namespace CYTEVIO.Blitz.ClientRepository
{
    public interface IStrategyInstanceCollection
    {
        bool CreateStrategyInstance(string name, Guid strategyConstantID, string clientID, KeyValuePair<IVObject, long>[] ivObjectToInstrumentIDMap, StrategyParameterInfo[] parameters, out string error);
        bool ChangeStrategyInstanceParameter(long strategyInstanceID, StrategyParameterInfo[] parameters, out string error);
        StrategyInstanceInfo[] GetStrategyInstances();
        int GetStrategyInstanceCount();
        bool StartStrategyInstance(long strategyInstanceID, out string error);
        bool StopStrategyInstance(long strategyInstanceID, out string error);
        IStrategyInstanceRuntimePropertyInfo GetStrategyInstanceRuntimePropertyInfo(long strategyInstanceID);
        bool ExecuteActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo);
    }

    /// <summary>The ref form of the parameter change under this name (CS0663 forbids overloading on ref/out alone).</summary>
    public static class StrategyInstanceCollectionRefExtensions
    {
        public static bool ChangeStrategyInstanceParameter(this IStrategyInstanceCollection collection, long strategyInstanceID, StrategyParameterInfo[] parameters, ref string error) =>
            collection.ChangeStrategyInstanceParameter(strategyInstanceID, parameters, out error);
    }
}
